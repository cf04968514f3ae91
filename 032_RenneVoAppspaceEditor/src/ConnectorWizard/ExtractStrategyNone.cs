namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// ExtractStrategyNone implements an ECS that causes a write-only
	/// ECS to be generated
	/// </summary>
	public class ExtractStrategyNone : ExtractStrategy, ICWizItemNone
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExtractStrategyNone()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ExtractStrategyNone(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "<No Extraction>";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Choosing this will create a snippet that is write-only. Any calls to Extract will result in an error message";
			}
		}


		/// <summary>
		/// Extracts nothing; always returns null.
		/// </summary>
		public override string Extract()
		{
			// As an ICWizItemNone, this strategy makes IdentityCWizItem.GetCode cut the whole
			// extract block from the template and leave only a "No Extract" marker.
			return null;
		}
		
	}
}
