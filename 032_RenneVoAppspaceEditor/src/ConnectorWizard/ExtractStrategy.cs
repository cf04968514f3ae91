using System.ComponentModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Abstract base class for an ECS on Extract
	/// </summary>
	public abstract class ExtractStrategy : CWizItem
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExtractStrategy() : base()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ExtractStrategy(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Test Button Caption for this strategy.
		/// </summary>
		[Browsable(false)]
		public override string TestCaption
		{
			get
			{
				return "Test Extract";
			}
		}

		/// <summary>
		/// Extracts the data.
		/// </summary>
		public abstract string Extract();

		/// <summary>
		/// The test result is the extracted value itself.
		/// </summary>
		public override string Test()
		{
			return Extract();
		}
	}
}
