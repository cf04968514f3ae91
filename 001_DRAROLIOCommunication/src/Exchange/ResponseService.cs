using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Pipeline;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Exchange
{
    /// <summary>
    /// Answers the requests that arrive on a pipeline: each one goes to the router, and the
    /// response goes back to the client it came from.
    /// </summary>
    public class ResponseService<TData>
    {
        private readonly IOutgoingPipeline<TData> _outgoing;
        private readonly IDataCodec<TData> _codec;
        private readonly Lazy<IRequestRouter> _router;
        private readonly ILogger _logger;

        public ResponseService(IIncomingPipeline<TData> incoming, IOutgoingPipeline<TData> outgoing, IDataCodec<TData> codec, Lazy<IRequestRouter> router, ILogger logger)
        {
            _outgoing = outgoing;
            _codec = codec;
            _router = router;
            _logger = logger;
            incoming.SetDataReceivedHandler(_handleRequestAsync);
        }

        private Task _handleRequestAsync(TData data, Guid? clientId)
        {
            var wrapper = new RequestWrapper<TData>(_codec, _codec.Deflate(data));
            // Encoded as object, so the codec writes the response's own type and not the
            // interface.
            return _router.Value.RouteRequest(wrapper, resp => _outgoing.SendDataAsync(_codec.Encode<object>(resp), clientId));
        }
    }
}
