/*
 * Modal dialog that asks for a test string to paste. Edit creates the form, shows it through
 * Animate.ShowDialogLeft at the given offset, and returns the text box contents when it closes
 * with OK, or null otherwise. The OK and Cancel buttons carry their dialog results themselves, so
 * closing needs no handler code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteDataForm implements an UI to prompt the user for specifying
	/// the data being unit tested the paste operation.
	/// </summary>
	public class PasteDataForm : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxData;
		private Janus.Windows.EditControls.UIButton btnOK;
		private Janus.Windows.EditControls.UIButton btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public PasteDataForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		


		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnOK = new Janus.Windows.EditControls.UIButton();
			this.editBoxData = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
			this.uiGroupBox1.Controls.Add(this.btnCancel);
			this.uiGroupBox1.Controls.Add(this.btnOK);
			this.uiGroupBox1.Controls.Add(this.editBoxData);
			this.uiGroupBox1.Controls.Add(this.label1);
			this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(234, 152);
			this.uiGroupBox1.TabIndex = 0;
			this.uiGroupBox1.UseThemes = false;
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(152, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.HighlightActiveButton = false;
			this.btnOK.Location = new System.Drawing.Point(80, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShowFocusRectangle = false;
			this.btnOK.Size = new System.Drawing.Size(64, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseThemes = false;
			this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// editBoxData
			// 
			this.editBoxData.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxData.Location = new System.Drawing.Point(16, 32);
			this.editBoxData.Multiline = true;
			this.editBoxData.Name = "editBoxData";
			this.editBoxData.Size = new System.Drawing.Size(200, 72);
			this.editBoxData.TabIndex = 1;
			this.editBoxData.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.editBoxData.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter string to be pasted to this snippet:";
			// 
			// PasteDataForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(234, 152);
			this.Controls.Add(this.uiGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PasteDataForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Enter Paste Data";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the manually entered string.
		/// </summary>
		public string Data
		{
			get
			{
				// Read after the dialog closes; the text may span several lines because the box is
				// multiline.
				return editBoxData.Text;
			}
		}


		/// <summary>
		/// Returns the PasteDataForm that was edited.
		/// </summary>
		static public string Edit()
		{
			// Uses an offset of 40; PasteStrategySendKeys calls the overload with 60.
			return Edit(40);
		}

		/// <summary>
		/// Returns the PasteDataForm that was edited.
		/// </summary>
		static public string Edit(int offset)
		{
			PasteDataForm pdf = new PasteDataForm();
			// Only an OK result returns the text, so an empty entry yields "" while any other
			// result yields null.
			if(Animate.ShowDialogLeft(pdf, offset) == DialogResult.OK)
			{
				return pdf.Data;
			}
			else
				return null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
