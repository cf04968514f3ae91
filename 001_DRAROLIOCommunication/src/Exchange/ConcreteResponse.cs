/*
 * Response message keyed by the request's ticket Guid, with an Errors map from name to text that
 * describes a failure.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using System;
using System.Collections.Generic;

namespace DRAROLIO.Communication.Exchange
{
    public class ConcreteResponse : IResponse
    {
        
        public Guid Ticket { get; set; }

        public Dictionary<string, string> Errors { get; set; }
    }
}
