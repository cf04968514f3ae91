using System;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Answers a wrapped request by calling sendResponse with the response.
    /// </summary>
    public interface IRequestHandler
    {
        Task HandleWrappedRequestAsync(IRequestWrapper wrappedRequest, Func<IResponse, Task> sendResponse);
    }

    /// <summary>
    /// A handler for the one request enum value named by RequestHandled.
    /// </summary>
    public interface IRequestHandler<TRequestEnum> : IRequestHandler
        where TRequestEnum : struct
    {
        TRequestEnum RequestHandled { get; }
    }
}
