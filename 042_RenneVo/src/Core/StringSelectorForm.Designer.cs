namespace RenneVo.Core
{
    partial class StringSelectorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.linkLabelCheckAll = new System.Windows.Forms.LinkLabel();
            this.linkLabelUncheckAll = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(11, 12);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(192, 139);
            this.checkedListBox1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(215, 77);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(68, 32);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(215, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(68, 32);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // linkLabelCheckAll
            // 
            this.linkLabelCheckAll.AutoSize = true;
            this.linkLabelCheckAll.Location = new System.Drawing.Point(212, 15);
            this.linkLabelCheckAll.Name = "linkLabelCheckAll";
            this.linkLabelCheckAll.Size = new System.Drawing.Size(52, 13);
            this.linkLabelCheckAll.TabIndex = 17;
            this.linkLabelCheckAll.TabStop = true;
            this.linkLabelCheckAll.Text = "Check All";
            this.linkLabelCheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCheckAll_LinkClicked);
            // 
            // linkLabelUncheckAll
            // 
            this.linkLabelUncheckAll.AutoSize = true;
            this.linkLabelUncheckAll.Location = new System.Drawing.Point(212, 38);
            this.linkLabelUncheckAll.Name = "linkLabelUncheckAll";
            this.linkLabelUncheckAll.Size = new System.Drawing.Size(65, 13);
            this.linkLabelUncheckAll.TabIndex = 18;
            this.linkLabelUncheckAll.TabStop = true;
            this.linkLabelUncheckAll.Text = "Uncheck All";
            this.linkLabelUncheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUncheckAll_LinkClicked);
            // 
            // StringSelectorForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(297, 162);
            this.Controls.Add(this.linkLabelUncheckAll);
            this.Controls.Add(this.linkLabelCheckAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.checkedListBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "StringSelectorForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StringSelectorForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private System.Windows.Forms.LinkLabel linkLabelCheckAll;
        private System.Windows.Forms.LinkLabel linkLabelUncheckAll;
    }
}
