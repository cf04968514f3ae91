using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Exchange
{
    /// <summary>
    /// Sends requests over a pipeline and hands each caller the response that carries its
    /// request's Ticket. A response with Errors, or none within the timeout, throws.
    /// </summary>
    public class RequestService<TData> : IRequestService
    {
        private readonly IOutgoingPipeline<TData> _outgoing;
        private readonly IDataCodec<TData> _codec;
        private readonly IRequesterSettings _settings;
        private readonly ILogger _logger;
        private readonly ConcurrentDictionary<Guid, TaskCompletionSource<TData>> _pending = new ConcurrentDictionary<Guid, TaskCompletionSource<TData>>();

        public RequestService(IIncomingPipeline<TData> incoming, IOutgoingPipeline<TData> outgoing, IDataCodec<TData> codec, IRequesterSettings settings, ILogger logger)
        {
            _outgoing = outgoing;
            _codec = codec;
            _settings = settings;
            _logger = logger;
            incoming.SetDataReceivedHandler(_handleResponse);
        }

        private Task _handleResponse(TData data, Guid? clientId)
        {
            var response = _codec.Decode<ConcreteResponse>(_codec.Deflate(data));
            if (_pending.TryRemove(response.Ticket, out var waiting))
            {
                waiting.TrySetResult(data);
            }
            else
            {
                _logger.LogWarning($"Response for Ticket:{response.Ticket} from {clientId} has no waiting request; dropped");
            }
            return Task.CompletedTask;
        }

        public async Task<TResp> SendRequestAsync<TReq, TResp>(TReq request, IConsumerServiceInstanceSettings settings = null, string requestName = null)
            where TReq : IRequest
            where TResp : IResponse
        {
            request.Ticket = Guid.NewGuid();
            var waiting = new TaskCompletionSource<TData>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending[request.Ticket] = waiting;
            var start = DateTime.UtcNow;
            var timeout = settings?.TimeoutRequestAfter ?? TimeSpan.FromMilliseconds(_settings.WaitForResponseTimeoutMS);
            try
            {
                await _outgoing.SendDataAsync(_codec.Encode(request), settings?.ClientId).ConfigureAwait(false);
                if (await Task.WhenAny(waiting.Task, Task.Delay(timeout)).ConfigureAwait(false) != waiting.Task)
                {
                    throw new TimeoutException($"No response to {requestName ?? typeof(TReq).Name} Ticket:{request.Ticket} within {timeout.TotalSeconds}s");
                }
                var data = _codec.Deflate(waiting.Task.Result);
                var errors = _codec.Decode<ConcreteResponse>(data).Errors;
                if (errors != null && errors.Count > 0)
                {
                    errors.TryGetValue("Type", out var type);
                    errors.TryGetValue("Message", out var message);
                    throw new Exception($"{requestName ?? typeof(TReq).Name} Ticket:{request.Ticket} failed on the remote side: {type}: {message}");
                }
                return _codec.Decode<TResp>(data);
            }
            finally
            {
                _pending.TryRemove(request.Ticket, out _);
                var took = DateTime.UtcNow - start;
                var logAfter = settings?.LogIfRequestTakesLongerThan ?? TimeSpan.FromSeconds(_settings.LogIfRequestTakesLongerThanS);
                if (took > logAfter)
                {
                    _logger.LogWarning($"Request {requestName ?? typeof(TReq).Name} Ticket:{request.Ticket} took {took.TotalSeconds}s");
                }
            }
        }
    }
}
