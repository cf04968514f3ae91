using System;
using System.Windows.Forms;

namespace RenneVo.ActionEditor
{
	/// <summary>
	/// One entry of File / Recent: shows the action's URL and opens it in the editor when clicked.
	/// </summary>
	public class RecentMenuItem : ToolStripMenuItem
	{
		private readonly ActionEditorForm _editor;
		private readonly string _url;

		public RecentMenuItem(ActionEditorForm editor, string url) : base(url)
		{
			_editor = editor;
			_url = url;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			_editor.FileOpen(_url, true);
		}
	}
}
