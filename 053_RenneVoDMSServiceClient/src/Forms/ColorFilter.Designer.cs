namespace RenneVo.DMS.ServiceClient.Forms
{
    partial class ColorFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// <see cref="Dispose(bool)"/> 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            this.panel1 = new System.Windows.Forms.Panel();
            this._pictureBox = new RenneVo.DMS.ServiceClient.Forms.SCARPictureBox();
            this._btnDone = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelColorFilter = new System.Windows.Forms.Panel();
            this.colorSelector1 = new RenneVo.DMS.ServiceClient.Forms.ColorSelector();
            this.panel5 = new System.Windows.Forms.Panel();
            this.linkLabelClearAll = new System.Windows.Forms.LinkLabel();
            this.backPrevControl1 = new RenneVo.DMS.ServiceClient.Forms.BackPrevControl();
            this.linkLabelDropAll = new System.Windows.Forms.LinkLabel();
            this.lblColorReduce = new System.Windows.Forms.Label();
            this.trackBarColorReduce = new System.Windows.Forms.TrackBar();
            this.label14 = new System.Windows.Forms.Label();
            this.chkColorFilter = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this._numZoom = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelColorFilter.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarColorReduce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numZoom)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this._pictureBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(373, 135);
            this.panel1.TabIndex = 11;
            // 
            // _pictureBox
            // 
            this._pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Rect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this._pictureBox.Size = new System.Drawing.Size(355, 129);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pictureBox.TabIndex = 2;
            this._pictureBox.TabStop = false;
            this._pictureBox.Zoom = 1F;
            // 
            // _btnDone
            // 
            this._btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnDone.Location = new System.Drawing.Point(239, 5);
            this._btnDone.Name = "_btnDone";
            this._btnDone.Size = new System.Drawing.Size(60, 22);
            this._btnDone.TabIndex = 12;
            this._btnDone.Text = "&OK";
            this._btnDone.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(306, 6);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(60, 21);
            this._btnCancel.TabIndex = 13;
            this._btnCancel.Text = "&Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelColorFilter);
            this.panel2.Controls.Add(this.chkColorFilter);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this._numZoom);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(373, 231);
            this.panel2.TabIndex = 14;
            // 
            // panelColorFilter
            // 
            this.panelColorFilter.Controls.Add(this.colorSelector1);
            this.panelColorFilter.Controls.Add(this.panel5);
            this.panelColorFilter.Controls.Add(this.lblColorReduce);
            this.panelColorFilter.Controls.Add(this.trackBarColorReduce);
            this.panelColorFilter.Controls.Add(this.label14);
            this.panelColorFilter.Location = new System.Drawing.Point(3, 50);
            this.panelColorFilter.Name = "panelColorFilter";
            this.panelColorFilter.Size = new System.Drawing.Size(367, 150);
            this.panelColorFilter.TabIndex = 41;
            // 
            // colorSelector1
            // 
            this.colorSelector1.AvailableColors = new System.Drawing.Color[0];
            this.colorSelector1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.colorSelector1.CurrentPage = 0;
            this.colorSelector1.Location = new System.Drawing.Point(4, 58);
            this.colorSelector1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.colorSelector1.Name = "colorSelector1";
            this.colorSelector1.SelectedColors = new System.Drawing.Color[0];
            this.colorSelector1.Size = new System.Drawing.Size(362, 88);
            this.colorSelector1.TabIndex = 32;
            this.colorSelector1.SelectionChanged += new System.EventHandler(this.ColorSelector_SelectionChanged);
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.linkLabelClearAll);
            this.panel5.Controls.Add(this.backPrevControl1);
            this.panel5.Controls.Add(this.linkLabelDropAll);
            this.panel5.Location = new System.Drawing.Point(236, 37);
            this.panel5.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(125, 18);
            this.panel5.TabIndex = 33;
            // 
            // linkLabelClearAll
            // 
            this.linkLabelClearAll.AutoSize = true;
            this.linkLabelClearAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelClearAll.Location = new System.Drawing.Point(44, 0);
            this.linkLabelClearAll.Name = "linkLabelClearAll";
            this.linkLabelClearAll.Size = new System.Drawing.Size(45, 13);
            this.linkLabelClearAll.TabIndex = 26;
            this.linkLabelClearAll.TabStop = true;
            this.linkLabelClearAll.Text = "Clear All";
            this.linkLabelClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelClearAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUndropAll_LinkClicked);
            // 
            // backPrevControl1
            // 
            this.backPrevControl1.BackEnabled = true;
            this.backPrevControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.backPrevControl1.Location = new System.Drawing.Point(89, 0);
            this.backPrevControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.backPrevControl1.Name = "backPrevControl1";
            this.backPrevControl1.NextEnabled = true;
            this.backPrevControl1.Size = new System.Drawing.Size(36, 18);
            this.backPrevControl1.TabIndex = 25;
            this.backPrevControl1.BackRequested += new System.EventHandler(this.backPrevControl1_BackRequested);
            this.backPrevControl1.NextRequested += new System.EventHandler(this.backPrevControl1_NextRequested);
            // 
            // linkLabelDropAll
            // 
            this.linkLabelDropAll.AutoSize = true;
            this.linkLabelDropAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabelDropAll.Location = new System.Drawing.Point(0, 0);
            this.linkLabelDropAll.Name = "linkLabelDropAll";
            this.linkLabelDropAll.Size = new System.Drawing.Size(44, 13);
            this.linkLabelDropAll.TabIndex = 27;
            this.linkLabelDropAll.TabStop = true;
            this.linkLabelDropAll.Text = "Drop All";
            this.linkLabelDropAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelDropAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDropAll_LinkClicked);
            // 
            // lblColorReduce
            // 
            this.lblColorReduce.AutoSize = true;
            this.lblColorReduce.Location = new System.Drawing.Point(327
                , 9);
            this.lblColorReduce.Name = "lblColorReduce";
            this.lblColorReduce.Size = new System.Drawing.Size(25, 13);
            this.lblColorReduce.TabIndex = 36;
            this.lblColorReduce.Text = "256";
            // 
            // trackBarColorReduce
            // 
            this.trackBarColorReduce.AutoSize = false;
            this.trackBarColorReduce.Location = new System.Drawing.Point(70, 9);
            this.trackBarColorReduce.Maximum = 256;
            this.trackBarColorReduce.Minimum = 2;
            this.trackBarColorReduce.Name = "trackBarColorReduce";
            this.trackBarColorReduce.Size = new System.Drawing.Size(243, 19);
            this.trackBarColorReduce.TabIndex = 34;
            this.trackBarColorReduce.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarColorReduce.Value = 256;
            this.trackBarColorReduce.ValueChanged += new System.EventHandler(this.trackBarColorReduce_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(-2, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 13);
            this.label14.TabIndex = 35;
            this.label14.Text = "Palette Size:";
            // 
            // chkColorFilter
            // 
            this.chkColorFilter.AutoSize = true;
            this.chkColorFilter.Location = new System.Drawing.Point(4, 25);
            this.chkColorFilter.Name = "chkColorFilter";
            this.chkColorFilter.Size = new System.Drawing.Size(75, 17);
            this.chkColorFilter.TabIndex = 40;
            this.chkColorFilter.Text = "Filter Color";
            this.chkColorFilter.UseVisualStyleBackColor = true;
            this.chkColorFilter.CheckedChanged += new System.EventHandler(this.chkColorFilter_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(270, 208);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Zoom";
            // 
            // _numZoom
            // 
            this._numZoom.DecimalPlaces = 2;
            this._numZoom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numZoom.Location = new System.Drawing.Point(310, 206);
            this._numZoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numZoom.Name = "_numZoom";
            this._numZoom.Size = new System.Drawing.Size(56, 20);
            this._numZoom.TabIndex = 38;
            this._numZoom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numZoom.ValueChanged += new System.EventHandler(this._numZoom_ValueChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(1, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(276, 17);
            this.label3.TabIndex = 37;
            this.label3.Text = "Click specific colors to drop from image";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 231);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(373, 135);
            this.panel3.TabIndex = 15;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this._btnCancel);
            this.panel4.Controls.Add(this._btnDone);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 366);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(373, 34);
            this.panel4.TabIndex = 16;
            // 
            // ColorFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 400);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorFilter";
            this.Text = "Color Removal";
            this.Load += new System.EventHandler(this.ColorFilter_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelColorFilter.ResumeLayout(false);
            this.panelColorFilter.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarColorReduce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numZoom)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.Panel panel1;
        private SCARPictureBox _pictureBox;
        private System.Windows.Forms.Button _btnDone;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblColorReduce;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TrackBar trackBarColorReduce;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel linkLabelClearAll;
        private BackPrevControl backPrevControl1;
        private System.Windows.Forms.LinkLabel linkLabelDropAll;
        private ColorSelector colorSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _numZoom;
        private System.Windows.Forms.CheckBox chkColorFilter;
        private System.Windows.Forms.Panel panelColorFilter;
    }
}
