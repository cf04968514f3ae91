using System;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// A request paired with the client it comes from or goes to.
    /// </summary>
    public interface IClientRequest<TRequestType>
    {
        Guid? ClientId { get; set; }
        TRequestType Request { get; set; }
    }
}
