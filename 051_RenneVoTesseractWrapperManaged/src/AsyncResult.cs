using System;
using System.Threading;

namespace RenneVo.TesseractWrapper.Managed
{
    /// <summary>
    /// IAsyncResult for the Begin/End pairs: Complete signals the wait handle and then calls the
    /// callback; Validate rejects an End call on a disposed result.
    /// </summary>
    public class AsyncResult : IAsyncResult, IDisposable
    {
        private readonly AsyncCallback _callback;
        private ManualResetEvent _waitHandle = new ManualResetEvent(false);
        private volatile bool _isCompleted;

        public AsyncResult(AsyncCallback callback, object state)
        {
            _callback = callback;
            AsyncState = state;
        }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return _waitHandle; }
        }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
        }

        public void Complete()
        {
            _isCompleted = true;
            _waitHandle.Set();
            if (_callback != null)
                _callback(this);
        }

        public void Validate()
        {
            if (_waitHandle == null)
                throw new InvalidOperationException("End has already been called for this asynchronous operation.");
        }

        public void Dispose()
        {
            if (_waitHandle != null)
            {
                _waitHandle.Close();
                _waitHandle = null;
            }
        }
    }
}
