/*
 * Offers a dialog for editing an RwEvent in place, built around an InputCaptureControl and a
 * suppress check box. Edit copies the event into the controls and shows the dialog. Only on OK
 * does it write the captured fields and the suppress flag back to the event. The OK button is
 * enabled only while the capture control reports a value, re-checked on each ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core
{
    public class InputCaptureForm : Form
    {
        public InputCaptureForm()
        {
            InitializeComponent();
        }

        public static void Edit(RwEvent ev)
        {
            var f = new InputCaptureForm();
            // SetValue fires ValueChanged, but SetEnabledState is still called once more after the
            // suppress flag is set.
            f.inputCaptureControl1.SetValue(ev);
            f.chkSuppress.Checked = ev.Suppress;
            f.SetEnabledState();
            // The dialog result decides whether the event is updated; on Cancel or close the
            // RwEvent is left as it was.
            var result = Animate.ShowDialogLeft(f, 40);
            if (result == DialogResult.OK)
            {
                // Both the mouse and key fields are copied whichever mode was used. The fields of
                // the unused mode were reset by the control's mode switch.
                ev.Alt = f.inputCaptureControl1.Alt;
                ev.Control = f.inputCaptureControl1.Control;
                ev.Shift = f.inputCaptureControl1.Shift;
                ev.Button = f.inputCaptureControl1.Button;
                ev.Clicks = f.inputCaptureControl1.Clicks;
                ev.Suppress = f.chkSuppress.Checked;
                ev.Keystroke = f.inputCaptureControl1.Key;
            }
        }

        private void inputCaptureControl1_ValueChanged(object sender, EventArgs e)
        {
            this.SetEnabledState();
        }

        public void SetEnabledState()
        {
            // Enabled once the control holds a button or a key, so OK cannot confirm an empty
            // capture.
            this.btnOK.Enabled = (this.inputCaptureControl1.HasValue);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container if one was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.chkSuppress = new Janus.Windows.EditControls.UICheckBox();
            this.inputCaptureControl1 = new RenneVo.Core.InputCaptureControl();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(156, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(52, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(94, 175);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(52, 21);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Bottom;
            this.uiGroupBox1.Location = new System.Drawing.Point(-20, 159);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(265, 15);
            this.uiGroupBox1.TabIndex = 4;
            this.uiGroupBox1.UseThemes = false;
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // chkSuppress
            // 
            this.chkSuppress.Location = new System.Drawing.Point(20, 139);
            this.chkSuppress.Name = "chkSuppress";
            this.chkSuppress.Size = new System.Drawing.Size(191, 23);
            this.chkSuppress.TabIndex = 10;
            this.chkSuppress.Text = "Suppress (Don\'t pass thru to target)";
            this.chkSuppress.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // inputCaptureControl1
            // 
            this.inputCaptureControl1.Location = new System.Drawing.Point(3, 0);
            this.inputCaptureControl1.Name = "inputCaptureControl1";
            this.inputCaptureControl1.ShowSelector = true;
            this.inputCaptureControl1.Size = new System.Drawing.Size(226, 137);
            this.inputCaptureControl1.TabIndex = 0;
            this.inputCaptureControl1.ValueChanged += new System.EventHandler(this.inputCaptureControl1_ValueChanged);
            // 
            // InputCaptureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(229, 206);
            this.Controls.Add(this.chkSuppress);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.inputCaptureControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputCaptureForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Enter Input Event";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private InputCaptureControl inputCaptureControl1;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private Janus.Windows.EditControls.UICheckBox chkSuppress;
    }
}
