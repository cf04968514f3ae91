/*
 * Edits one RegWin held in _regWin. Setting the RegWin property pushes its values into the editors
 * through RefreshControls. Each editor's change handler then writes back into that same object,
 * raising MadeDirty only when the value really differs. The Find button fills the window-matching
 * fields from a picked window. ID edits are checked for duplicates within the owning appspace and
 * for a valid name before NameChanged fires and the read-only key box is refreshed. Most handlers
 * read RegWin without a null check, so RegWin must be assigned before the user edits anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    public class RwWindowControl : UserControl, IRwEditorControl
    {
        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxMain;
        private ErrorProvider errorProvider1;
        private ToolTip toolTip1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxRegID;
        private Label label2;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
        private Label label5;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        private WindowScanTestControl windowScanControl1;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxTitleBarText;
        private Label label1;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxClassName;
        private Label lblTitleBarText;
        private Label label3;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxProcessName;
        private Janus.Windows.EditControls.UICheckBox chkTitleBarIncludesRegex;
        private Janus.Windows.EditControls.UIButton btnSelectWindow;
        private Label label6;
        private Label label8;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxApplication;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxDisabled;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox4;
        private LinkLabel linkLabelAlertButtonsSupported;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxShowButton;
        private Label label9;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxRegWinKey;
        /// <summary>
        /// A pattern that matches only the empty string. It is stored as the title text, with the
        /// regex flag set, when a picked window has no title.
        /// </summary>
        public const string BLANKTEXTREGEX = @"^$";
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Janus.Windows.EditControls.UICheckBox chkClassNameIncludesRegex;
        private Janus.Windows.EditControls.UICheckBox chkProcessNameIncludesRegex;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The object under edit. It is shared by every handler and by the scan test control.
        /// </summary>
        private RegWin _regWin;
        /// <summary>
        /// Raised only after an ID has passed both the duplicate check and the validity check.
        /// </summary>
        public event EventHandler NameChanged;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
			this.components = new System.ComponentModel.Container();
			this.uiGroupBoxMain = new Janus.Windows.EditControls.UIGroupBox();
			this.uiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.chkClassNameIncludesRegex = new Janus.Windows.EditControls.UICheckBox();
			this.chkProcessNameIncludesRegex = new Janus.Windows.EditControls.UICheckBox();
			this.btnSelectWindow = new Janus.Windows.EditControls.UIButton();
			this.editBoxTitleBarText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editBoxClassName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitleBarText = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.editBoxProcessName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.chkTitleBarIncludesRegex = new Janus.Windows.EditControls.UICheckBox();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.editBoxRegWinKey = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiCheckBoxShowButton = new Janus.Windows.EditControls.UICheckBox();
			this.linkLabelAlertButtonsSupported = new System.Windows.Forms.LinkLabel();
			this.uiCheckBoxDisabled = new Janus.Windows.EditControls.UICheckBox();
			this.editBoxApplication = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label8 = new System.Windows.Forms.Label();
			this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label5 = new System.Windows.Forms.Label();
			this.editBoxRegID = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.windowScanControl1 = new WindowScanTestControl();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxMain)).BeginInit();
			this.uiGroupBoxMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).BeginInit();
			this.uiGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// uiGroupBoxMain
			// 
			this.uiGroupBoxMain.BackColor = System.Drawing.SystemColors.Control;
			this.uiGroupBoxMain.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
			this.uiGroupBoxMain.Controls.Add(this.uiGroupBox4);
			this.uiGroupBoxMain.Controls.Add(this.uiGroupBox2);
			this.uiGroupBoxMain.Controls.Add(this.uiGroupBox1);
			this.uiGroupBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBoxMain.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiGroupBoxMain.FrameStyle = Janus.Windows.EditControls.FrameStyle.NoBorders;
			this.uiGroupBoxMain.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBoxMain.Name = "uiGroupBoxMain";
			this.uiGroupBoxMain.Size = new System.Drawing.Size(480, 348);
			this.uiGroupBoxMain.TabIndex = 8;
			this.uiGroupBoxMain.UseThemes = false;
			this.uiGroupBoxMain.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// uiGroupBox4
			// 
			this.uiGroupBox4.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox4.Controls.Add(this.windowScanControl1);
			this.uiGroupBox4.Location = new System.Drawing.Point(8, 269);
			this.uiGroupBox4.Name = "uiGroupBox4";
			this.uiGroupBox4.Size = new System.Drawing.Size(464, 69);
			this.uiGroupBox4.TabIndex = 0;
			this.uiGroupBox4.Text = "Test RegWin";
			this.uiGroupBox4.UseThemes = false;
			this.uiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.Add(this.chkClassNameIncludesRegex);
			this.uiGroupBox2.Controls.Add(this.chkProcessNameIncludesRegex);
			this.uiGroupBox2.Controls.Add(this.btnSelectWindow);
			this.uiGroupBox2.Controls.Add(this.editBoxTitleBarText);
			this.uiGroupBox2.Controls.Add(this.label1);
			this.uiGroupBox2.Controls.Add(this.editBoxClassName);
			this.uiGroupBox2.Controls.Add(this.label3);
			this.uiGroupBox2.Controls.Add(this.editBoxProcessName);
			this.uiGroupBox2.Controls.Add(this.chkTitleBarIncludesRegex);
			this.uiGroupBox2.Controls.Add(this.lblTitleBarText);
			this.uiGroupBox2.Location = new System.Drawing.Point(8, 156);
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.Size = new System.Drawing.Size(464, 105);
			this.uiGroupBox2.TabIndex = 1;
			this.uiGroupBox2.Text = "Window Selection";
			this.uiGroupBox2.UseThemes = false;
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// chkClassNameIncludesRegex
			// 
			this.chkClassNameIncludesRegex.BackColor = System.Drawing.Color.Transparent;
			this.chkClassNameIncludesRegex.Location = new System.Drawing.Point(360, 37);
			this.chkClassNameIncludesRegex.Name = "chkClassNameIncludesRegex";
			this.chkClassNameIncludesRegex.Size = new System.Drawing.Size(98, 16);
			this.chkClassNameIncludesRegex.TabIndex = 6;
			this.chkClassNameIncludesRegex.Text = "Includes Regex";
			this.toolTip1.SetToolTip(this.chkClassNameIncludesRegex, "If the Class Name includes regex, you must check this box.");
			this.chkClassNameIncludesRegex.UseThemes = false;
			this.chkClassNameIncludesRegex.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkClassNameIncludesRegex.CheckedChanged += new System.EventHandler(this.chkClassNameIncludesRegex_CheckChanged);
			// 
			// chkProcessNameIncludesRegex
			// 
			this.chkProcessNameIncludesRegex.BackColor = System.Drawing.Color.Transparent;
			this.chkProcessNameIncludesRegex.Location = new System.Drawing.Point(360, 13);
			this.chkProcessNameIncludesRegex.Name = "chkProcessNameIncludesRegex";
			this.chkProcessNameIncludesRegex.Size = new System.Drawing.Size(98, 16);
			this.chkProcessNameIncludesRegex.TabIndex = 3;
			this.chkProcessNameIncludesRegex.Text = "Includes Regex";
			this.toolTip1.SetToolTip(this.chkProcessNameIncludesRegex, "If the Process Name includes regex, you must check this box.");
			this.chkProcessNameIncludesRegex.UseThemes = false;
			this.chkProcessNameIncludesRegex.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkProcessNameIncludesRegex.CheckedChanged += new System.EventHandler(this.chkProcessNameIncludesRegex_CheckedChanged);
			// 
			// btnSelectWindow
			// 
			this.btnSelectWindow.HighlightActiveButton = false;
			this.btnSelectWindow.Location = new System.Drawing.Point(15, 24);
			this.btnSelectWindow.Name = "btnSelectWindow";
			this.btnSelectWindow.ShowFocusRectangle = false;
			this.btnSelectWindow.Size = new System.Drawing.Size(59, 23);
			this.btnSelectWindow.TabIndex = 0;
			this.btnSelectWindow.Text = "Find...";
			this.toolTip1.SetToolTip(this.btnSelectWindow, "This button will load a dialog box containing all the current open applications, " +
        "allowing you to choose one and set all the associated fields to the left.");
			this.btnSelectWindow.UseThemes = false;
			this.btnSelectWindow.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.btnSelectWindow.Click += new System.EventHandler(this.btnSelectWindow_Click);
			// 
			// editBoxTitleBarText
			// 
			this.editBoxTitleBarText.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxTitleBarText.Location = new System.Drawing.Point(15, 79);
			this.editBoxTitleBarText.MaxLength = 2000;
			this.editBoxTitleBarText.Multiline = true;
			this.editBoxTitleBarText.Name = "editBoxTitleBarText";
			this.editBoxTitleBarText.Size = new System.Drawing.Size(340, 18);
			this.editBoxTitleBarText.TabIndex = 8;
			this.editBoxTitleBarText.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxTitleBarText, "The text found in the window\'s titlebar.   This may include valid regular express" +
        "ions (see examples).");
			this.editBoxTitleBarText.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxTitleBarText.TextChanged += new System.EventHandler(this.editBoxTitleBarText_TextChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(87, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "Class Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editBoxClassName
			// 
			this.editBoxClassName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxClassName.Location = new System.Drawing.Point(174, 37);
			this.editBoxClassName.MaxLength = 50;
			this.editBoxClassName.Name = "editBoxClassName";
			this.editBoxClassName.Size = new System.Drawing.Size(180, 20);
			this.editBoxClassName.TabIndex = 5;
			this.editBoxClassName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxClassName, "The name of the class as shown in the Windows Task Manager.");
			this.editBoxClassName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxClassName.TextChanged += new System.EventHandler(this.editBoxClassName_TextChanged);
			// 
			// lblTitleBarText
			// 
			this.lblTitleBarText.BackColor = System.Drawing.Color.Transparent;
			this.lblTitleBarText.Location = new System.Drawing.Point(12, 60);
			this.lblTitleBarText.Name = "lblTitleBarText";
			this.lblTitleBarText.Size = new System.Drawing.Size(300, 16);
			this.lblTitleBarText.TabIndex = 7;
			this.lblTitleBarText.Text = "Titlebar Text:";
			this.lblTitleBarText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(88, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "Process Name:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editBoxProcessName
			// 
			this.editBoxProcessName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxProcessName.Location = new System.Drawing.Point(174, 13);
			this.editBoxProcessName.MaxLength = 50;
			this.editBoxProcessName.Name = "editBoxProcessName";
			this.editBoxProcessName.Size = new System.Drawing.Size(180, 20);
			this.editBoxProcessName.TabIndex = 2;
			this.editBoxProcessName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxProcessName, "The name of the process as shown in the Windows Task Manager.");
			this.editBoxProcessName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxProcessName.TextChanged += new System.EventHandler(this.editBoxProcessName_TextChanged);
			// 
			// chkTitleBarIncludesRegex
			// 
			this.chkTitleBarIncludesRegex.BackColor = System.Drawing.Color.Transparent;
			this.chkTitleBarIncludesRegex.Location = new System.Drawing.Point(361, 79);
			this.chkTitleBarIncludesRegex.Name = "chkTitleBarIncludesRegex";
			this.chkTitleBarIncludesRegex.Size = new System.Drawing.Size(102, 16);
			this.chkTitleBarIncludesRegex.TabIndex = 9;
			this.chkTitleBarIncludesRegex.Text = "Includes Regex";
			this.toolTip1.SetToolTip(this.chkTitleBarIncludesRegex, "If the Titlebar Text includes regex, you must check this box.");
			this.chkTitleBarIncludesRegex.UseThemes = false;
			this.chkTitleBarIncludesRegex.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkTitleBarIncludesRegex.CheckedChanged += new System.EventHandler(this.chkTitleBarIncludesRegex_CheckedChanged);
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.label9);
			this.uiGroupBox1.Controls.Add(this.editBoxRegWinKey);
			this.uiGroupBox1.Controls.Add(this.uiCheckBoxShowButton);
			this.uiGroupBox1.Controls.Add(this.linkLabelAlertButtonsSupported);
			this.uiGroupBox1.Controls.Add(this.uiCheckBoxDisabled);
			this.uiGroupBox1.Controls.Add(this.editBoxApplication);
			this.uiGroupBox1.Controls.Add(this.label8);
			this.uiGroupBox1.Controls.Add(this.editBoxDescription);
			this.uiGroupBox1.Controls.Add(this.label5);
			this.uiGroupBox1.Controls.Add(this.editBoxRegID);
			this.uiGroupBox1.Controls.Add(this.label2);
			this.uiGroupBox1.Location = new System.Drawing.Point(8, 0);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(464, 150);
			this.uiGroupBox1.TabIndex = 0;
			this.uiGroupBox1.UseThemes = false;
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(6, 128);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 20);
			this.label9.TabIndex = 11;
			this.label9.Text = "RegWin Key:";
			// 
			// editBoxRegWinKey
			// 
			this.editBoxRegWinKey.BackColor = System.Drawing.SystemColors.ControlLight;
			this.editBoxRegWinKey.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxRegWinKey.Location = new System.Drawing.Point(94, 125);
			this.editBoxRegWinKey.MaxLength = 1000;
			this.editBoxRegWinKey.Name = "editBoxRegWinKey";
			this.editBoxRegWinKey.ReadOnly = true;
			this.editBoxRegWinKey.Size = new System.Drawing.Size(338, 20);
			this.editBoxRegWinKey.TabIndex = 12;
			this.editBoxRegWinKey.TabStop = false;
			this.editBoxRegWinKey.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxRegWinKey, "The text that uniquely defines this window within the system");
			this.editBoxRegWinKey.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			// 
			// uiCheckBoxShowButton
			// 
			this.uiCheckBoxShowButton.Location = new System.Drawing.Point(161, 99);
			this.uiCheckBoxShowButton.Name = "uiCheckBoxShowButton";
			this.uiCheckBoxShowButton.Size = new System.Drawing.Size(83, 15);
			this.uiCheckBoxShowButton.TabIndex = 9;
			this.uiCheckBoxShowButton.Text = "Show Button";
			this.uiCheckBoxShowButton.UseThemes = false;
			this.uiCheckBoxShowButton.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.uiCheckBoxShowButton.CheckedChanged += new System.EventHandler(this.uiCheckBoxShowButton_CheckedChanged);
			// 
			// linkLabelAlertButtonsSupported
			// 
			this.linkLabelAlertButtonsSupported.AutoSize = true;
			this.linkLabelAlertButtonsSupported.Location = new System.Drawing.Point(250, 99);
			this.linkLabelAlertButtonsSupported.Name = "linkLabelAlertButtonsSupported";
			this.linkLabelAlertButtonsSupported.Size = new System.Drawing.Size(107, 13);
			this.linkLabelAlertButtonsSupported.TabIndex = 10;
			this.linkLabelAlertButtonsSupported.TabStop = true;
			this.linkLabelAlertButtonsSupported.Text = "Button Configuration";
			this.linkLabelAlertButtonsSupported.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAlertButtonsSupported_LinkClicked);
			// 
			// uiCheckBoxDisabled
			// 
			this.uiCheckBoxDisabled.Location = new System.Drawing.Point(94, 99);
			this.uiCheckBoxDisabled.Name = "uiCheckBoxDisabled";
			this.uiCheckBoxDisabled.Size = new System.Drawing.Size(57, 17);
			this.uiCheckBoxDisabled.TabIndex = 8;
			this.uiCheckBoxDisabled.Text = "Disabled";
			this.uiCheckBoxDisabled.UseThemes = false;
			this.uiCheckBoxDisabled.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.uiCheckBoxDisabled.CheckedChanged += new System.EventHandler(this.uiCheckBoxDisabled_CheckedChanged);
			// 
			// editBoxApplication
			// 
			this.editBoxApplication.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxApplication.Location = new System.Drawing.Point(303, 12);
			this.editBoxApplication.MaxLength = 50;
			this.editBoxApplication.Name = "editBoxApplication";
			this.editBoxApplication.Size = new System.Drawing.Size(129, 20);
			this.editBoxApplication.TabIndex = 3;
			this.editBoxApplication.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxApplication, "The text that uniquely defines this window within the system");
			this.editBoxApplication.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxApplication.TextChanged += new System.EventHandler(this.editBoxApplication_TextChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(237, 12);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 20);
			this.label8.TabIndex = 2;
			this.label8.Text = "Application:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editBoxDescription
			// 
			this.editBoxDescription.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxDescription.Location = new System.Drawing.Point(94, 36);
			this.editBoxDescription.MaxLength = 2000;
			this.editBoxDescription.Multiline = true;
			this.editBoxDescription.Name = "editBoxDescription";
			this.editBoxDescription.Size = new System.Drawing.Size(338, 57);
			this.editBoxDescription.TabIndex = 5;
			this.editBoxDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxDescription, "The text that uniquely defines this window within the system");
			this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxDescription.TextChanged += new System.EventHandler(this.editBoxDescription_TextChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(6, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 20);
			this.label5.TabIndex = 4;
			this.label5.Text = "Description:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editBoxRegID
			// 
			this.editBoxRegID.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxRegID.Location = new System.Drawing.Point(94, 12);
			this.editBoxRegID.MaxLength = 50;
			this.editBoxRegID.Name = "editBoxRegID";
			this.editBoxRegID.Size = new System.Drawing.Size(137, 20);
			this.editBoxRegID.TabIndex = 1;
			this.editBoxRegID.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.toolTip1.SetToolTip(this.editBoxRegID, "The text that uniquely defines this window within the system");
			this.editBoxRegID.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxRegID.TextChanged += new System.EventHandler(this.editBoxRegID_TextChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(6, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "RegWin ID:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 0;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 1200;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 100;
			// 
			// windowScanControl1
			// 
			this.windowScanControl1.AutoSize = true;
			this.windowScanControl1.BackColor = System.Drawing.Color.Transparent;
			this.windowScanControl1.Location = new System.Drawing.Point(13, 14);
			this.windowScanControl1.Margin = new System.Windows.Forms.Padding(4);
			this.windowScanControl1.Name = "windowScanControl1";
			this.windowScanControl1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.windowScanControl1.RegWin = null;
			this.windowScanControl1.Size = new System.Drawing.Size(445, 51);
			this.windowScanControl1.TabIndex = 0;
			// 
			// RwWindowControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.uiGroupBoxMain);
			this.Name = "RwWindowControl";
			this.Size = new System.Drawing.Size(480, 348);
			this.VisibleChanged += new System.EventHandler(this.RwWindowControl_VisibleChanged);
			this.Enter += new System.EventHandler(this.RwWindowControl_Enter);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxMain)).EndInit();
			this.uiGroupBoxMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).EndInit();
			this.uiGroupBox4.ResumeLayout(false);
			this.uiGroupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Turns on transparent back colours for this control. The editors stay empty until RegWin
        /// is assigned.
        /// </summary>
        public RwWindowControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }



        /// <summary>
        /// Reads the edit box, not the RegWin, so a duplicate ID that was rejected and never stored
        /// is still returned here.
        /// </summary>
        public string RegID
        {
            get { return editBoxRegID.Text; }
        }

        /// <summary>
        /// Opens the window picker. If nothing is picked it keeps the current RegWin. Otherwise it
        /// creates a RegWin if none exists, copies the window's title, process and class into it,
        /// and redisplays.
        /// </summary>
        private void btnSelectWindow_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                Win32Window w;

                w = WindowSelectDialog.GetWindow();


                if (w == null)
                    return;

                if (RegWin == null)
                    RegWin = new RegWin();

                // The window text becomes the description only when the description is empty, so
                // text the user already entered is kept.
                if (RegWin.Description == string.Empty)
                    RegWin.Description = w.Text;



                // A window with no title gets the ^$ pattern with the regex flag. Any other title
                // is stored literally with the flag cleared.
                if (w.TextLength == 0)
                {
                    RegWin.TitleBarIncludesRegex = true;
                    RegWin.TitleBarText = BLANKTEXTREGEX;
                }
                else
                {
                    RegWin.TitleBarText = w.Text;
                    RegWin.TitleBarIncludesRegex = false;
                }

                RegWin.ProcessName = w.ProcessName;
                RegWin.ClassName = w.ClassName;
                // The values were written straight into RegWin. When the edit boxes echo them,
                // their handlers find equal values and raise no MadeDirty for these changes.
                RefreshControls();

            }
            catch
            {
                // User probably hit cancel.
                return;
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }

        }

        /// <summary>
        /// Raised by the field handlers only when the new value differs from what the RegWin
        /// already holds.
        /// </summary>
        public event EventHandler MadeDirty;
        /// <summary>
        /// Compares before writing, so text set by RefreshControls, which already equals the RegWin
        /// value, does not mark the object dirty.
        /// </summary>
        private void editBoxProcessName_TextChanged(object sender, System.EventArgs e)
        {
            if (RegWin.ProcessName != editBoxProcessName.Text)
            {
                RegWin.ProcessName = editBoxProcessName.Text;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        private void editBoxClassName_TextChanged(object sender, System.EventArgs e)
        {
            if (RegWin.ClassName != editBoxClassName.Text)
            {
                RegWin.ClassName = editBoxClassName.Text;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        private void editBoxTitleBarText_TextChanged(object sender, System.EventArgs e)
        {
            // Shows the special label only when the text is exactly ^$ and the regex box is
            // checked. For example, ^$ with the box unchecked keeps "Titlebar Text:".
            lblTitleBarText.Text = editBoxTitleBarText.Text == BLANKTEXTREGEX && chkTitleBarIncludesRegex.Checked ? "Titlebar Text (Zero length text regex):" : "Titlebar Text:";

            if (RegWin.TitleBarText != editBoxTitleBarText.Text)
            {
                RegWin.TitleBarText = editBoxTitleBarText.Text;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        private void editBoxDescription_TextChanged(object sender, System.EventArgs e)
        {
            if (RegWin.Description != editBoxDescription.Text)
            {
                RegWin.Description = editBoxDescription.Text;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        private void chkClassNameIncludesRegex_CheckChanged(object sender, System.EventArgs e)
        {
            if (RegWin.ClassNameIncludesRegex != chkClassNameIncludesRegex.Checked)
            {
                RegWin.ClassNameIncludesRegex = chkClassNameIncludesRegex.Checked;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        private void chkProcessNameIncludesRegex_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RegWin.ProcessNameIncludesRegex != chkProcessNameIncludesRegex.Checked)
            {
                RegWin.ProcessNameIncludesRegex = chkProcessNameIncludesRegex.Checked;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies every RegWin field into its editor. It uses _regWin directly, so it must only run
        /// after a non-null RegWin has been set.
        /// </summary>
        private void RefreshControls()
        {
            // The regex flag is set before the title text, so the label check in
            // editBoxTitleBarText_TextChanged sees the current flag.
            chkTitleBarIncludesRegex.Checked = _regWin.TitleBarIncludesRegex;

            editBoxProcessName.Text = _regWin.ProcessName;

            editBoxTitleBarText.Text = _regWin.TitleBarText;

            editBoxDescription.Text = _regWin.Description;

            editBoxClassName.Text = _regWin.ClassName;

            uiCheckBoxDisabled.Checked = _regWin.Disabled;

            uiCheckBoxShowButton.Checked = _regWin.ShowButton;

            chkClassNameIncludesRegex.Checked = _regWin.ClassNameIncludesRegex;

            chkProcessNameIncludesRegex.Checked = _regWin.ProcessNameIncludesRegex;

            editBoxRegID.Text = _regWin.ID;
            editBoxApplication.Text = _regWin.Application;

            // Hands the same object to the scan test control so it tests the values being edited.
            windowScanControl1.RegWin = _regWin;

        }

        /// <summary>
        /// Searches the RegWins of the target's appspace for another entry with this ID. The
        /// reference check skips the target itself. For example, if two entries both use "Main",
        /// the search returns true for either one.
        /// </summary>
        static bool RegWinExistsAlready(string id, RegWin targetRW)
        {
            foreach (RegWin rw in targetRW.BoundToAppspace.RegWins)
            {
                if (rw.ID == id && targetRW != rw)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// The duplicate check runs first and returns before the ID is stored, so the RegWin keeps
        /// its old ID. A unique but invalid ID is stored and marked with an error. NameChanged and
        /// the key refresh happen only for IDs that are both unique and valid.
        /// </summary>
        private void editBoxRegID_TextChanged(object sender, System.EventArgs e)
        {
            if (RegWinExistsAlready(editBoxRegID.Text, RegWin))
            {
                errorProvider1.SetError(editBoxRegID, "RegWin already exists with this ID");
                return;
            }

            if (_regWin.ID != editBoxRegID.Text)
            {
                _regWin.ID = editBoxRegID.Text;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }

            if (!Validator.IsValidMethodName(editBoxRegID.Text))
            {
                errorProvider1.SetError(editBoxRegID, "Invalid RegWin ID... it can only contain alphas and numerics.");
                return;
            }
            else
                errorProvider1.SetError(editBoxRegID, null);



            if (NameChanged != null) NameChanged(this, EventArgs.Empty);

            RefreshKey();
        }

        /// <summary>
        /// Shows the RegWin's key, or an empty string when no RegWin is set.
        /// </summary>
        void RefreshKey()
        {
            editBoxRegWinKey.Text = RegWin != null ? RegWin.Key : "";
        }

        private void chkTitleBarIncludesRegex_CheckedChanged(object sender, EventArgs e)
        {
            if (RegWin.TitleBarIncludesRegex != chkTitleBarIncludesRegex.Checked)
            {
                RegWin.TitleBarIncludesRegex = chkTitleBarIncludesRegex.Checked;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        private void chkTitleBarIncludesRegex_CheckStateChanged(object sender, EventArgs e)
        {
            if (RegWin.TitleBarIncludesRegex != chkTitleBarIncludesRegex.Checked)
            {
                RegWin.TitleBarIncludesRegex = chkTitleBarIncludesRegex.Checked;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same compare-then-write pattern as the other text fields.
        /// </summary>
        private void editBoxApplication_TextChanged(object sender, EventArgs e)
        {
            if (RegWin.Application != editBoxApplication.Text)
            {
                RegWin.Application = editBoxApplication.Text;
                if (MadeDirty != null)
                    MadeDirty(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid. The scan control receives the value even when
        /// it is null. The editors are refreshed only for a non-null value, so clearing the RegWin
        /// leaves the previous values on screen.
        /// </summary>
        [Browsable(false)]
        public RegWin RegWin
        {
            get { return _regWin; }
            set
            {
                _regWin = value;
                windowScanControl1.RegWin = value;
                if (value != null)
                    RefreshControls();
            }
        }

        /// <summary>
        /// Removes only the error marks. Field text and the RegWin are left as they are.
        /// </summary>
        public void Clear()
        {
            errorProvider1.Clear();
        }

        /// <summary>
        /// Writes directly without comparing and raises no MadeDirty.
        /// </summary>
        private void uiCheckBoxDisabled_CheckedChanged(object sender, EventArgs e)
        {
            _regWin.Disabled = uiCheckBoxDisabled.Checked;
        }

        private void linkLabelAlertButtonsSupported_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form is given the current config and the RegWin. Whatever it returns replaces
            // the config.
            RegWin.MagicButtonConfig = AlertButtonConfigForm.Edit(RegWin.MagicButtonConfig, RegWin);
        }

        /// <summary>
        /// The button configuration link is usable only while ShowButton is on. Like Disabled, this
        /// change raises no MadeDirty.
        /// </summary>
        private void uiCheckBoxShowButton_CheckedChanged(object sender, EventArgs e)
        {
            _regWin.ShowButton = uiCheckBoxShowButton.Checked;
            this.linkLabelAlertButtonsSupported.Enabled = _regWin.ShowButton;

        }
        
        /// <summary>
        /// The key is read again whenever the control is entered or its visibility changes, so the
        /// read-only box follows changes to the RegWin made since the last ID edit.
        /// </summary>
        private void RwWindowControl_Enter(object sender, EventArgs e)
        {
            RefreshKey();
        }

        private void RwWindowControl_VisibleChanged(object sender, EventArgs e)
        {
            RefreshKey();
        }

    }
}
