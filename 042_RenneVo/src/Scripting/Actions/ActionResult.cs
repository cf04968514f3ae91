/*
 * Action outcomes: success is fixed when the object is built, while the message can still be
 * changed afterwards.
 */
namespace RenneVo.Scripting.Actions
{
	public abstract class ActionResult
	{
		private readonly bool _success;
		private string _message = "";

		/// <summary>
		/// Subclasses choose success or failure here, and it cannot change later.
		/// </summary>
		protected ActionResult(bool success)
		{
			_success = success;
		}
		
		public bool Success
		{
			get { return _success; }
		}
		
		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		/// <summary>
		/// Hook that does nothing by default; subclasses may override it for work after the action.
		/// </summary>
		public virtual void PostProcess()
        {}
	}

	public class ActionResultSuccess : ActionResult
	{
		public ActionResultSuccess()
			: base(true)
		{
			Message = "Action Complete.";
		}

        public ActionResultSuccess(string message)
            : base(true)
        {
            this.Message = message;
        }
    }

    public sealed class ActionResultTimeout : ActionResult
	{
		public ActionResultTimeout()
			: base(false)
		{
			Message = "Action failed: time-out occured.";
		}
    }

    public sealed class ActionResultFailure : ActionResult
    {
		/// <summary>
		/// A public field, so callers can overwrite it after construction.
		/// </summary>
		public int ErrorCode;

		/// <summary>
		/// With no code given, the error code defaults to -999.
		/// </summary>
		public ActionResultFailure(string message) : this(message, -999) {}

		public ActionResultFailure(string message, int errorCode)
			: base(false)
		{
			Message = message;
			ErrorCode = errorCode;
		}
    }
}
