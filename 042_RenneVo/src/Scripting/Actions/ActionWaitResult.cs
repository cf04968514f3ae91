/*
 * Outcome of waiting on a condition. Each constructor sets exactly one case: condition met with
 * the matching state, exception, or timeout with its span. The other fields keep their defaults of
 * false, null or TimeSpan.Zero, so callers should check the flags before reading the data.
 */
using System;

namespace RenneVo.Scripting.Actions
{
    internal class ActionWaitResult
    {
        private readonly TimeSpan _timeOutSpan;
        private readonly ActionState _state;
        private readonly bool _conditionTrue;
        private readonly bool _timeOut;
        private readonly bool _exceptionOccured;
        private readonly Exception _exception;

        /// <summary>
        /// Only this case records which state met its condition.
        /// </summary>
        internal ActionWaitResult(ActionState state)
        {
            _conditionTrue = true;
            _state = state;
        }

        internal ActionWaitResult(Exception exception)
        {
            _exceptionOccured = true;
            _exception = exception;
        }

        /// <summary>
        /// The span is stored for reporting; the rest of this object does not use it.
        /// </summary>
        internal ActionWaitResult(TimeSpan ts)
        {
            _timeOut = true;
            _timeOutSpan = ts;
        }

        public TimeSpan TimeOutSpan
        {
            get { return _timeOutSpan; }
        }

        public ActionState State
        {
            get { return _state; }
        }

        public bool ConditionTrue
        {
            get { return _conditionTrue; }
        }

        public bool TimeOutOccured
        {
            get { return _timeOut; }
        }

        public bool ExceptionOccured
        {
            get { return _exceptionOccured; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

    }
}
