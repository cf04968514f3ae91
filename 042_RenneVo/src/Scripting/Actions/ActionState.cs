namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// A named condition polled against the action context; Tag carries caller data.
    /// </summary>
    internal abstract class ActionState
    {
        public object Tag;

        public abstract bool TestCondition(ActionContext context);

        public abstract string GetCaption();
    }

	internal class ActionStateCustom : ActionState
	{
		private readonly TestCondition _condition;
		private readonly string _caption;

		public ActionStateCustom(TestCondition condition, string caption, object tag)
		{
			_condition = condition;
			_caption = caption;
			Tag = tag;
		}

	    public override bool TestCondition(ActionContext context)
		{
            // Throws if the delegate was null, because it is invoked without a check.
            return _condition.Invoke(context);
		}

		public override string GetCaption()
		{
			return _caption;
		}
	}
}
