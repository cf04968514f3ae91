/*
 * Narrows the DispatchLayerRequest-keyed IRequestHandler to one request type, handling a TRequest
 * and replying through a sendResponse callback that returns a Task.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;

namespace BotGateway.Client.Dispatch.Contracts.Generated
{
	public interface ITypedRequestHandler<TRequest> : DRAROLIO.Communication.Contracts.Exchange.IRequestHandler<DispatchLayerRequest> where TRequest : IDispatchLayerRequest
	{
        System.Threading.Tasks.Task HandleRequestAsync(TRequest command, System.Func<IResponse, System.Threading.Tasks.Task> sendResponse);
	}
}
