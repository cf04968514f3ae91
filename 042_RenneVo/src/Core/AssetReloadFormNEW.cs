/*
 * Shows a small top-most dialog that either asks whether to reload actions and appspaces or, when
 * started with autoStart, reloads them at once. A reload hides the question and shows the wait
 * label. It then puts the service's sleep manager to sleep if it is not already sleeping, and
 * revives it with the AutoReload type. The form closes when revival completes. If the form closes
 * while the manager still sleeps, FormClosing revives it with ReloadTypes.None.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using RenneVo.DMS;
using RenneVo.Imaging;


namespace RenneVo.Core
{
    public class AssetReloadFormNEW : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read by the Load handler; when true, the reload starts as soon as the form loads and no
        /// question is asked.
        /// </summary>
        public bool AutoStart = false;
        private System.Windows.Forms.LinkLabel linkLabelNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabelYes;
        private System.Windows.Forms.Panel panelQuestion;
        private System.Windows.Forms.Label label3;

        public AssetReloadFormNEW()
        {
            InitializeComponent();
            // The caption starts with the product short name and replaces the designer's
            // placeholder title.
            this.Text = AssetManager.Current.ProductSuiteDevShortName + " Asset Reload?";
        }

        public static void PromptForReload(bool autoStart)
        {
            AssetReloadFormNEW form = new AssetReloadFormNEW();
            form.AutoStart = autoStart;
            form.TopMost = true;
            // Hides the question and both links before the dialog is shown, so an auto-started
            // form never offers Yes or No.
            if (autoStart)
            {
                form.Text = AssetManager.Current.ProductSuiteDevShortName + " is reloading assets...";
                form.panelQuestion.Visible = false;
                form.linkLabelNo.Visible = false;
                form.linkLabelYes.Visible = false;
            }
            Animate.ShowDialogRight(form, 0);
        }

        private void CheckForAutoReload()
        {
            if (AutoStart)
            {
                Reload();
            }
        }

        private void Reload()
        {
            this.Text = AssetManager.Current.ProductSuiteDevShortName + " is reloading assets...";
            panelQuestion.Visible = false;
            linkLabelYes.Visible = false;
            linkLabelNo.Visible = false;
            label2.Visible = true;
            // DoEvents lets the hidden and shown controls repaint before the sleep call runs on
            // this thread.
            Application.DoEvents();
            // When the manager already sleeps, SleepComplete is called directly, so both paths end
            // in the same Revive call.
            if (!CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                CommanderServiceManager.Current.SleepManager.Sleep(SleepComplete);
            }
            else
            {
                SleepComplete(this, EventArgs.Empty);
            }
        }

        private void SleepComplete(object sender, EventArgs e)
        {
            // ReviveComplete closes the form; that Close raises FormClosing, which revives again
            // only if IsSleeping is still true.
            CommanderServiceManager.Current.SleepManager.Revive(new EventHandler(ReviveComplete), SleepingStateManager.ReloadTypes.AutoReload);
        }

        private void ReviveComplete(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabelYes_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Reload();
        }

        private void linkLabelNo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void AssetReloadForm_Load(object sender, System.EventArgs e)
        {
            CheckForAutoReload();
        }

        private void AssetReloadFormNEW_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Covers No and any other close that leaves the manager asleep: it is revived with no
            // reload type, not AutoReload.
            if(CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                CommanderServiceManager.Current.SleepManager.Revive(new EventHandler(ReviveComplete), SleepingStateManager.ReloadTypes.None);
            }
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
        private void InitializeComponent()
        {
            this.linkLabelNo = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabelYes = new System.Windows.Forms.LinkLabel();
            this.panelQuestion = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panelQuestion.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabelNo
            // 
            this.linkLabelNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelNo.AutoSize = true;
            this.linkLabelNo.Location = new System.Drawing.Point(260, 37);
            this.linkLabelNo.Name = "linkLabelNo";
            this.linkLabelNo.Size = new System.Drawing.Size(20, 13);
            this.linkLabelNo.TabIndex = 6;
            this.linkLabelNo.TabStop = true;
            this.linkLabelNo.Text = "No";
            this.linkLabelNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNo_LinkClicked);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(4, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(308, 63);
            this.label2.TabIndex = 4;
            this.label2.Text = "\r\nReloading assets may take a few seconds, please wait....";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label2.Visible = false;
            // 
            // linkLabelYes
            // 
            this.linkLabelYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelYes.AutoSize = true;
            this.linkLabelYes.Location = new System.Drawing.Point(219, 37);
            this.linkLabelYes.Name = "linkLabelYes";
            this.linkLabelYes.Size = new System.Drawing.Size(24, 13);
            this.linkLabelYes.TabIndex = 5;
            this.linkLabelYes.TabStop = true;
            this.linkLabelYes.Text = "Yes";
            this.linkLabelYes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYes_LinkClicked);
            // 
            // panelQuestion
            // 
            this.panelQuestion.Controls.Add(this.label3);
            this.panelQuestion.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelQuestion.Location = new System.Drawing.Point(4, 4);
            this.panelQuestion.Name = "panelQuestion";
            this.panelQuestion.Size = new System.Drawing.Size(308, 73);
            this.panelQuestion.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(308, 30);
            this.label3.TabIndex = 0;
            this.label3.Text = "Do you want to reload actions and appspaces? ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AssetReloadFormNEW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(316, 67);
            this.Controls.Add(this.linkLabelNo);
            this.Controls.Add(this.linkLabelYes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelQuestion);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AssetReloadFormNEW";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Reload XXXX Assets?";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssetReloadFormNEW_FormClosing);
            this.Load += new System.EventHandler(this.AssetReloadForm_Load);
            this.panelQuestion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
