namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteStrategyNone implements a Paste strategy that results in a read-only
	/// snippet being generated
	/// </summary>
	public class PasteStrategyNone : PasteStrategy, ICWizItemNone
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategyNone()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategyNone(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				// As an ICWizItemNone, this strategy makes IdentityCWizItem.GetCode delete the
				// paste block from the template entirely, so Paste is reached only by a live test.
				return "<No Pasting>";
			}
		}

        /// <summary>
        /// Test Button Caption for this strategy.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string TestCaption
        {
            get
            {
                // A null caption and a null Test result mean there is nothing to test.
                return null;
            }
        }

        /// <summary>
        /// Test implementation for this strategy.
        /// </summary>
        public override string Test()
        {
            return null;
        }

        /// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Choosing this will create a snippet that is read-only. Any calls to Paste will result in an error message";
			}
		}

		/// <summary>
		/// This strategy doesn't do anything.
		/// </summary>
		public override void Paste(string data)
		{
		}
	}
}
