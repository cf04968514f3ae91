using System.Windows.Forms;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// The plain OK/Cancel dialog the screen editors below are built on: one labelled row per field, top to bottom.
	/// </summary>
	public class ScreenDialogForm : Form
	{
		private readonly TableLayoutPanel _rows = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };

		public ScreenDialogForm(string caption)
		{
			Text = caption;
			Width = 460;
			Height = 240;
			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.Add(_rows);
			Controls.Add(buttons);
		}

		public T AddRow<T>(string label, T control) where T : Control
		{
			control.Width = 300;
			_rows.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			_rows.Controls.Add(control);
			return control;
		}
	}
}
