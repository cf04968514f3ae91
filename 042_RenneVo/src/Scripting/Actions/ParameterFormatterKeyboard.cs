/*
 * Makes keyboard parameters editable. The formatter tells the grid to edit them as
 * KeyboardInfoConverter and builds one from the stored string. The Editor attribute on that class
 * routes edits to Keyboard_UITypeEditor, and ToString hands back the raw text for display.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using RenneVo.Core.Scripting;

namespace RenneVo.Scripting.Actions
{
    public class ParameterFormatterKeyboard : ParameterFormatter
    {
        internal override Type EditAsType
        {
            get { return typeof(KeyboardInfoConverter); }
        }

        internal override object ConvertFromString(string s)
        {
            return new KeyboardInfoConverter(s);
        }

    }

    /// <summary>
    /// This attribute is what makes the property grid open Keyboard_UITypeEditor for values of this
    /// type.
    /// </summary>
    [Editor(typeof(Keyboard_UITypeEditor), typeof(UITypeEditor))]
    public class KeyboardInfoConverter
    {
        private string _keyboardText;

        public KeyboardInfoConverter()
        {
        }

        public KeyboardInfoConverter(string keyboardText)
        
        {
            KeyboardText = keyboardText;
        }

        public string KeyboardText
        {
            get
            {
                return _keyboardText;
            }
            set
            {
                _keyboardText = value;
            }
        }
    
        public override string ToString()
        {
            return KeyboardText;
        }
    }
}
