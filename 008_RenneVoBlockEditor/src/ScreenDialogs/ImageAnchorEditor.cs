using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// Edits an image anchor (FindIt) of a screen: its name, and its image search through the FindIt test form.
	/// Returns an edited copy on OK, null on cancel; the input is left as it was.
	/// </summary>
	public static class ImageAnchorEditor
	{
		public static FindIt Edit(RegWin regWin, FindIt findIt)
		{
			var result = (FindIt)findIt.Clone();
			using (var form = new ScreenDialogForm("Image Anchor on " + regWin.ID))
			{
				var id = form.AddRow("Name", new TextBox { Text = string.IsNullOrEmpty(result.ID) ? "ImageAnchor" : result.ID });
				var test = form.AddRow("Image", new Button { Text = "Capture / Test..." });
				test.Click += (s, e) => RenneVo.Core.FindIts.FindItTestForm.Edit(result.Package, result, false);
				if (form.ShowDialog() != DialogResult.OK || id.Text.Trim().Length == 0)
					return null;
				result.ID = id.Text.Trim();
			}
			result.BoundToCollection = findIt.BoundToCollection;
			return result;
		}
	}
}
