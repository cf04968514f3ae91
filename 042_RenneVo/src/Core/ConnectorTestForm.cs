/*
 * A test dialog that runs a snippet or a ClickIt against a registered window and shows what
 * happened. TestSnippet or TestClickIt builds the form, sets which buttons are shown and enabled,
 * and subscribes to the connector runtime's static LogEntryAdded event. It then shows the form
 * through Animate and unsubscribes only after that call returns. Each button handler empties _log,
 * runs Extract, Paste, Connect or PerformClick, and reports the result in the status bar. It then
 * copies the log gathered in _log into the hidden Log tab.
 */
using System;
using System.Windows.Forms;
using RenneVo.DMS;
using Drawing=System.Drawing;

namespace RenneVo.Core
{
	public class ConnectorTestForm : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ImageList imageList1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxValue;
		private System.Windows.Forms.Label lblIsArray;
		private Janus.Windows.EditControls.UIButton btnPaste;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnExtract;
		private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.Label lblConnector;
		private System.Windows.Forms.Label lblSnippet;
		private System.Windows.Forms.LinkLabel linkLabelHilight;
		private Janus.Windows.UI.Tab.UITab uiTab1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxLog;
		private System.Windows.Forms.Panel panel1;
		private Janus.Windows.EditControls.UIButton btnShow;
		private Janus.Windows.EditControls.UIButton btnClick;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private Janus.Windows.EditControls.UIButton btnConnect;
		private System.ComponentModel.IContainer components;

		public RegWin RegWin;
		public Snippet   Snippet;
		public ClickIt   ClickIt;

		/// <summary>
		/// Holds the log lines received between a handler's reset to "" and its ShowLog call, so
		/// the Log tab shows only the most recent action.
		/// </summary>
		private string _log="";


		public ConnectorTestForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each char becomes its code in lowercase hex with at least two digits and a trailing
		/// space, and a CRLF follows every tenth char. For example, "AB" gives "41 42 ", and a char
		/// above 0xFF such as 0x20AC gives "20ac ".
		/// </summary>
		public static string StringToHexVisualization(string input)
		{
			string output = "";
			int i = 0;
			foreach (char c in input.ToCharArray()) 
			{
				output += String.Format("{0:x2} ", (int)c);
				if (++i % 10 == 0) 
				{
					output += "\r\n";
				}
			}
			return output;
		}

