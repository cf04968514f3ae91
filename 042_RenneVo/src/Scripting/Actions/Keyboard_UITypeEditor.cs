/*
 * A property-grid editor for keyboard parameters. It opens the macro editor form modally on the
 * text held in a KeyboardInfoConverter, with an MTEForBlockEditor as the editing context.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using RenneVo.Core.MacroEditor;
using RenneVo.Core.Scripting;

namespace RenneVo.Scripting.Actions
{
    public class Keyboard_UITypeEditor : UITypeEditor 
    {
        

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        
        }

       
        /// <summary>
        /// Writes the edited text back into the incoming converter, then returns the text string
        /// rather than the converter.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            KeyboardInfoConverter settingsOut = (KeyboardInfoConverter)value;
            
           settingsOut.KeyboardText = MacroEditorForm.Edit(settingsOut.KeyboardText, new MTEForBlockEditor ());
            
            return settingsOut.KeyboardText;
        }
        
    }
}
