/*
 * Modal dialog that asks whether to use the wizard or the script editor. PromptForEditor shows it
 * with Animate.ShowDialogLeft and returns None unless the user confirms with OK, and otherwise
 * returns the checked radio button.
 */
using System.Drawing;
using System.Windows.Forms;

using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Summary description for WizardOrScriptingSelectorForm.
	/// </summary>
	public class WizardOrScriptingSelectorForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated components
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioWizard;
		private System.Windows.Forms.RadioButton radioScriptEditor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnOK;
		#endregion

		public WizardOrScriptingSelectorForm()
		{
			InitializeComponent();
		}

		public enum EditorSelected{ None, Wizard, ScriptEditor }
		static public EditorSelected PromptForEditor()
		{
			WizardOrScriptingSelectorForm form = new WizardOrScriptingSelectorForm();
			if( Animate.ShowDialogLeft( form, 20 ) != DialogResult.OK )
				return EditorSelected.None;

			return form.Selected;
		}

		protected EditorSelected Selected
		{
			// The script editor is checked by default, and any state other than the wizard being
			// checked counts as ScriptEditor.
			get{ return radioWizard.Checked ? EditorSelected.Wizard : EditorSelected.ScriptEditor;}
		}

		#region Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clicking a description label selects its option: label1 selects the wizard, and any
		/// other sender selects the script editor.
		/// </summary>
		private void label_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( sender == label1 ) radioWizard.PerformClick();
			else radioScriptEditor.PerformClick();
		}

		private void InitializeComponent()
		{
            this.radioWizard = new System.Windows.Forms.RadioButton();
            this.radioScriptEditor = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioWizard
            // 
            this.radioWizard.AutoSize = true;
            this.radioWizard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioWizard.Location = new System.Drawing.Point(12, 68);
            this.radioWizard.Name = "radioWizard";
            this.radioWizard.Size = new System.Drawing.Size(91, 18);
            this.radioWizard.TabIndex = 0;
            this.radioWizard.Text = "Use Wizard";
            this.radioWizard.UseVisualStyleBackColor = true;
            // 
            // radioScriptEditor
            // 
            this.radioScriptEditor.AutoSize = true;
            this.radioScriptEditor.Checked = true;
            this.radioScriptEditor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioScriptEditor.Location = new System.Drawing.Point(12, 12);
            this.radioScriptEditor.Name = "radioScriptEditor";
            this.radioScriptEditor.Size = new System.Drawing.Size(127, 18);
            this.radioScriptEditor.TabIndex = 1;
            this.radioScriptEditor.TabStop = true;
            this.radioScriptEditor.Text = "Use Script Editor";
            this.radioScriptEditor.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(271, 39);
            this.label1.TabIndex = 2;
            this.label1.Text = "The wizard is best for those without scripting experience.  It can handle many co" +
    "mmon scenarios.";
            this.label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_MouseClick);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(271, 32);
            this.label2.TabIndex = 3;
            this.label2.Text = "The script editor is full featured and can do virtually anything.  It does requir" +
    "e coding knowledge.";
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_MouseClick);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.43253F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.56747F));
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 145);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(286, 31);
            this.tableLayoutPanel2.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(218, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(52, 18);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(160, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(52, 18);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // WizardOrScriptingSelectorForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(286, 176);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Controls.Add(this.radioScriptEditor);
            this.Controls.Add(this.radioWizard);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WizardOrScriptingSelectorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Choose Editor";
            this.TopMost = true;
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
