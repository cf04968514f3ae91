namespace RenneVo.Core.AppspaceWizard
{
    partial class AppspaceWizardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Janus.Windows.UI.Tab.UITab uiTab1;
        private Janus.Windows.UI.Tab.UITabPage uiTabPageControl;
        private System.Windows.Forms.Panel panelControl;
        private WizardHeader wizardHeader4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private Janus.Windows.UI.Tab.UITabPage uiTabPageXModel;
        private System.Windows.Forms.Panel panel788;
        private RenneVo.Core.AppspaceWizard.WizardHeader wizardHeader1;
        private System.Windows.Forms.Panel panelXModelControl;
        private ButtonsControl navButtons;
        private System.Windows.Forms.Panel panelControlInner;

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
            this.components = new System.ComponentModel.Container();
            this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
            this.panel788 = new System.Windows.Forms.Panel();
            this.panelXModelControl = new System.Windows.Forms.Panel();
            this.panelControl = new System.Windows.Forms.Panel();
            this.panelControlInner = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.navButtons = new ButtonsControl();
            this.uiTabPageXModel = new Janus.Windows.UI.Tab.UITabPage();
            this.uiTabPageControl = new Janus.Windows.UI.Tab.UITabPage();
            this.wizardHeader1 = new WizardHeader();
            this.wizardHeader4 = new WizardHeader();
            ((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
            this.uiTab1.SuspendLayout();
            this.panel788.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.uiTabPageXModel.SuspendLayout();
            this.uiTabPageControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiTab1
            // 
            this.uiTab1.FlatBorderColor = System.Drawing.SystemColors.Control;
            this.uiTab1.Location = new System.Drawing.Point(0, 0);
            this.uiTab1.Name = "uiTab1";
            this.uiTab1.PageBorder = Janus.Windows.UI.Tab.PageBorder.ThemedDocument;
            this.uiTab1.Size = new System.Drawing.Size(447, 255);
            this.uiTab1.TabIndex = 0;
            this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPageXModel,
            this.uiTabPageControl});
            this.uiTab1.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Bottom;
            this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.VS2005;
            // 
            // panel788
            // 
            this.panel788.Controls.Add(this.panelXModelControl);
            this.panel788.Controls.Add(this.wizardHeader1);
            this.panel788.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel788.Location = new System.Drawing.Point(0, 0);
            this.panel788.Name = "panel788";
            this.panel788.Size = new System.Drawing.Size(447, 235);
            this.panel788.TabIndex = 2;
            // 
            // panelXModelControl
            // 
            this.panelXModelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelXModelControl.Location = new System.Drawing.Point(0, 56);
            this.panelXModelControl.Name = "panelXModelControl";
            this.panelXModelControl.Size = new System.Drawing.Size(447, 179);
            this.panelXModelControl.TabIndex = 7;
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.panelControlInner);
            this.panelControl.Controls.Add(this.wizardHeader4);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(447, 240);
            this.panelControl.TabIndex = 1;
            // 
            // panelControlInner
            // 
            this.panelControlInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlInner.Location = new System.Drawing.Point(0, 56);
            this.panelControlInner.Name = "panelControlInner";
            this.panelControlInner.Size = new System.Drawing.Size(447, 184);
            this.panelControlInner.TabIndex = 6;
            // 
            // navButtons
            // 
            this.navButtons.AutoSize = true;
            this.navButtons.BackEnabled = false;
            this.navButtons.BackVisible = true;
            this.navButtons.CancelEnabled = true;
            this.navButtons.Location = new System.Drawing.Point(3, 259);
            this.navButtons.Name = "navButtons";
            this.navButtons.NextEnabled = false;
            this.navButtons.NextText = "Next >";
            this.navButtons.Size = new System.Drawing.Size(419, 30);
            this.navButtons.TabIndex = 12;
            this.navButtons.BackSelected += new System.EventHandler(this.navButtons_BackSelected);
            this.navButtons.NextSelected += new System.EventHandler(this.navButtons_NextSelected);
            this.navButtons.CancelSelected += new System.EventHandler(this.navButtons_CancelSelected);
            // 
            // uiTabPageXModel
            // 
            this.uiTabPageXModel.Controls.Add(this.panel788);
            this.uiTabPageXModel.Location = new System.Drawing.Point(0, 0);
            this.uiTabPageXModel.Name = "uiTabPageXModel";
            this.uiTabPageXModel.Size = new System.Drawing.Size(447, 235);
            this.uiTabPageXModel.TabStop = true;
            this.uiTabPageXModel.Text = "XModel";
            // 
            // uiTabPageControl
            // 
            this.uiTabPageControl.Controls.Add(this.panelControl);
            this.uiTabPageControl.Location = new System.Drawing.Point(0, 0);
            this.uiTabPageControl.Name = "uiTabPageControl";
            this.uiTabPageControl.Size = new System.Drawing.Size(447, 240);
            this.uiTabPageControl.TabStop = true;
            this.uiTabPageControl.Text = "Control";
            // 
            // wizardHeader1
            // 
            this.wizardHeader1.AutoSize = true;
            this.wizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardHeader1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.wizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.wizardHeader1.Margin = new System.Windows.Forms.Padding(0);
            this.wizardHeader1.Name = "wizardHeader1";
            this.wizardHeader1.Size = new System.Drawing.Size(447, 56);
            this.wizardHeader1.Step = 1;
            this.wizardHeader1.Subtitle = "The list below contains all the operations supported by the selected action.  Ple" +
    "ase choose one of the operations and click Next.";
            this.wizardHeader1.TabIndex = 6;
            this.wizardHeader1.Title = "Select Operation";
            // 
            // wizardHeader4
            // 
            this.wizardHeader4.AutoSize = true;
            this.wizardHeader4.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardHeader4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.wizardHeader4.Location = new System.Drawing.Point(0, 0);
            this.wizardHeader4.Margin = new System.Windows.Forms.Padding(0);
            this.wizardHeader4.Name = "wizardHeader4";
            this.wizardHeader4.Size = new System.Drawing.Size(447, 56);
            this.wizardHeader4.Step = 2;
            this.wizardHeader4.Subtitle = "Drag the crosshairs below and drop on the target window. If titlebar text can var" +
    "y, replace variables with wildcards.";
            this.wizardHeader4.TabIndex = 5;
            this.wizardHeader4.Title = "Select Target Window";
            // 
            // AppspaceWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(447, 290);
            this.Controls.Add(this.navButtons);
            this.Controls.Add(this.uiTab1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AppspaceWizardForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Appspace Wizard";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
            this.uiTab1.ResumeLayout(false);
            this.panel788.ResumeLayout(false);
            this.panel788.PerformLayout();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            this.uiTabPageXModel.ResumeLayout(false);
            this.uiTabPageControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
