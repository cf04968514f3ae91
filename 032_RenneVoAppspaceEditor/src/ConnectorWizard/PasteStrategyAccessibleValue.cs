namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteStrategyAccessibleValue implements an ECS using the
	/// accessible value for pasting.
	/// </summary>
	public class PasteStrategyAccessibleValue : PasteStrategyBase
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategyAccessibleValue()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategyAccessibleValue(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Accessible Value";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This strategy will use the accessible Value property for pasting.";
			}
		}

		/// <summary>
		/// Pastes the data using the accessibile value.
		/// </summary>
		public override void Paste(string data)
		{
			// Writes through the node link directly; the generated code assigns Value on
			// screenLink instead.
			Manager.NodeLink.Value = data;
		}
	
		/// <summary>
		/// Returns the main code for paste
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// Keep this in step with Paste so that a passing test predicts how the generated
			// connector behaves.
			return base.GetCode() + @"screenLink.Value = data;";
		}
	}
}
