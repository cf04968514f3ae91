using System;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Passes a received request to the handler that answers it.
    /// </summary>
    public interface IRequestRouter
    {
        Task RouteRequest(IRequestWrapper requestWrapper, Func<IResponse, Task> sendResponseHandler);
    }
}
