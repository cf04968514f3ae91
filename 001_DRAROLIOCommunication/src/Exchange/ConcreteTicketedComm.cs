/*
 * Base request carrying only a ticket Guid, enough to read a ticket from any request.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using System;

namespace DRAROLIO.Communication.Exchange
{
    public class ConcreteTicketedComm : IRequest
    {
        public Guid Ticket { get; set; }
    }
}
