using DRAROLIO.Communication.Contracts.Pipeline;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Pipeline
{
    /// <summary>
    /// DANGER: You shouldn't connect to the host with this client.  just send and receive data, since each connection supports two socket connections, only the first socket will connect, to the provider....
    /// </summary>
    /// <typeparam name="TData"></typeparam>
    public class LoadBallanced_BiDirectionalPipelineClient<TData> : ILoadBallancedClient,  IBidirectionalPipelineClient<TData>
    {
        /// <summary>
        /// Used by SendDataAsync to pick the one inner pipeline that has this id.
        /// </summary>
        public Guid InstanceClientId { get; } = Guid.NewGuid();
        private Func<TData, Guid?, Task> _handler;
        private int _nextSendIndex = 0;
        private IBidirectionalPipelineClient<TData>[] _pipelines;
        /// <summary>
        /// Resolved lazily, so the set of pipelines can include this instance; it is filtered out
        /// on connect.
        /// </summary>
        private Lazy<IEnumerable<IBidirectionalPipelineClient<TData>>> _getPipelines;
        public LoadBallanced_BiDirectionalPipelineClient(Lazy<IEnumerable<IBidirectionalPipelineClient<TData>>> pipelines)
        {
            _getPipelines=pipelines;
        }

        /// <summary>
        /// If the client id is supplied, use it to lookup the client and send data
        /// alternatively, round robin fire and forget
        /// </summary>
        /// <param name="data"></param>
        /// <param name="clientId"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public Task SendDataAsync(TData data, Guid? clientId = null, CancellationToken ct = default(CancellationToken))
        {
            // _pipelines is filled only by ConnectToHostAsync, so sending must come after
            // connecting.
            if (clientId != null)
            {
                // Single throws if no pipeline, or more than one, has this id.
                var client = _pipelines.Single(p => p.InstanceClientId == clientId.Value);
                return client.SendDataAsync(data,clientId,ct);
            } else
            {
                var t= _pipelines[_nextSendIndex].SendDataAsync(data,null,ct);
                var nsi = _nextSendIndex + 1;
                // Wraps the index back to zero, so with 3 pipelines sends go to 0, 1, 2, 0.
                if (nsi % (_pipelines.Length) == 0)
                {
                    _nextSendIndex = 0;
                }
                else
                {
                    _nextSendIndex = nsi;
                }
                return t;
            }
        }

        public void SetDataReceivedHandler(Func<TData, Guid?,Task> handler)
        {
            this._handler=handler;
        }

        public Task<bool> ConnectToHostAsync(int numberOfAttempts = 6, Action<DisconnectEventInfo> disconnectHandler = null)
        {
            // Excluding this instance keeps it from connecting to, and sending to, itself.
            if (_pipelines == null) _pipelines = _getPipelines.Value.Where(p => p!=this).ToArray();
            
            var tasks = new List<Task<bool>>();
            for(var i=0;i<_pipelines.Length;i++)
            {
                // The handler is copied at connect time, so SetDataReceivedHandler must be called
                // before this.
                _pipelines[i].SetDataReceivedHandler(_handler);
                var t=_pipelines[i].ConnectToHostAsync(numberOfAttempts, disconnectHandler);
                tasks.Add(t);
            }
            return Task.WhenAll(tasks).ContinueWith(alltasks => {
                // A fault or cancellation in any pipeline gives false instead of an exception.
                if (alltasks.IsFaulted || alltasks.IsCanceled) return false;
                var succeeded = alltasks.Result.All(t => t);
                return succeeded;
            });
        }

        public void Dispose()
        {
            // Nothing to dispose if ConnectToHostAsync was never called.
            if (_pipelines == null) return;
            for (var i = 0; i < _pipelines.Length; i++)
            {
                _pipelines[i].Dispose();
            }
        }
    }
}
