/*
 * A modal property-grid editor that hands a Pipeline value to the transformer editor form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using RenneVo.Core.StringTransformer;

namespace RenneVo.Scripting.Actions
{

    public class Transformer_UITypeEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }


        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value is cast to Pipeline, so any other type throws here; a null result from the
            // form keeps the original value.
            Pipeline result = TransformerEditorForm.PromptForEdit((Pipeline)value, "SDF");

            if (result != null)
            {
                return result;
            }
            return value;
        }

    }
}
