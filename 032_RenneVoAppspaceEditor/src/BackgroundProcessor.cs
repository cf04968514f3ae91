/*
 * Runs one work delegate on its own STA thread, then calls the completion handler on that same
 * worker thread with canceled passed as false. Cancellation is cooperative: CancelWork sets a flag
 * that the work code polls through IsCancelPending, and ReportProgress drops progress calls once
 * it is set. With keepThreadAlive, the worker joins the thread that called Run after finishing, so
 * it lingers until that thread ends. The instance is also listed in KeepAlives so that
 * ReleaseAllThreads can abort it.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace RenneVo.AppspaceEditor
{
    public class BackgroundProcessor
    {
        public delegate void ProgressHandler(BackgroundProcessor bp, object state);
        public delegate void WorkCompleteHandler(BackgroundProcessor bp, object result, bool canceled);
        public delegate object DoWorkHandler(BackgroundProcessor bp, object[] args);

		static List<BackgroundProcessor> _keepAlives = new List<BackgroundProcessor>();
		public static List<BackgroundProcessor> KeepAlives {
			get {
				return _keepAlives;
			}
			set {
				_keepAlives = value;
			}
		}

		public static void ReleaseAllThreads() {
			foreach (BackgroundProcessor bp in _keepAlives)
				bp.ReleaseThread();
		}
		
		object[] _args;
        DoWorkHandler _doWorkHandler;
        WorkCompleteHandler _workCompleteHandler;
        ProgressHandler _progressHandler;
		private Thread _thread;
        private bool _hasBeenRun;
        private Thread _callingThread;

        private bool _cancelPending;

        public void Run(object[] args, DoWorkHandler doWorkHandler, ProgressHandler progressHandler, WorkCompleteHandler workCompleteHandler, bool keepThreadAlive) {

            // The flag is set only after the thread starts, so a second Run on the same instance
            // throws.
            if (_hasBeenRun)
                throw new Exception("Cannot run BackgroundProcessor more than once");

            _args = args;
            _doWorkHandler = doWorkHandler;
            _progressHandler = progressHandler;
            _workCompleteHandler = workCompleteHandler;

            ThreadStart start = new ThreadStart(DoWork);
            _thread = new Thread(start);
			_thread.Name = "BackgroundProcessor:" + _thread.GetHashCode();
			_thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();

			if (keepThreadAlive) {
				_callingThread = Thread.CurrentThread;
				KeepAlives.Add(this);
			}

			_hasBeenRun = true;
        }

        public void ReportProgress(object state) {
            
            // Called from the work delegate, so the progress handler runs on the worker thread,
            // not the caller's.
            if (!IsCancelPending())
                _progressHandler(this, state);

        }

        public bool IsCancelPending() {

            return _cancelPending;

        }

        public void CancelWork() {

            _cancelPending = true;

        }

        private void DoWork() {

            object result = _doWorkHandler(this, _args);
            _workCompleteHandler(this, result, false);

            Cleanup();

            // Blocks the finished worker until the calling thread exits; ReleaseAllThreads aborts
            // it out of this wait.
            if (_callingThread != null)
                _callingThread.Join();

        }


        private void ReleaseThread() {

			if (_thread != null)
				_thread.Abort();

        }

        private void Cleanup() {

            _cancelPending = false;

        }

    }
}