		#region Windows Form Designer generated code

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClick = new Janus.Windows.EditControls.UIButton();
			this.btnShow = new Janus.Windows.EditControls.UIButton();
			this.btnExtract = new Janus.Windows.EditControls.UIButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnPaste = new Janus.Windows.EditControls.UIButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.editBoxValue = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblCount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.linkLabelHilight = new System.Windows.Forms.LinkLabel();
			this.lblConnector = new System.Windows.Forms.Label();
			this.lblSnippet = new System.Windows.Forms.Label();
			this.lblIsArray = new System.Windows.Forms.Label();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.editBoxLog = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnConnect = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
			this.uiTab1.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.ControlLight;
			this.uiGroupBox1.Controls.Add(this.panel1);
			this.uiGroupBox1.Controls.Add(this.uiTab1);
			this.uiGroupBox1.Controls.Add(this.uiStatusBar1);
			this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.LeftRightBottom;
			this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(356, 226);
			this.uiGroupBox1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnConnect);
			this.panel1.Controls.Add(this.btnClick);
			this.panel1.Controls.Add(this.btnShow);
			this.panel1.Controls.Add(this.btnExtract);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.btnPaste);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 171);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.panel1.Size = new System.Drawing.Size(356, 26);
			this.panel1.TabIndex = 19;
			// 
			// btnClick
			// 
			this.btnClick.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClick.HighlightActiveButton = false;
			this.btnClick.Location = new System.Drawing.Point(154, 0);
			this.btnClick.Name = "btnClick";
			this.btnClick.ShowFocusRectangle = false;
			this.btnClick.Size = new System.Drawing.Size(48, 26);
			this.btnClick.TabIndex = 16;
			this.btnClick.Text = "Click";
			this.btnClick.UseThemes = false;
			this.btnClick.Visible = false;
			this.btnClick.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnClick.Click += new System.EventHandler(this.btnClick_Click);
			// 
			// btnShow
			// 
			this.btnShow.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnShow.HighlightActiveButton = false;
			this.btnShow.Location = new System.Drawing.Point(2, 0);
			this.btnShow.Name = "btnShow";
			this.btnShow.ShowFocusRectangle = false;
			this.btnShow.Size = new System.Drawing.Size(69, 26);
			this.btnShow.TabIndex = 15;
			this.btnShow.Text = "Show Log";
			this.btnShow.UseThemes = false;
			this.btnShow.Visible = false;
			this.btnShow.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// btnExtract
			// 
			this.btnExtract.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnExtract.HighlightActiveButton = false;
			this.btnExtract.Location = new System.Drawing.Point(202, 0);
			this.btnExtract.Name = "btnExtract";
			this.btnExtract.ShowFocusRectangle = false;
			this.btnExtract.Size = new System.Drawing.Size(48, 26);
			this.btnExtract.TabIndex = 14;
			this.btnExtract.Text = "Extract";
			this.btnExtract.UseThemes = false;
			this.btnExtract.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(250, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(4, 26);
			this.panel2.TabIndex = 17;
			// 
			// btnPaste
			// 
			this.btnPaste.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPaste.HighlightActiveButton = false;
			this.btnPaste.Location = new System.Drawing.Point(254, 0);
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.ShowFocusRectangle = false;
			this.btnPaste.Size = new System.Drawing.Size(48, 26);
			this.btnPaste.TabIndex = 11;
			this.btnPaste.Text = "Paste";
			this.btnPaste.UseThemes = false;
			this.btnPaste.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(302, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(4, 26);
			this.panel3.TabIndex = 18;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(306, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(48, 26);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Close";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// uiTab1
			// 
			this.uiTab1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiTab1.Location = new System.Drawing.Point(0, 0);
			this.uiTab1.Name = "uiTab1";
			this.uiTab1.PageBorder = Janus.Windows.UI.Tab.PageBorder.Top;
			this.uiTab1.ShowTabs = false;
			this.uiTab1.Size = new System.Drawing.Size(356, 171);
			this.uiTab1.TabIndex = 18;
			this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage1,
            this.uiTabPage2});
			this.uiTab1.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Top;
			this.uiTab1.UseThemes = false;
			this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this.editBoxValue);
			this.uiTabPage1.Controls.Add(this.lblCount);
			this.uiTabPage1.Controls.Add(this.label4);
			this.uiTabPage1.Controls.Add(this.uiGroupBox2);
			this.uiTabPage1.Controls.Add(this.lblIsArray);
			this.uiTabPage1.Location = new System.Drawing.Point(0, 0);
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Size = new System.Drawing.Size(356, 171);
			this.uiTabPage1.TabStop = true;
			this.uiTabPage1.Text = "Run";
			// 
			// editBoxValue
			// 
			this.editBoxValue.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Border;
			this.editBoxValue.ForeColor = System.Drawing.Color.Blue;
			this.editBoxValue.Location = new System.Drawing.Point(6, 74);
			this.editBoxValue.Multiline = true;
			this.editBoxValue.Name = "editBoxValue";
			this.editBoxValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.editBoxValue.Size = new System.Drawing.Size(344, 78);
			this.editBoxValue.TabIndex = 8;
			this.editBoxValue.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.editBoxValue.VisualStyle = Janus.Windows.GridEX.VisualStyle.Normal;
			this.editBoxValue.TextChanged += new System.EventHandler(this.editBoxValue_TextChanged);
			// 
			// lblCount
			// 
			this.lblCount.AutoEllipsis = true;
			this.lblCount.AutoSize = true;
			this.lblCount.BackColor = System.Drawing.Color.Transparent;
			this.lblCount.ForeColor = System.Drawing.Color.Blue;
			this.lblCount.Location = new System.Drawing.Point(9, 155);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(42, 13);
			this.lblCount.TabIndex = 17;
			this.lblCount.Text = "0 chars";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(9, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Value:";
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.Add(this.linkLabelHilight);
			this.uiGroupBox2.Controls.Add(this.lblConnector);
			this.uiGroupBox2.Controls.Add(this.lblSnippet);
			this.uiGroupBox2.Location = new System.Drawing.Point(6, -1);
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.Size = new System.Drawing.Size(344, 50);
			this.uiGroupBox2.TabIndex = 10;
			this.uiGroupBox2.UseThemes = false;
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// linkLabelHilight
			// 
			this.linkLabelHilight.AutoSize = true;
			this.linkLabelHilight.Location = new System.Drawing.Point(307, 12);
			this.linkLabelHilight.Name = "linkLabelHilight";
			this.linkLabelHilight.Size = new System.Drawing.Size(36, 13);
			this.linkLabelHilight.TabIndex = 18;
			this.linkLabelHilight.TabStop = true;
			this.linkLabelHilight.Text = "Hilight";
			this.linkLabelHilight.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHilight_LinkClicked);
			// 
			// lblConnector
			// 
			this.lblConnector.BackColor = System.Drawing.Color.Transparent;
			this.lblConnector.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblConnector.Location = new System.Drawing.Point(4, 27);
			this.lblConnector.Name = "lblConnector";
			this.lblConnector.Size = new System.Drawing.Size(340, 18);
			this.lblConnector.TabIndex = 3;
			this.lblConnector.Text = "Connector: MyCRM.Textbox";
			this.lblConnector.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSnippet
			// 
			this.lblSnippet.AutoEllipsis = true;
			this.lblSnippet.BackColor = System.Drawing.Color.Transparent;
			this.lblSnippet.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblSnippet.Location = new System.Drawing.Point(7, 10);
			this.lblSnippet.Name = "lblSnippet";
			this.lblSnippet.Size = new System.Drawing.Size(303, 18);
			this.lblSnippet.TabIndex = 2;
			this.lblSnippet.Text = "Snippet: MyCRM.PeopleTab.LastName";
			this.lblSnippet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIsArray
			// 
			this.lblIsArray.BackColor = System.Drawing.Color.Transparent;
			this.lblIsArray.ForeColor = System.Drawing.Color.Blue;
			this.lblIsArray.Location = new System.Drawing.Point(51, 55);
			this.lblIsArray.Name = "lblIsArray";
			this.lblIsArray.Size = new System.Drawing.Size(120, 16);
			this.lblIsArray.TabIndex = 9;
			this.lblIsArray.Text = "*Enter 1 value per line";
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this.editBoxLog);
			this.uiTabPage2.Location = new System.Drawing.Point(0, 0);
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.Padding = new System.Windows.Forms.Padding(6);
			this.uiTabPage2.Size = new System.Drawing.Size(356, 171);
			this.uiTabPage2.TabStop = true;
			this.uiTabPage2.Text = "Log";
			// 
			// editBoxLog
			// 
			this.editBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editBoxLog.Location = new System.Drawing.Point(6, 6);
			this.editBoxLog.Multiline = true;
			this.editBoxLog.Name = "editBoxLog";
			this.editBoxLog.ReadOnly = true;
			this.editBoxLog.Size = new System.Drawing.Size(344, 159);
			this.editBoxLog.TabIndex = 0;
			this.editBoxLog.VisualStyle = Janus.Windows.GridEX.VisualStyle.Standard;
			this.editBoxLog.WordWrap = false;
			// 
			// uiStatusBar1
			// 
			this.uiStatusBar1.Location = new System.Drawing.Point(0, 203);
			this.uiStatusBar1.Name = "uiStatusBar1";
			uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.DrawBorder = false;
			uiStatusBarPanel1.Key = "Message";
			uiStatusBarPanel1.ProgressBarValue = 0;
			uiStatusBarPanel1.Text = "Ready";
			uiStatusBarPanel1.Width = 350;
			this.uiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
			this.uiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			this.uiStatusBar1.Size = new System.Drawing.Size(356, 23);
			this.uiStatusBar1.TabIndex = 15;
			this.uiStatusBar1.UseThemes = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Yellow;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 1000;
			// 
			// btnConnect
			// 
			this.btnConnect.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnConnect.HighlightActiveButton = false;
			this.btnConnect.Location = new System.Drawing.Point(106, 0);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.ShowFocusRectangle = false;
			this.btnConnect.Size = new System.Drawing.Size(48, 26);
			this.btnConnect.TabIndex = 19;
			this.btnConnect.Text = "Connect";
			this.btnConnect.UseThemes = false;
			this.btnConnect.Visible = false;
			this.btnConnect.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// ConnectorTestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(356, 226);
			this.Controls.Add(this.uiGroupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ConnectorTestForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Connector Test";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
			this.uiTab1.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.uiTabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			this.uiTabPage2.ResumeLayout(false);
			this.uiTabPage2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the snippet test on the left side with an offset of 20.
		/// </summary>
		public static void Test(Snippet snippet, RegWin regWin)
		{
			TestSnippet(snippet, regWin, false, 20);
		}

		public static void TestSnippet(Snippet snippet, RegWin regWin, bool onRight, int offset)
		{
			ConnectorTestForm testForm = new ConnectorTestForm();
			// The event is static, so the form must subscribe before it is shown to catch entries
			// logged during button clicks, and must unsubscribe afterwards so the closed form
			// stops collecting them.
			RenneVo.Scripting.Connectors.ConnectorRuntime.LogEntryAdded += testForm.LogEntryAdded;

			testForm.Text = "Connector Test";
			testForm.RegWin = regWin;
			testForm.Snippet = snippet;
			testForm.TopMost = true;
			// The designer leaves Connect invisible, so it appears only when the snippet allows
			// connecting; Extract and Paste stay visible but may be disabled.
			testForm.btnExtract.Enabled = snippet.IsExtractAllowed;
			testForm.btnPaste.Enabled = snippet.IsPasteAllowed;
			testForm.btnConnect.Enabled = snippet.IsConnectAllowed;
			testForm.btnConnect.Visible = snippet.IsConnectAllowed;
			testForm.lblSnippet.Text = "Snippet: " + snippet.DisplayName;
			testForm.lblConnector.Text = "Connector: " + snippet.ConnectorID;
			testForm.RegWin.BringToFront();

			// The form must not already be visible when a dialog-style show is attempted, so
			// Visible is cleared first.
			testForm.Visible = false;
			if (onRight)
			{
				Animate.ShowDialogRight(testForm, offset);
			}
			else
			{
				Animate.ShowDialogLeft(testForm, offset);
			}
			// This runs only once the dialog call has returned, after the form has closed.
			RenneVo.Scripting.Connectors.ConnectorRuntime.LogEntryAdded -= testForm.LogEntryAdded;
			Application.DoEvents();
		}

		/// <summary>
		/// Same flow as TestSnippet, but Snippet stays null, so the Hilight link takes the ClickIt
		/// branch. The snippet buttons and panel2 are hidden, and only Click is shown. The value
		/// box is disabled because it only displays the point that was clicked.
		/// </summary>
		public static void TestClickIt(ClickIt clickIt, RegWin regWin, bool onRight, int offset)
		{
			ConnectorTestForm testForm = new ConnectorTestForm();
			RenneVo.Scripting.Connectors.ConnectorRuntime.LogEntryAdded += testForm.LogEntryAdded;

			testForm.Text = "Connector Test";
			testForm.RegWin = regWin;
			testForm.ClickIt = clickIt;
			testForm.TopMost = true;
			testForm.btnExtract.Enabled = false;
			testForm.btnPaste.Enabled = false;
			testForm.btnConnect.Enabled = false;
			testForm.lblSnippet.Text = "ClickIt: " + clickIt.ID;
			testForm.panel2.Visible = false;
			testForm.btnExtract.Visible = false;
			testForm.btnPaste.Visible= false;
			testForm.btnConnect.Visible = false;
			testForm.btnClick.Visible = true;
			testForm.btnClick.Enabled = true;
			testForm.editBoxValue.Enabled = false;
			testForm.RegWin.BringToFront();
			testForm.Visible = false;
			if (onRight)
			{
				Animate.ShowDialogRight(testForm, offset);
			}
			else
			{
				Animate.ShowDialogLeft(testForm, offset);
			}
			RenneVo.Scripting.Connectors.ConnectorRuntime.LogEntryAdded -= testForm.LogEntryAdded;
			Application.DoEvents();
		}

		private void SetMessage(string message, System.Drawing.Color c)
		{
			// "Message" is the key of the single status panel added in InitializeComponent.
			// DoEvents lets the new text paint before the blocking call that follows.
			uiStatusBar1.Panels["Message"].Text = message;
			uiStatusBar1.Panels["Message"].ToolTipText = message;
			uiStatusBar1.Panels["Message"].FormatStyle.ForeColor = c;
			Application.DoEvents();
		}

		public void ShowData(string data)
		{
			if (data != null)
			{
				// CRLF is collapsed to LF first so the second pass does not turn an existing CRLF
				// into CR CR LF. For example, "a\r\nb\nc" becomes "a\nb\nc" and then
				// "a\r\nb\r\nc". A null input shows as empty.
				data = data.Replace("\r\n", "\n");
				data = data.Replace("\n", "\r\n");
			}

			editBoxValue.Text = data ?? "";
		}

		public void ShowLog(string header, string log)
		{
			// The toggle button appears only when the action produced log text.
			btnShow.Visible = !string.IsNullOrEmpty(log);
			editBoxLog.Text = string.Format("{0}\r\n------------------------------------------------------------------------------------------------\r\n{1}", header, log);
		}

		private void btnExtract_Click(object sender, EventArgs e)
		{
			_log = "";
			editBoxValue.Text = "";
			SetMessage("Extracting...", System.Drawing.Color.Black);
			string data;
			string message;
			bool success = this.Snippet.Extract(out data, out message);
			if (success)
			{
				ShowData(data);
				SetMessage("Extract successful", System.Drawing.Color.Green);
			}
			else
			{
				SetMessage(message, System.Drawing.Color.Red);
			}

			ShowLog("Extract Log", _log);
		}

		private void btnClick_Click(object sender, EventArgs e)
		{
			editBoxValue.Text = "";
			SetMessage("Clicking...", System.Drawing.Color.Black);
			_log = "";
			try
			{
				// The returned point is displayed in Point.ToString form, such as "{X=10,Y=20}".
				// Any exception ends up in red in the status bar instead.
				Drawing.Point clickPoint = this.ClickIt.PerformClick(false);
				ShowData(clickPoint.ToString());
				SetMessage("Click Successful", System.Drawing.Color.Green);
			}
			catch (Exception ex)
			{
				SetMessage(ex.Message, System.Drawing.Color.Red);
			}

			ShowLog("Click Log", _log);
		}

		private void btnPaste_Click(object sender, EventArgs e)
		{
			string data = editBoxValue.Text;
			_log = "";
			// The snippet's bound window is activated before the paste runs.
			this.Snippet.BoundToRegWin.Activate();

			SetMessage("Pasting...", System.Drawing.Color.Black);
			string message;
			bool success = this.Snippet.Paste(data, out message);
			if (success)
			{
				SetMessage("Paste returned no errors", System.Drawing.Color.Black); 
			}
			else
			{
				SetMessage(message, System.Drawing.Color.Red);
			}

			ShowLog("Paste Log", _log);
		}

		private void editBoxValue_TextChanged(object sender, EventArgs e)
		{
			// The count includes the CR and LF of each line break.
			this.lblCount.Text = string.Format("{0} chars", editBoxValue.Text.Length);
		}

		private void linkLabelHilight_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			RenneVo.Core.Hilighting.HilightManager hilightManager = new RenneVo.Core.Hilighting.HilightManager();
			
			// Only one of Snippet and ClickIt is set by the entry points, and Snippet is checked
			// first.
			if (Snippet != null)
			{
				hilightManager.Hilight(Snippet.GetRectangles());
			}
			else if (ClickIt != null)
			{
				hilightManager.Hilight(ClickIt.GetRectangle());
			}
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			// The tab headers are hidden (ShowTabs is false), so this button is the only way to
			// switch tabs. The button text records which tab is currently showing.
			if (btnShow.Text.Contains("Log"))
			{
				uiTab1.SelectedTab = uiTabPage2;
				btnShow.Text = "Show Value";
			}
			else
			{
				uiTab1.SelectedTab = uiTabPage1;
				btnShow.Text = "Show Log";
			}
		}

		private void LogEntryAdded(object sender, RenneVo.Scripting.Connectors.ConnectorRuntime.LogEntryAddedEventArgs args)
		{
			// A CRLF is inserted only between entries, never before the first one.
			if (!string.IsNullOrEmpty(_log))
				_log += "\r\n";

			_log += args.Message;
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			// bool.ToString yields "True" or "False", which is sent to the connector as a string.
			string isChromeOrEdge = (RegWin.IsChrome || RegWin.IsEdge).ToString();

			System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> inputData = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
			System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> outputData = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
			string message = "";
			bool success = false;

			try
			{
				// The value box must hold a JSON object whose values are objects of strings, for
				// example {"General":{"Key":"x"}}. A "General" section is added if it is missing,
				// and its IsChromeOrEdge entry is always overwritten with the window's value. Any
				// exception leaves success false.
				inputData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>>(editBoxValue.Text);

				if (!inputData.ContainsKey("General"))
				{
					inputData.Add("General", new System.Collections.Generic.Dictionary<string, string>());
				}
				
				if (inputData["General"].ContainsKey("IsChromeOrEdge"))
				{
					inputData["General"]["IsChromeOrEdge"] = isChromeOrEdge;
				}
				else
				{
					inputData["General"].Add("IsChromeOrEdge", isChromeOrEdge);
				}

				success = true;
			}
			catch (System.Exception) { }

			_log = "";
			// The window is activated even when the JSON turns out to be invalid, because this
			// step runs before the check below.
			this.Snippet.BoundToRegWin.Activate();

			SetMessage("Connecting...", System.Drawing.Color.Black);

			if (!success || string.IsNullOrEmpty(editBoxValue.Text))
			{
				message = "Must input a valid JSON string of type Dictionary<string, Dictionary<string, string>> to send to connector";
				SetMessage(message, System.Drawing.Color.Red);
			}
			else
			{
				// success is reused to hold the connector's result. On success, the output
				// replaces the input text as indented JSON, so pressing Connect again sends the
				// previous output.
				success = this.Snippet.Connect(inputData, out outputData, out message);
				if (success)
				{
					SetMessage("Connect returned no errors", System.Drawing.Color.Black);
					editBoxValue.Text = Newtonsoft.Json.JsonConvert.SerializeObject(outputData, Newtonsoft.Json.Formatting.Indented);
				}
				else
				{
					SetMessage(message, System.Drawing.Color.Red);
				}
			}
			ShowLog("Connect Log", _log);
		}
	}
}
