using System;
using System.Threading;

namespace RenneVo.Core
{
    /// <summary>
    /// Class for executing a Delegate on a seperate thread and waiting for a result
    /// </summary>
    public class TimedRunner
    {
        Thread _thread;
        object[] _args;
        Delegate _del;
        Exception _exception;
        object _result;

        /// <summary>
        /// Execute the specified Delegate with the given Arguments and provide a timeout.
        /// </summary>
        /// <param name="del">The delegate to execute</param>
        /// <param name="args">The arguments to the delegate execution</param>
        /// <param name="timeout">The timeout waiting for the delegate to return</param>
        /// <param name="o">The results from the call to the delegate.</param>
        /// <returns>Was the delegate executed or timed out</returns>
        public static bool Run(Delegate del, object[] args, TimeSpan timeout, out object o)
        {
            TimedRunner runner = new TimedRunner();
            return runner._Run(del, args, timeout, out o);
        }

        /// <summary>
        /// Each Run uses a fresh instance, so no fields are shared between calls.
        /// </summary>
        private TimedRunner()
        {
        }

        private bool _Run(Delegate del, object[] args, TimeSpan timeout, out object o)
        {
            _thread = new Thread(new ThreadStart(StartDelegate));
            _thread.SetApartmentState(ApartmentState.STA);
            // The name uses the delegate's ToString, which is its type name.
            _thread.Name = "TimedRunner:" + del;
            _thread.IsBackground = true;
            _args = args;
            _del = del;
            _thread.Start();
            // The timeout must be -1 ms (infinite) or between 0 and Int32.MaxValue ms, otherwise
            // Join throws ArgumentOutOfRangeException.
            if (!_thread.Join(timeout))
            {
                // The worker catches the ThreadAbortException, and the runtime rethrows it at the
                // end of that catch, ending the thread. Any late result is discarded.
                _thread.Abort();
                o = null;
                return false;
            }

            if (_exception != null)
            {
                // DynamicInvoke wraps exceptions thrown by the target in
                // TargetInvocationException, so the inner one is the delegate's own.
                // Argument-count or type mismatches have no inner exception and are thrown as they
                // are.
                throw _exception.InnerException ?? _exception;
            }
            o = _result;
            return true;
        }

        private void StartDelegate()
        {
            try
            {
                _result = _del.DynamicInvoke(_args);
            }
            catch (ThreadAbortException)
            {
                // eat it, leave it.
            }
            catch (Exception ex)
            {
                _exception = ex;
            }
        }
    }
}
