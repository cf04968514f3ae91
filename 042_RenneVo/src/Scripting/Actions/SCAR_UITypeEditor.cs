/*
 * A modal property-grid editor for SCARInfoConverter values. It opens the SCAR settings dialog and
 * acts as the dialog's ISCARPositionHandler, answering location requests from ScriptParameter's
 * screen link.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Core.Scripting;
using RenneVo.DMS.ServiceClient.Forms;

namespace RenneVo.Scripting.Actions
{
    public class SCAR_UITypeEditor : UITypeEditor, ISCARPositionHandler
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Zoom factor is switched on in the existing settings object before the dialog opens.
            // A null result from the dialog returns the original value unchanged; otherwise a new
            // converter wraps the edited settings.
            var input = (SCARInfoConverter) value;
            input.SCARInfo.UseZoomFactor = true;
            var outputScarInfo = SCARAccessor.PromptForEdit(input.SCARInfo, this);
            if (outputScarInfo != null)
            {
                return new SCARInfoConverter(outputScarInfo);
            }
            return value;
        }

        public Rectangle GetCurrentLocation()
        {
            if (ScriptParameter.ScreenLink != null)
            {
                return ScriptParameter.ScreenLink.Location;
            }
            return Rectangle.Empty;
        }
    }
}
