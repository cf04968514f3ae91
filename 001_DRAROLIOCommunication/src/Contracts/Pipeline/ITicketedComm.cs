/*
 * Contract for an object that carries a readable and writable Guid ticket.
 */
using System;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    public interface ITicketedComm
    {
        /// <summary>
        /// Has a setter, so callers can assign or replace the ticket.
        /// </summary>
        Guid Ticket { get; set; }
    }
}
