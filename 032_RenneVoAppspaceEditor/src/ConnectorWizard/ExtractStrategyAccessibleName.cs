using System.ComponentModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// ExtractStrategyAccessibleName implements an ECS using the
	/// accessible name for extraction.
	/// </summary>
	public class ExtractStrategyAccessibleName : ExtractStrategy
	{
		/// <summary>
		/// Backing field for IncludeChildNodes.
		/// </summary>
		private bool _includeChildNodes;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExtractStrategyAccessibleName()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ExtractStrategyAccessibleName(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Accessible Name";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This extraction strategy uses the accessibility node's Name attribute.  This is most often found in read-only snippets.";
			}
		}

		/// <summary>
		/// Extracts the data using the accessibile name.
		/// </summary>
		public override string Extract()
		{
			// Each call builds a fresh screen link against the registered window, so the test
			// reads the node as it is now. With IncludeChildNodes set, the child texts are joined
			// into one value; otherwise only this node's Name is read.
			if(IncludeChildNodes)
				return Manager.NodeLink.CreateScreenLink(Manager.RegWin).AssembleChildText();
			else
				return Manager.NodeLink.CreateScreenLink(Manager.RegWin).Name;
		}

		/// <summary>
		/// Returns the code to implement the Extract throw of the connector.
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// This must take the same branch as Extract, so the generated connector reads what the
			// wizard's test showed.
			if(IncludeChildNodes)
				return "data = screenLink.AssembleChildText();";
			else
				return "data = screenLink.Name;";
		}

		/// <summary>
		/// Whether the text of child nodes is assembled into the extracted value.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Include the text from child nodes and assemble into one string value.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool IncludeChildNodes
		{
			// The DefaultValue(false) attribute matches the field's initial value; change both
			// together so the property grid reports the default correctly.
			get
			{
				return _includeChildNodes;
			}
			set
			{
				_includeChildNodes = value;
			}
		}

	}
}
