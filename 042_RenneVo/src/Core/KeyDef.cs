/*
 * Describes a key combination as a key plus Alt, Ctrl and Shift flags, with a readable text form.
 * It also provides a default combination.
 */
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    public class KeyDef
    {
        public Keys Key { get; set; }
        public bool Alt { get; set; }
        public bool Control { get; set; }
        public bool Shift { get; set; }
        #region Utility

        public override string ToString()
        {
            // Prefixes are added Alt, then Ctrl, then Shift, so the text reads Shift first. For
            // the default combination: "F12", then "Alt+F12", then "Ctrl+Alt+F12".
            string sRet = "";
            sRet += Key.ToString();
            if (Alt)
            {
                sRet = "Alt+" + sRet;
            }
            if (Control)
            {
                sRet = "Ctrl+" + sRet;
            }
            if (Shift)
            {
                sRet = "Shift+" + sRet;
            }

            return sRet;
        }

        /// <summary>
        /// Each call returns a new instance for Ctrl+Alt+F12, so callers can change it without
        /// affecting others.
        /// </summary>
        public static KeyDef DefaultSnaggle()
        {
            return new KeyDef() { Alt = true, Control = true, Key = Keys.F12 };
        }


        #endregion
    }
}
