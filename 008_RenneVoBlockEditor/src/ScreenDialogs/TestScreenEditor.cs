using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// Shows, while the scanner runs for this one screen, whether the screen is found now; Refresh checks again.
	/// </summary>
	public static class TestScreenEditor
	{
		public static void Edit(RegWin regWin)
		{
			using (var form = new ScreenDialogForm("Test Screen: " + regWin.ID))
			{
				var state = form.AddRow("Found", new Label());
				var refresh = form.AddRow("", new Button { Text = "Refresh" });
				MethodInvoker show = () => state.Text = regWin.IsAvailable ? "Yes: " + regWin.TitleBarText : "No";
				refresh.Click += (s, e) => show();
				form.Shown += (s, e) => show();
				form.ShowDialog();
			}
		}
	}
}
