using System.Windows.Forms;

using RenneVo.Scripting.Connectors;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteStrategyClipboard implements an ECS using the
	/// windows clipboard for pasting.
	/// </summary>
	public class PasteStrategyClipboard : PasteStrategyBase
	{

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategyClipboard()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategyClipboard(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Clipboard Paste";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This paste strategy uses the Windows clipboard as an intermediary. The paste value is copied to the clipboard and then the target window is sent a message requesting it paste from the clipboard.";
			}
		}

		/// <summary>
		/// Pastes the data using the clipboard.
		/// </summary>
		public override void Paste(string data)
		{
			// The whole value goes over in one call. Line breaks pass through as they are, unlike
			// the keystroke strategy, which uses a newline macro.
			Manager.NodeLink.CopyToWindowUsingClipboard(data);
		}

		
		/// <summary>
		/// Returns the main code for paste
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// The generated code makes the same call on screenLink, so the test and the connector
			// behave alike.
			return base.GetCode() + @"screenLink.CopyToWindowUsingClipboard(data);";
		}
	}
}
