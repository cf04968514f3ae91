using System;

namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// A message sent to the other side of a pipeline; its Ticket is echoed by the response.
    /// </summary>
    public interface IRequest
    {
        Guid Ticket { get; set; }
    }

    /// <summary>
    /// A request whose enum value picks the handler that answers it.
    /// </summary>
    public interface IRequest<TRequestEnum> : IRequest
        where TRequestEnum : struct
    {
        TRequestEnum Request { get; set; }
    }
}
