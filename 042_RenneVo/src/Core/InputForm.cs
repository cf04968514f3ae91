/*
 * Shows a modal dialog that edits one string and checks it against a regular expression as the
 * user types. EditString builds the form and fills the help text, label, title and starting text
 * from its arguments. It shows the form through Animate.ShowDialogRight and writes the edited text
 * back through the ref parameter only when the dialog returns OK. While the user types, the
 * TextChanged handler tests the text against _regex. A mismatch shows _validMessage beside the box
 * and disables OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Janus.Windows.UI.Tab;
namespace RenneVo.Core
{
    public class InputForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxFileName;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private ErrorProvider errorProvider1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Pattern that each edit is tested against. EditString sets it, and the TextChanged
        /// handler passes it to Regex.IsMatch.
        /// </summary>
        public string _regex;
        private Label lblHelpText;
        public string _validMessage;

        public InputForm()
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
            this.components = new System.ComponentModel.Container();
            this.editBoxFileName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblHelpText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();

            //
            // editBoxFileName
            //
            this.editBoxFileName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxFileName.Location = new System.Drawing.Point(51, 61);
            this.editBoxFileName.Name = "editBoxFileName";
            this.editBoxFileName.Size = new System.Drawing.Size(245, 20);
            this.editBoxFileName.TabIndex = 0;
            this.editBoxFileName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxFileName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.editBoxFileName.TextChanged += new System.EventHandler(this.editBoxFileName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(160, 103);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(64, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(230, 103);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblHelpText
            // 
            this.lblHelpText.Location = new System.Drawing.Point(13, 8);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(294, 44);
            this.lblHelpText.TabIndex = 5;
            this.lblHelpText.Text = "Lorem ipsem lorem ipsom lorem ipsom lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem";
            // 
            // InputForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(315, 139);
            this.Controls.Add(this.lblHelpText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.editBoxFileName);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InputForm";
            this.ShowInTaskbar = false;
            this.Text = "Filename";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        static public bool EditString(ref string value, string titleBarText, string label, string helptext, string regexValidation, string regexFailureMessage)
        {
            InputForm inputForm = new InputForm();

            // Set before the text below, because assigning Text can raise TextChanged, which reads
            // _regex. The ?? turns a null pattern into an empty one, which matches any input, so
            // nothing is rejected.
            inputForm._regex = regexValidation ?? "";
            inputForm._validMessage = regexFailureMessage;
            inputForm.lblHelpText.Text = helptext;
            inputForm.editBoxFileName.Text = value;
            inputForm.Text = titleBarText;
            inputForm.label1.Text = label;
            // Follows the StayOnTop option when a current options object exists, otherwise stays
            // false.
            inputForm.TopMost = CommanderOptions.Current != null ? CommanderOptions.Current.StayOnTop : false; 
            DialogResult result = Animate.ShowDialogRight(inputForm, 20);
            // Any result other than OK leaves value unchanged and returns false.
            if (result == DialogResult.OK)
            {
                value = inputForm.editBoxFileName.Text;
                return true;
            }
            return false;
        }

        private void editBoxFileName_TextChanged(object sender, EventArgs e)
        {
            // Empty text is never flagged, so clearing the box re-enables OK even if an empty
            // string would fail the pattern.
            if ((editBoxFileName.Text != string.Empty) && (!Regex.IsMatch(editBoxFileName.Text, _regex)))
            {
                errorProvider1.SetError(this.editBoxFileName, _validMessage);
                this.btnOK.Enabled = false;
            }
            else
            {
                errorProvider1.SetError(this.editBoxFileName, null);
                this.btnOK.Enabled = true;
            }
        }
    }

}
