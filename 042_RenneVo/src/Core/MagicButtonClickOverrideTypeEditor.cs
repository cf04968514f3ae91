/*
 * A property-grid editor that opens the override manager dialog modally, then returns a new
 * wrapper object in place of the incoming value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace RenneVo.Core
{
    public class MagicButtonClickOverrideTypeEditor: UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MagicButtonOverrideManagerForm.Edit();
            return new CommanderOptions.ButtonOverridesWrapper();
        }

    }
}
