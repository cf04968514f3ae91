namespace RenneVo.Core {
    
    
    public partial class CustomForm {
        
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelTitlebar;
        private System.Windows.Forms.Label lblTitlebar;
        private System.Windows.Forms.Panel panelYesNo;
        private System.Windows.Forms.LinkLabel linkLabelAbortYes;
        private System.Windows.Forms.LinkLabel linkLabelAbortNo;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Panel panelOuter;
        private System.Windows.Forms.Panel panelControl;
        private System.Windows.Forms.Timer timer1;
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelTitlebar = new System.Windows.Forms.Panel();
            this.lblTitlebar = new System.Windows.Forms.Label();
            this.panelYesNo = new System.Windows.Forms.Panel();
            this.linkLabelAbortYes = new System.Windows.Forms.LinkLabel();
            this.linkLabelAbortNo = new System.Windows.Forms.LinkLabel();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.panelOuter = new System.Windows.Forms.Panel();
            this.panelControl = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelTitlebar.SuspendLayout();
            this.panelYesNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.panelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitlebar
            // 
            this.panelTitlebar.BackColor = System.Drawing.Color.Transparent;
            this.panelTitlebar.Controls.Add(this.lblTitlebar);
            this.panelTitlebar.Controls.Add(this.panelYesNo);
            this.panelTitlebar.Controls.Add(this.picClose);
            this.panelTitlebar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitlebar.ForeColor = System.Drawing.Color.White;
            this.panelTitlebar.Location = new System.Drawing.Point(3, 0);
            this.panelTitlebar.Name = "panelTitlebar";
            this.panelTitlebar.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.panelTitlebar.Size = new System.Drawing.Size(292, 18);
            this.panelTitlebar.TabIndex = 0;
            // 
            // lblTitlebar
            // 
            this.lblTitlebar.AutoEllipsis = true;
            this.lblTitlebar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitlebar.Location = new System.Drawing.Point(3, 0);
            this.lblTitlebar.Name = "lblTitlebar";
            this.lblTitlebar.Size = new System.Drawing.Size(224, 18);
            this.lblTitlebar.TabIndex = 0;
            this.lblTitlebar.Text = "####";
            this.lblTitlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitlebar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitlebar_MouseDown);
            // 
            // panelYesNo
            // 
            this.panelYesNo.Controls.Add(this.linkLabelAbortYes);
            this.panelYesNo.Controls.Add(this.linkLabelAbortNo);
            this.panelYesNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelYesNo.Location = new System.Drawing.Point(227, 0);
            this.panelYesNo.Name = "panelYesNo";
            this.panelYesNo.Size = new System.Drawing.Size(47, 18);
            this.panelYesNo.TabIndex = 3;
            this.panelYesNo.Visible = false;
            // 
            // linkLabelAbortYes
            // 
            this.linkLabelAbortYes.AutoSize = true;
            this.linkLabelAbortYes.LinkColor = System.Drawing.Color.White;
            this.linkLabelAbortYes.Location = new System.Drawing.Point(3, 2);
            this.linkLabelAbortYes.Name = "linkLabelAbortYes";
            this.linkLabelAbortYes.Size = new System.Drawing.Size(24, 13);
            this.linkLabelAbortYes.TabIndex = 1;
            this.linkLabelAbortYes.TabStop = true;
            this.linkLabelAbortYes.Text = "Yes";
            this.linkLabelAbortYes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.linkLabelAbortYes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortYes_LinkClicked);
            // 
            // linkLabelAbortNo
            // 
            this.linkLabelAbortNo.AutoSize = true;
            this.linkLabelAbortNo.LinkColor = System.Drawing.Color.White;
            this.linkLabelAbortNo.Location = new System.Drawing.Point(27, 2);
            this.linkLabelAbortNo.Name = "linkLabelAbortNo";
            this.linkLabelAbortNo.Size = new System.Drawing.Size(20, 13);
            this.linkLabelAbortNo.TabIndex = 2;
            this.linkLabelAbortNo.TabStop = true;
            this.linkLabelAbortNo.Text = "No";
            this.linkLabelAbortNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelAbortNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortNo_LinkClicked);
            // 
            // picClose
            // 
            this.picClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.picClose.Image = global::RenneVo.Core.Properties.Resources.CloseButtonNormal;
            this.picClose.Location = new System.Drawing.Point(274, 0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(18, 18);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseDown);
            this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            // 
            // panelOuter
            // 
            this.panelOuter.BackColor = System.Drawing.Color.MidnightBlue;
            this.panelOuter.Controls.Add(this.panelControl);
            this.panelOuter.Controls.Add(this.panelTitlebar);
            this.panelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOuter.Location = new System.Drawing.Point(1, 1);
            this.panelOuter.Name = "panelOuter";
            this.panelOuter.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelOuter.Size = new System.Drawing.Size(298, 198);
            this.panelOuter.TabIndex = 2;
            // 
            // panelControl
            // 
            this.panelControl.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(3, 18);
            this.panelControl.Name = "panelControl";
            this.panelControl.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl.Size = new System.Drawing.Size(292, 177);
            this.panelControl.TabIndex = 0;
            this.panelControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelControl_MouseClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CustomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = false;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.panelOuter);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(180, 160);
            this.Name = "CustomForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "#####";
            this.Load += new System.EventHandler(this.CustomForm_Load);
            this.panelTitlebar.ResumeLayout(false);
            this.panelYesNo.ResumeLayout(false);
            this.panelYesNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.panelOuter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
