/*
 * A minimal IMacroTypeEditable handed to the macro editor for keyboard text. It supplies no RegWin
 * and no paste handler, gives one constant for every display name, and refuses GetNodeLink with
 * NotSupportedException.
 */
using RenneVo.Core;
using RenneVo.Core.MacroEditor;

namespace RenneVo.Scripting.Actions
{

    public class MTEForBlockEditor : IMacroTypeEditable
    {
        public string GetMacroForDisplayName(string displayName)
        {
            return "SDFSDF";
        }

        public RegWin GetRegWin()
        {
            return null;
        }

        public NodeLink GetNodeLink()
        {
            throw new System.NotSupportedException();
        }

        public PasteDataRetrieverDelegate GetPasteDataHandler()
        {
            return null;
        }
    }
}
