/*
 * Shows a small dialog for choosing a keystroke with Alt, Control and Shift modifiers, or for
 * choosing no key at all through a check box. Prompt turns the incoming KeyDef into the capture
 * control's RwEvent and shows the dialog. It builds a new KeyDef from the control only when OK is
 * pressed.
 */
namespace RenneVo.Core
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class KeyDefEditorForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private InputCaptureControl inputCaptureControl1;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnOK;
		private System.Windows.Forms.CheckBox checkBox1;

		public KeyDefEditorForm()
		{
			InitializeComponent();
		}

		public static KeyDef Prompt(KeyDef keyDef)
		{
			RwEvent rxEvent = GetKeyEvent(keyDef);

			KeyDefEditorForm f = new KeyDefEditorForm();
			f.inputCaptureControl1.SetValue(rxEvent);

			// Setting Checked here fires checkBox1_CheckedChanged, so the capture control starts
			// disabled whenever there is no existing key.
			if (keyDef == null || keyDef.Key == System.Windows.Forms.Keys.None)
				f.checkBox1.Checked = true;

            // Cancel returns null and a checked box returns a KeyDef whose Key is None. Otherwise
            // the captured modifiers and key are copied into a new KeyDef, leaving the argument
            // unchanged.
            if (Animate.ShowDialogRight(f, 40) == DialogResult.OK)
			{
				if (f.checkBox1.Checked)
					return new KeyDef { Key = Keys.None };

				keyDef = new KeyDef();
				keyDef.Alt = f.inputCaptureControl1.Alt;
				keyDef.Control = f.inputCaptureControl1.Control;
				keyDef.Shift = f.inputCaptureControl1.Shift;
				keyDef.Key = f.inputCaptureControl1.Key;
				return keyDef;
			}
			else
				return null;
		}

		private static RwEvent GetKeyEvent(KeyDef keyDef)
		{
			if (keyDef == null)
            {
                return new RwEvent
                {
					Control = false,
					Keystroke = System.Windows.Forms.Keys.None
				};
            }
			else
            {
                return new RwEvent
                {
					Alt = keyDef.Alt,
					Keystroke = keyDef.Key,
					Control = keyDef.Control,
					Shift = keyDef.Shift
				};
            }
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			inputCaptureControl1.Enabled = !checkBox1.Checked;
		}
			   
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
		private void InitializeComponent()
		{
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.inputCaptureControl1 = new RenneVo.Core.InputCaptureControl();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(172, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(46, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(121, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(46, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // inputCaptureControl1
            // 
            this.inputCaptureControl1.Location = new System.Drawing.Point(0, 13);
            this.inputCaptureControl1.Name = "inputCaptureControl1";
            this.inputCaptureControl1.ShowSelector = false;
            this.inputCaptureControl1.Size = new System.Drawing.Size(226, 64);
            this.inputCaptureControl1.TabIndex = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox1.Location = new System.Drawing.Point(18, 77);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(98, 17);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "No Snaggle Key";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // KeyDefEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(235, 113);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.inputCaptureControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "KeyDefEditorForm";
            this.Text = "Keystroke Selector ";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
