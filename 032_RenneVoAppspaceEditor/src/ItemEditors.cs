using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.AppspaceEditor.ConnectorWizard;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// The dialog of the RegWin item editors: the item's properties in a property grid, with OK and Cancel.
	/// The editors hand it a copy, so Cancel leaves the item as it was.
	/// </summary>
	public class ItemEditorForm : Form
	{
		private ItemEditorForm(string caption, object item)
		{
			Text = caption;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			Size = new Size(480, 520);

			PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = item };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Shows copy for editing; returns it after OK, null after Cancel.
		/// </summary>
		public static T Edit<T>(string caption, T copy) where T : class
		{
			using (ItemEditorForm form = new ItemEditorForm(caption, copy))
				return form.ShowDialog() == DialogResult.OK ? copy : null;
		}
	}

	public static class SnippetEditor
	{
		/// <summary>
		/// A snippet left without a connector can get one from the Connector Wizard: the wizard registers the
		/// connector it generates with the connector manager, the snippet takes it, and editConnectorOnClose asks
		/// the editor to show it.
		/// </summary>
		public static Snippet Edit(RegWin regWin, Snippet snippet, IConnectorManager connectorManager, out bool editConnectorOnClose)
		{
			editConnectorOnClose = false;
			Snippet edited = ItemEditorForm.Edit(regWin.ID + " - Snippet", (Snippet)snippet.Clone());
			if (edited != null && edited.ConnectorID == null && WizardOrScriptingSelectorForm.PromptForEditor() == WizardOrScriptingSelectorForm.EditorSelected.Wizard)
			{
				Connector connector = CWizForm.CreateSimple(regWin.GetNodeLink(edited.Path, null, false), regWin, connectorManager);
				editConnectorOnClose = connector.ID != null && connectorManager.GlobalConnectors.ContainsKey(connector.ID);
				if (editConnectorOnClose)
					edited.ConnectorID = connector.ID;
			}
			return edited;
		}
	}

	public static class ClickItEditor
	{
		public static ClickIt Edit(RegWin regWin, ClickIt clickIt)
		{
			return ItemEditorForm.Edit(regWin.ID + " - ClickIt", (ClickIt)clickIt.Clone());
		}
	}

	public static class ShortcutEditor
	{
		public static RwEventShortcut Edit(RegWin regWin, RwEventShortcut shortcut)
		{
			return ItemEditorForm.Edit(regWin.ID + " - Shortcut", (RwEventShortcut)shortcut.Clone());
		}
	}

	public static class FindItEditor
	{
		public static FindIt Edit(RegWin regWin, FindIt findIt)
		{
			return ItemEditorForm.Edit(regWin.ID + " - FindIt", (FindIt)findIt.Clone());
		}
	}

	/// <summary>
	/// Shows an item's accessibility path against the live window: Test looks the path up on the RegWin's
	/// window. OK returns the (possibly edited) path, Cancel null.
	/// </summary>
	public static class PathCompareEditor
	{
		public static string Compare(RegWin regWin, string path, string caption, bool relative)
		{
			using (Form form = new Form { Text = "Compare " + caption, StartPosition = FormStartPosition.CenterParent, Size = new Size(640, 220), ShowInTaskbar = false })
			{
				TextBox text = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 100, ScrollBars = ScrollBars.Vertical, Text = path };
				Label result = new Label { Dock = DockStyle.Fill };
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				Button test = new Button { Text = "Test" };
				test.Click += delegate
				{
					NodeLink link = regWin.GetNodeLink(text.Text, null, false);
					result.Text = link == null ? "Not found on the window." : "Found: " + link.Name;
				};
				buttons.Controls.AddRange(new Control[] { cancel, ok, test });
				form.Controls.Add(result);
				form.Controls.Add(text);
				form.Controls.Add(buttons);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog() == DialogResult.OK ? text.Text : null;
			}
		}
	}

	/// <summary>
	/// Edits the message a RegWin shows while a deferred marker holds; Cancel keeps the old message.
	/// </summary>
	public static class MarkerTypeMessageEditorForm
	{
		public static string Edit(string message)
		{
			using (Form form = new Form { Text = "Deferred Message", StartPosition = FormStartPosition.CenterParent, Size = new Size(420, 200), ShowInTaskbar = false })
			{
				TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, Text = message };
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				buttons.Controls.AddRange(new Control[] { cancel, ok });
				form.Controls.Add(text);
				form.Controls.Add(buttons);
				form.CancelButton = cancel;
				return form.ShowDialog() == DialogResult.OK ? text.Text : message;
			}
		}
	}
}
