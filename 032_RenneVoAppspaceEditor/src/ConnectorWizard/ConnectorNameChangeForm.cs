/*
 * Modal question dialog shown when a connector's ID or namespace changes, asking whether to rename
 * the connector or create a new one. Prompt builds the form, shows it through
 * Animate.ShowDialogLeft and maps the closing result plus the radio selection to a NameChangeTypes
 * value, with Rename preselected.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Summary description for ConnectorNameChangeForm.
	/// </summary>
	public class ConnectorNameChangeForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Janus.Windows.EditControls.UIRadioButton radRename;
		private Janus.Windows.EditControls.UIRadioButton radCreateNew;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton uiButton1;

		public ConnectorNameChangeForm()
		{
			InitializeComponent();
			// The designer leaves the picture box empty, so the system question icon is drawn into
			// it here after InitializeComponent has created the control.
			pictureBox1.Image = System.Drawing.SystemIcons.Question.ToBitmap();
		}

		public enum NameChangeTypes
		{
			None,
			Rename,
			CreateNew,
			/// <summary>
			/// Cancel shares its value with None, so a comparison against either name matches the
			/// same result.
			/// </summary>
			Cancel = None
		}

		public static NameChangeTypes Prompt()
		{
			ConnectorNameChangeForm dlg = new ConnectorNameChangeForm();
			DialogResult dialogResult = RenneVo.Core.Animate.ShowDialogLeft(dlg, 60);
			// Pumps pending window messages after the dialog closes, before control returns to the
			// caller.
			Application.DoEvents();
			// Only a Cancel result means no choice; the OK button (btnCancel, whose DialogResult
			// is OK) falls through to read the radio buttons.
			if (dialogResult == DialogResult.Cancel)
			{
				return NameChangeTypes.None;
			}
			if (dlg.radRename.Checked)
			{
				return NameChangeTypes.Rename;
			}
			// radCreateNew is never read; any state where radRename is unchecked yields CreateNew.
			return NameChangeTypes.CreateNew;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.radRename = new Janus.Windows.EditControls.UIRadioButton();
			this.radCreateNew = new Janus.Windows.EditControls.UIRadioButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.uiButton1 = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(61, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(205, 59);
			this.label1.TabIndex = 0;
			this.label1.Text = "You are changing the ConnectorID and/or Namespace of this connector. Do you want" +
				" to change this connector\'s name or create a new connector?";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(8, 9);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 45);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// radRename
			// 
			this.radRename.Checked = true;
			this.radRename.Location = new System.Drawing.Point(63, 73);
			this.radRename.Name = "radRename";
			this.radRename.Size = new System.Drawing.Size(190, 15);
			this.radRename.TabIndex = 2;
			this.radRename.TabStop = true;
			this.radRename.Text = "Rename this connector";
			this.radRename.UseThemes = false;
			this.radRename.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// radCreateNew
			// 
			this.radCreateNew.Location = new System.Drawing.Point(63, 94);
			this.radCreateNew.Name = "radCreateNew";
			this.radCreateNew.Size = new System.Drawing.Size(181, 20);
			this.radCreateNew.TabIndex = 3;
			this.radCreateNew.Text = "Create a new connector";
			this.radCreateNew.UseThemes = false;
			this.radCreateNew.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(122, 130);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(66, 22);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "OK";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiButton1
			// 
			this.uiButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButton1.HighlightActiveButton = false;
			this.uiButton1.Location = new System.Drawing.Point(194, 130);
			this.uiButton1.Name = "uiButton1";
			this.uiButton1.ShowFocusRectangle = false;
			this.uiButton1.Size = new System.Drawing.Size(66, 22);
			this.uiButton1.TabIndex = 5;
			this.uiButton1.Text = "Cancel";
			this.uiButton1.UseThemes = false;
			this.uiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// ConnectorNameChangeForm
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.uiButton1;
			this.ClientSize = new System.Drawing.Size(275, 184);
			this.Controls.Add(this.uiButton1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.radCreateNew);
			this.Controls.Add(this.radRename);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(280, 190);
			this.Name = "ConnectorNameChangeForm";
			this.Text = "Connector Identity Change";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
