using System.Drawing;
using System.Windows.Forms;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core
{
	/// <summary>
	/// Tells the user that a connector cannot reach a screen field (hidden, read-only, unavailable) and asks whether
	/// to retry once the field has been freed or to give up.
	/// </summary>
	public class BlockCheckPromptForm : Form
	{
		private BlockCheckPromptForm(RegWin regWin, string message)
		{
			Text = regWin != null ? regWin.ID : "RenneVo";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, 110);

			var label = new Label { Text = message + "\r\n\r\nMake the field available, then press Retry.", Bounds = new Rectangle(12, 12, 336, 56) };
			var retry = new Button { Text = "Retry", DialogResult = DialogResult.Retry, Bounds = new Rectangle(184, 76, 80, 26) };
			var abort = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(270, 76, 80, 26) };
			Controls.AddRange(new Control[] { label, retry, abort });
			AcceptButton = retry;
			CancelButton = abort;
		}

		/// <summary>
		/// True when the user chose to retry.
		/// </summary>
		public static bool Prompt(RegWin regWin, ScreenLink screenLink, string message)
		{
			using (var form = new BlockCheckPromptForm(regWin, message))
			{
				return form.ShowDialog() == DialogResult.Retry;
			}
		}
	}
}
