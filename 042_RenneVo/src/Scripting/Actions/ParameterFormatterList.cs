/*
 * A formatter for parameters picked from a fixed list of strings, reported to the grid with the
 * "list" feel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using RenneVo.Scripting.Actions;
using VisualHint.SmartPropertyGrid;

namespace RenneVo.Scripting.Actions
{
    public class ParameterFormatterList : ParameterFormatter
    {
        private string[] _list = new string[0];

        public ParameterFormatterList()
        {
        }

        public ParameterFormatterList(string[] list)
        {
            List = list;
        }
        
        public string[] List
        {
            get { return _list; }
            // Each non-null list replaces Attributes with a PropertyValueDisplayedAsAttribute over
            // it, which SmartPropertyGrid uses for the choices. Assigning null clears the list but
            // leaves the previous Attributes in place, and the parameterless constructor sets no
            // Attributes at all.
            set
            {
                _list = value;
                if (_list != null)
                {
                    Attributes = new Attribute[]{new PropertyValueDisplayedAsAttribute(_list)};
                }
            }
        }

        internal override string Feel
        {
            get
            {
                return "list";
            }
        }
    }

}
