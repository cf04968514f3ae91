using RenneVo.Core;
using RenneVo.Scripting.Connectors;
using System.ComponentModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteStrategyAccessibleChecked implements an ECS using the
	/// accessible checked state for pasting.
	/// </summary>
	public class PasteStrategyAccessibleChecked : PasteStrategyBase
	{
		/// <summary>
		/// Strings that stand for the checked and unchecked states.
		/// </summary>
		private string _checkedValue   = "Checked";
		/// <summary>
		/// Both defaults are repeated in the DefaultValue attributes below; change them together.
		/// </summary>
		private string _uncheckedValue = "Unchecked";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategyAccessibleChecked()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategyAccessibleChecked(ICWizManager manager) : base (manager)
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
				return "This strategy will use the Accessible checked status for pasting.";
			}
		}

		/// <summary>
		/// Pastes the data using the accessibile checked status.
		/// </summary>
		public override void Paste(string data)
		{
			// The live test and the generated code both go through CheckedPaste, so they make the
			// same decision.
			CheckedPaste(Manager.NodeLink.CreateScreenLink(Manager.RegWin), data, CheckedValue, UncheckedValue);
		}

		/// <summary>
		/// Returns ECS supporting methods.
		/// </summary>
		/// <returns></returns>
		public override string GetSupportingMethods()
		{
			// GetCode emits a call to CheckedPaste, and this template text is what gets added to
			// the generated class's supporting methods.
			return base.GetSupportingMethods() + "\n\n" + ConnectorWizard.GetEmbeddedCodeTemplate("PasteStrategyAccessibleChecked.code");
		}

		/// <summary>
		/// Toggles the node when its checked state differs from the pasted value.
		/// </summary>
		public static void CheckedPaste(ScreenLink screenLink, string data, string checkedValue, string uncheckedValue)
		{
			// The match is exact and case-sensitive; any other text, including the unchecked
			// string, means unchecked. Example: a checked node with data "Unchecked" gets one
			// DoDefaultAction, while data "Checked" does nothing, so repeating a paste never
			// toggles twice.
			bool shouldBeChecked = data == checkedValue;
			if((!screenLink.IsChecked && shouldBeChecked) || (screenLink.IsChecked && !shouldBeChecked))
				screenLink.DoDefaultAction();
		}

		/// <summary>
		/// Returns the main code for paste
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// Both strings are placed inside C# string literals exactly as written.
			return base.GetCode() + string.Format("CheckedPaste(screenLink, data, \"{0}\", \"{1}\");",CheckedValue,UncheckedValue);
		}
		
		/// <summary>
		/// The string to return if the accessible node
		/// status is checked
		/// </summary>
		[Browsable(true)]
		[Description("The string to return if the accessible node status is checked.")]
		[DefaultValue("Checked")]
		[PropertyOrder(5)]
		public string CheckedValue
		{
			get
			{
				return _checkedValue;
			}
			set
			{
				_checkedValue = value;
			}
		}

		
		/// <summary>
		/// The string to return if the accessible node
		/// status is unchecked
		/// </summary>
		[Browsable(true)]
		[Description("The string to return if the accessible node status is unchecked.")]
		[DefaultValue("Unchecked")]
		[PropertyOrder(6)]
		public string UncheckedValue
		{
			get
			{
				return _uncheckedValue;
			}
			set
			{
				_uncheckedValue = value;
			}
		}
	}
}
