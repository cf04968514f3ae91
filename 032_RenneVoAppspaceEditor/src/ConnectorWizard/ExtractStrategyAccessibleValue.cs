namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// ExtractStrategyAccessibleValue implements an ECS using the
	/// accessible value for extraction.
	/// </summary>
	public class ExtractStrategyAccessibleValue : ExtractStrategy
	{
        /// <summary>
		/// Default constructor.
		/// </summary>
		public ExtractStrategyAccessibleValue()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ExtractStrategyAccessibleValue(ICWizManager manager) : base (manager)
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
				return "This extraction strategy uses the accessibility node's Value attribute.";
			}
		}

		/// <summary>
		/// Extracts the data using the accessibile Value.
		/// </summary>
		public override string Extract()
		{
			// Each call builds a fresh screen link against the registered window, as the generated
			// code reads Value through screenLink.
			return Manager.NodeLink.CreateScreenLink(Manager.RegWin).Value;
		}
		
		/// <summary>
		/// Returns the code to implement the Extract throw of the connector.
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// Keep this in step with Extract, since the wizard's test result is meant to predict
			// what the generated connector reads.
			return "data = screenLink.Value;";
		}

	}
}
