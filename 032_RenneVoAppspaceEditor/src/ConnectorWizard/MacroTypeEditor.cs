/*
 * Property-grid editor that opens the macro editor as a modal dialog. EditValue looks up the macro
 * by the edited property's display name on the owning object and returns whatever
 * MacroEditorForm.Edit returns.
 */
using System;
using System.Drawing.Design;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Summary description for MacroTypeEditor.
	/// </summary>
	class MacroTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The cast throws InvalidCastException if the edited object does not implement
			// IMacroTypeEditable.
			RenneVo.Core.MacroEditor.IMacroTypeEditable macroType = (RenneVo.Core.MacroEditor.IMacroTypeEditable)(context.Instance);
            return RenneVo.Core.MacroEditor.MacroEditorForm.Edit(macroType.GetMacroForDisplayName(context.PropertyDescriptor.DisplayName), macroType);
		}

	}
}
