namespace RenneVo.PackageEditor
{
    partial class WizardPageControlLicense
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPageControlLicense));
            this.panelLicenseInfo = new System.Windows.Forms.Panel();
            this.txtLicensee = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioLicenseeInformation = new System.Windows.Forms.RadioButton();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.btnImport = new RenneVo.PackageEditor.ImportButton();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.radioLicenseFile = new System.Windows.Forms.RadioButton();
            this.panelLicenseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLicenseInfo
            // 
            this.panelLicenseInfo.Controls.Add(this.txtLicensee);
            this.panelLicenseInfo.Controls.Add(this.label1);
            this.panelLicenseInfo.Controls.Add(this.txtActivationCode);
            this.panelLicenseInfo.Controls.Add(this.label2);
            this.panelLicenseInfo.Enabled = false;
            this.panelLicenseInfo.Location = new System.Drawing.Point(28, 77);
            this.panelLicenseInfo.Name = "panelLicenseInfo";
            this.panelLicenseInfo.Size = new System.Drawing.Size(311, 54);
            this.panelLicenseInfo.TabIndex = 6;
            // 
            // txtLicensee
            // 
            this.txtLicensee.Location = new System.Drawing.Point(108, 3);
            this.txtLicensee.Name = "txtLicensee";
            this.txtLicensee.Size = new System.Drawing.Size(194, 20);
            this.txtLicensee.TabIndex = 0;
            this.txtLicensee.TextChanged += new System.EventHandler(this.txtLicensee_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Licensee:";
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Location = new System.Drawing.Point(108, 29);
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(194, 20);
            this.txtActivationCode.TabIndex = 2;
            this.txtActivationCode.TextChanged += new System.EventHandler(this.txtActivationCode_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Activation Code:";
            // 
            // radioLicenseeInformation
            // 
            this.radioLicenseeInformation.AutoSize = true;
            this.radioLicenseeInformation.Location = new System.Drawing.Point(20, 55);
            this.radioLicenseeInformation.Name = "radioLicenseeInformation";
            this.radioLicenseeInformation.Size = new System.Drawing.Size(123, 17);
            this.radioLicenseeInformation.TabIndex = 5;
            this.radioLicenseeInformation.TabStop = true;
            this.radioLicenseeInformation.Text = "Licensee Information";
            this.radioLicenseeInformation.UseVisualStyleBackColor = true;
            this.radioLicenseeInformation.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // radioNone
            // 
            this.radioNone.AutoSize = true;
            this.radioNone.Location = new System.Drawing.Point(20, 20);
            this.radioNone.Name = "radioNone";
            this.radioNone.Size = new System.Drawing.Size(51, 17);
            this.radioNone.TabIndex = 4;
            this.radioNone.TabStop = true;
            this.radioNone.Text = "None";
            this.radioNone.UseVisualStyleBackColor = true;
            this.radioNone.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.Location = new System.Drawing.Point(296, 157);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(38, 24);
            this.btnImport.TabIndex = 9;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(41, 158);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(253, 20);
            this.txtFile.TabIndex = 8;
            this.txtFile.TextChanged += new System.EventHandler(this.txtFile_TextChanged);
            // 
            // radioLicenseFile
            // 
            this.radioLicenseFile.AutoSize = true;
            this.radioLicenseFile.Location = new System.Drawing.Point(20, 137);
            this.radioLicenseFile.Name = "radioLicenseFile";
            this.radioLicenseFile.Size = new System.Drawing.Size(87, 17);
            this.radioLicenseFile.TabIndex = 7;
            this.radioLicenseFile.TabStop = true;
            this.radioLicenseFile.Text = "License File: ";
            this.radioLicenseFile.UseVisualStyleBackColor = true;
            this.radioLicenseFile.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // WizardPageControlLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.radioLicenseFile);
            this.Controls.Add(this.panelLicenseInfo);
            this.Controls.Add(this.radioLicenseeInformation);
            this.Controls.Add(this.radioNone);
            this.Name = "WizardPageControlLicense";
            this.panelLicenseInfo.ResumeLayout(false);
            this.panelLicenseInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtLicensee;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtActivationCode;
        private System.Windows.Forms.RadioButton radioNone;
        private System.Windows.Forms.RadioButton radioLicenseeInformation;
        private System.Windows.Forms.Panel panelLicenseInfo;
        private ImportButton btnImport;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.RadioButton radioLicenseFile;
    }
}
