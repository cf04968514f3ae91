namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// MacroStrategyNone implements a strategy for no-methods.
	/// </summary>
	public class MacroStrategyNone : MacroStrategy, ICWizItemNone
	{
        /// <summary>
		/// Default constructor.
		/// </summary>
		public MacroStrategyNone()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public MacroStrategyNone(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "<No Macros>";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This snippet requires no macros.";
			}
		}
		/// <summary>
		/// A null result means there is no test.
		/// </summary>
		public override string Test()
		{
			return null;
		}
		/// <summary>
		/// Every code hook returns an empty string, so each activator placeholder in the template
		/// is replaced with nothing. Unlike the extract and paste None strategies, no template
		/// block is removed.
		/// </summary>
		public override string GetCode()
		{
			return "";
		}
		
		public override string GetCodePreExtract()
		{
			return "";
		}
		
		public override string GetCodePostExtract()
		{
			return "";
		}
		public override string GetCodePrePaste()
		{
			return "";
		}
		public override string GetCodePostPaste()
		{
			return "";
		}		
	}
}
