using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core.AppspaceWizard
{
	/// <summary>
	/// The band at the top of a wizard page: title, subtitle and step number.
	/// </summary>
	public class WizardHeader : UserControl
	{
		readonly Label _title = new Label { Dock = DockStyle.Top, Height = 18, Font = new Font("Tahoma", 9F, FontStyle.Bold) };
		readonly Label _subtitle = new Label { Dock = DockStyle.Fill, Padding = new Padding(12, 0, 0, 0) };
		readonly Label _step = new Label { Dock = DockStyle.Right, Width = 50, TextAlign = ContentAlignment.TopRight };
		int _stepNumber;

		public WizardHeader()
		{
			BackColor = Color.White;
			Padding = new Padding(6, 4, 6, 4);
			Controls.Add(_subtitle);
			Controls.Add(_title);
			Controls.Add(_step);
		}

		[DefaultValue("")]
		public string Title
		{
			get { return _title.Text; }
			set { _title.Text = value; }
		}

		[DefaultValue("")]
		public string Subtitle
		{
			get { return _subtitle.Text; }
			set { _subtitle.Text = value; }
		}

		public int Step
		{
			get { return _stepNumber; }
			set
			{
				_stepNumber = value;
				_step.Text = "Step " + value;
			}
		}
	}
}
