/*
 * Makes a property grid edit KeyDef values in a modal dialog: EditValue passes the current value
 * to KeyDefEditorForm.Prompt and stores whatever that returns.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace RenneVo.Core
{
    public class KeyDefTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return KeyDefEditorForm.Prompt((KeyDef)value);
        }
    }
}
