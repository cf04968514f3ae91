using System.ComponentModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// ExtractStrategyAccessibleChecked implements an ECS using the
	/// accessible checked state for extraction.
	/// </summary>
	public class ExtractStrategyAccessibleChecked : ExtractStrategy
	{
		private string _checkedValue   = "Checked";
		private string _uncheckedValue = "Unchecked";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExtractStrategyAccessibleChecked()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public ExtractStrategyAccessibleChecked(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Accessible Checked Status";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This extraction strategy uses the accessibility node's checked status.";
			}
		}

		/// <summary>
		/// Extracts the checked status as CheckedValue or UncheckedValue.
		/// </summary>
		public override string Extract()
		{
			return Manager.NodeLink.IsChecked ? CheckedValue : UncheckedValue;
		}

		/// <summary>
		/// Returns the code to implement the Extract throw of the connector.
		/// </summary>
		public override string GetCode()
		{
			return string.Format("data = screenLink.IsChecked ? \"{0}\" : \"{1}\";", CheckedValue, UncheckedValue);
		}

		/// <summary>
		/// The string to return if the accessible node
		/// status is checked
		/// </summary>
		[Browsable(true)]
		[Description("The string to return if the accessible node status is checked.")]
		[DefaultValue("Checked")]
		public string CheckedValue
		{
			get { return _checkedValue; }
			set { _checkedValue = value; }
		}

		/// <summary>
		/// The string to return if the accessible node
		/// status is unchecked
		/// </summary>
		[Browsable(true)]
		[Description("The string to return if the accessible node status is unchecked.")]
		[DefaultValue("Unchecked")]
		public string UncheckedValue
		{
			get { return _uncheckedValue; }
			set { _uncheckedValue = value; }
		}
	}
}
