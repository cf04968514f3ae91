using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core
{
	/// <summary>
	/// Picks a target window from the visible top-level windows by their title; null when cancelled.
	/// </summary>
	public static class WindowSelectDialog
	{
		public static Win32Window GetWindow()
		{
			using (Form form = new Form { Text = "Select Window", StartPosition = FormStartPosition.CenterScreen, Size = new Size(480, 400), TopMost = true })
			{
				ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Text" };
				foreach (Win32Window w in Win32Window.DesktopWindow.Children)
					if (w.IsVisible && !string.IsNullOrEmpty(w.Text))
						list.Items.Add(w);
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				buttons.Controls.AddRange(new Control[] { cancel, ok });
				list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
				form.Controls.Add(list);
				form.Controls.Add(buttons);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog() == DialogResult.OK ? list.SelectedItem as Win32Window : null;
			}
		}
	}
}
