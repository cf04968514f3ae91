namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// ProcessNone implements a ECS Process and ICWizItemNone
	/// that does nothing going into and out a strategy.
	/// </summary>
	public class ProcessNone : Process, ICWizItemNone, IProcessExtract, IProcessPaste
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ProcessNone()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ProcessNone(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "<No Processing>";
			}
		}
		/// <summary>
		/// Empty code leaves the process placeholders blank, so the generated connector passes data
		/// through unchanged.
		/// </summary>
		public override string GetCode()
		{
			return "";
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Choosing this will create a snippet which returns the unprocessed value directly from Extract";
			}
		}
		public override string Test()
		{
			return null;
		}
		/// <summary>
		/// Returns the value unchanged; this one method serves both extract and paste, since the
		/// class implements both process interfaces.
		/// </summary>
		public override string Perform(string pasteData)
		{
			return pasteData;
		}
	}
}
