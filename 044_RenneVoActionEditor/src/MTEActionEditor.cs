using RenneVo.Core;
using RenneVo.Core.MacroEditor;

namespace RenneVo.ActionEditor
{
	/// <summary>
	/// Macro-editor context of the Action Editor: a macro written here is copied to the clipboard for the action's
	/// code, so there is no bound window, node link or paste source.
	/// </summary>
	public class MTEActionEditor : IMacroTypeEditable
	{
		public string GetMacroForDisplayName(string displayName)
		{
			return displayName;
		}

		public RegWin GetRegWin()
		{
			return null;
		}

		public NodeLink GetNodeLink()
		{
			return null;
		}

		public PasteDataRetrieverDelegate GetPasteDataHandler()
		{
			return null;
		}
	}
}
