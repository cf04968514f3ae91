using System;
using System.Windows.Forms;

namespace RenneVo.Core.AppspaceWizard
{
	/// <summary>
	/// The wizard's Back / Next / Cancel row; each button raises its own event.
	/// </summary>
	public class ButtonsControl : UserControl
	{
		readonly Button _back = new Button { Text = "< Back" };
		readonly Button _next = new Button { Text = "Next >" };
		readonly Button _cancel = new Button { Text = "Cancel" };

		public ButtonsControl()
		{
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
			panel.Controls.Add(_cancel);
			panel.Controls.Add(_next);
			panel.Controls.Add(_back);
			Controls.Add(panel);
			_back.Click += (s, e) => { if (BackSelected != null) BackSelected(this, EventArgs.Empty); };
			_next.Click += (s, e) => { if (NextSelected != null) NextSelected(this, EventArgs.Empty); };
			_cancel.Click += (s, e) => { if (CancelSelected != null) CancelSelected(this, EventArgs.Empty); };
		}

		public event EventHandler BackSelected;
		public event EventHandler NextSelected;
		public event EventHandler CancelSelected;

		public bool BackEnabled
		{
			get { return _back.Enabled; }
			set { _back.Enabled = value; }
		}

		public bool BackVisible
		{
			get { return _back.Visible; }
			set { _back.Visible = value; }
		}

		public bool NextEnabled
		{
			get { return _next.Enabled; }
			set { _next.Enabled = value; }
		}

		public string NextText
		{
			get { return _next.Text; }
			set { _next.Text = value; }
		}

		public bool CancelEnabled
		{
			get { return _cancel.Enabled; }
			set { _cancel.Enabled = value; }
		}

		public void PerformNext()
		{
			_next.PerformClick();
		}
	}
}
