using System.Windows.Forms;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// What an advanced anchor is edited from. The page lists no advanced anchors yet (ScreenDTO.AdvancedAnchors stays empty).
	/// </summary>
	public class AdvancedAnchorInfo
	{
		public string ID { get; set; }
		public string Path { get; set; }
	}

	/// <summary>
	/// Shows an advanced anchor's name and path.
	/// </summary>
	public static class AdvancedAnchorEditor
	{
		public static AdvancedAnchorInfo Edit(AdvancedAnchorInfo info)
		{
			using (var form = new ScreenDialogForm("Advanced Anchor"))
			{
				var id = form.AddRow("Name", new TextBox { Text = info.ID });
				var path = form.AddRow("Path", new TextBox { Text = info.Path });
				if (form.ShowDialog() != DialogResult.OK)
					return null;
				info.ID = id.Text;
				info.Path = path.Text;
				return info;
			}
		}
	}
}
