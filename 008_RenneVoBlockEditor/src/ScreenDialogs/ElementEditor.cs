using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// Edits an element (Snippet) of a screen: name, accessibility path and the connector that drives it. Returns an
	/// edited copy on OK, null on cancel; the input is left as it was. The screen recorder is not offered here.
	/// </summary>
	public static class ElementEditor
	{
		public static Snippet Edit(RegWin regWin, Snippet snippet, ConnectorCollection connectors, Dictionary<string, Dictionary<string, string>> variables, out bool screenRecorderEnabled)
		{
			screenRecorderEnabled = false;
			var result = (Snippet)snippet.Clone();
			using (var form = new ScreenDialogForm("Element on " + regWin.ID))
			{
				var id = form.AddRow("Name", new TextBox { Text = string.IsNullOrEmpty(result.ID) ? "Element" : result.ID });
				var path = form.AddRow("Path", new TextBox { Text = result.Path });
				var connector = form.AddRow("Connector", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
				connector.Items.Add("");
				foreach (Connector c in connectors)
					connector.Items.Add(c.ID);
				connector.SelectedItem = connector.Items.Contains(result.ConnectorID ?? "") ? result.ConnectorID ?? "" : "";
				if (form.ShowDialog() != DialogResult.OK || id.Text.Trim().Length == 0)
					return null;
				result.ID = id.Text.Trim();
				result.Path = path.Text;
				result.ConnectorID = (string)connector.SelectedItem == "" ? null : (string)connector.SelectedItem;
			}
			result.BoundToCollection = snippet.BoundToCollection;
			return result;
		}
	}
}
