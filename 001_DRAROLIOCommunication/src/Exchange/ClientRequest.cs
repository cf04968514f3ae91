/*
 * Carries a request payload of any type together with an optional client Guid, left null when
 * unset.
 */
using DRAROLIO.Communication.Contracts.Pipeline;
using System;

namespace DRAROLIO.Communication.Exchange
{
    public class ClientRequest<TRequestType> : IClientRequest<TRequestType>
    {
        public Guid? ClientId { get; set; }

        public TRequestType Request { get; set; }
    }

    
}
