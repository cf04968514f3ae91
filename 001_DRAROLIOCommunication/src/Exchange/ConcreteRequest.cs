/*
 * Request message holding a struct discriminator value alongside the ticket Guid inherited from
 * ConcreteTicketedComm.
 */
using DRAROLIO.Communication.Contracts.Exchange;

namespace DRAROLIO.Communication.Exchange
{
    public class ConcreteRequest<TRequestEnum> : ConcreteTicketedComm, IRequest<TRequestEnum>
            where TRequestEnum : struct
    {
        public TRequestEnum Request { get; set; }
    }
}
