using System;
using System.Windows.Forms;

namespace RenneVo.ActionEditor
{
	/// <summary>
	/// Asks for the password an action's runtime sets in PasswordForEdit before the editor opens its code.
	/// </summary>
	public class PasswordPrompterForm : Form
	{
		private Label labelPrompt;
		private TextBox textBoxPassword;
		private Button buttonOK;
		private Button buttonCancel;

		public PasswordPrompterForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns false when the user cancels; password then holds what was typed so far.
		/// </summary>
		public static bool Prompt(out string password)
		{
			using (PasswordPrompterForm form = new PasswordPrompterForm())
			{
				bool confirmed = form.ShowDialog() == DialogResult.OK;
				password = form.textBoxPassword.Text;
				return confirmed;
			}
		}

		private void InitializeComponent()
		{
			this.labelPrompt = new Label();
			this.textBoxPassword = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(12, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(300, 30);
			this.labelPrompt.Text = "This action is password protected.  Enter the password to edit it:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(12, 46);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(300, 20);
			this.textBoxPassword.TabIndex = 0;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(156, 76);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(237, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// PasswordPrompterForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(324, 110);
			this.Controls.Add(this.labelPrompt);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordPrompterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Password Required";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
