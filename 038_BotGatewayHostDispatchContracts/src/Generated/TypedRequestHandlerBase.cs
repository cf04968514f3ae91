 /*
  * Serves as the base for the typed handlers. It takes a wrapped request, unwraps it to the
  * handler's own request type and forwards it, together with the response callback, to the
  * subclass's HandleRequestAsync.
  */
 using DRAROLIO.Communication.Contracts.Exchange;
using System.Threading.Tasks;
namespace BotGateway.Host.Dispatch.Contracts.Generated
{
    public abstract class TypedRequestHandlerBase<TRequest> : ITypedRequestHandler<TRequest>, IRequestHandler<DispatchLayerRequest>, IRequestHandler
         where TRequest : IDispatchLayerRequest
    {
        public abstract Task HandleRequestAsync(TRequest request, System.Func<IResponse, Task> sendResponse);
        public Task HandleWrappedRequestAsync(IRequestWrapper wrappedRequest, System.Func<IResponse, Task> sendResponse)
        {
            // Unwrapping uses the subclass's TRequest, so this single method serves each derived
            // handler.
            var request = wrappedRequest.UnwrapRequest<TRequest>();
            return HandleRequestAsync(request, sendResponse);
        }
        public abstract DispatchLayerRequest RequestHandled { get; }
    }
}
