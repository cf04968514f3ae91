namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Abstract base class for an ECS Process
	/// </summary>
	public abstract class Process : CWizItem
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Process() : base()
		{}
		
		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public Process(ICWizManager manager) : base (manager)
		{}

		/// <summary>
		/// Test Button Caption for this strategy.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override string TestCaption
		{
			// Shared by every process; the single Perform below handles both extract and paste
			// data.
			get
			{
				return "Test Process";
			}
		}

		/// <summary>
		/// Performs the processing on the data.
		/// </summary>
		public abstract string Perform(string pasteData);

	}
}
