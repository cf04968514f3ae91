using System;
using System.Collections.Generic;

namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// The answer to a request, carrying the request's Ticket. Errors is set when handling failed.
    /// </summary>
    public interface IResponse
    {
        Guid Ticket { get; set; }
        Dictionary<string, string> Errors { get; set; }
    }
}
