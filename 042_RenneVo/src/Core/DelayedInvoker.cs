using System;
using System.Timers;

namespace RenneVo.Core
{
    /// <summary>
    /// Runs a delegate once, after a delay, on the thread of the given sync object.
    /// </summary>
    public class DelayedInvoker
    {
        private readonly Timer _t = new Timer();
        private readonly System.Windows.Forms.MethodInvoker _method;
        private TimeSpan _delay;
        private readonly System.ComponentModel.ISynchronizeInvoke _syncObject;

        /// <summary>
        /// Creates a delayed invoker that invokes a single delegate after a delay.
        /// </summary>
        /// <param name="method">The delegate to invoke.</param>
        /// <param name="delay">The amount of time to delay the the invocation.</param>
        /// <param name="syncObject">The object that the invocation should return to.</param>
        public DelayedInvoker(System.Windows.Forms.MethodInvoker method, TimeSpan delay, System.ComponentModel.ISynchronizeInvoke syncObject)
        {
            _delay = delay;
            _method = method;
            _syncObject = syncObject;
        }

        /// <summary>
        /// This starts the timer, and the delegate will be invoked when the timer expires.
        /// </summary>
        public void Begin()
        {
            _t.Interval = _delay.TotalMilliseconds;
            // The timer does not restart, so each Begin call produces only one invocation.
            _t.AutoReset = false;
            // With a non-null sync object, Elapsed is marshalled to its thread. With null, the
            // delegate runs on a thread-pool thread.
            _t.SynchronizingObject = _syncObject;
            // Each Begin call adds another handler, so calling Begin n times invokes the delegate
            // n times on the next expiry.
            _t.Elapsed += new ElapsedEventHandler(TimerElapsedHandler);
            _t.Start();
        }

        private void TimerElapsedHandler(object sender, ElapsedEventArgs e)
        {
            _method();
        }
    }
}
