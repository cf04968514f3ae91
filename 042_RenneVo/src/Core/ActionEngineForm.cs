/*
 * Shows a borderless, topmost progress window for one action run. Init hides the application's
 * other forms and places this window, then either waits for a Start click or starts at once by
 * raising OnStartRequested. Worker code then calls Display, AddLogEntries and EndExecution. Each
 * of these first re-invokes itself on the UI thread through Invoke before touching any control.
 * "Hidden" means parked at OffscreenLocation, and UnhideIt moves the window back to the position
 * Init recorded, so Init must run before any unhide or close. Log entries are kept in a list bound
 * to the grid, and closing the form restores the other forms through the restorer Init obtained.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.Logging;
using Timer = System.Windows.Forms.Timer;

namespace RenneVo.Core
{
    /// <summary>
    /// Init passes this form itself as the first argument to Utility.ChangeAllFormsVisibility,
    /// alongside the request to hide forms.
    /// </summary>
    public class ActionEngineForm : Form, Utility.IBypassChangeVisibility
    {
        /// <summary>
        /// Assigned only in Init; ActionEngineForm_FormClosed calls Restore on it, so the form must
        /// have gone through Init before it is closed.
        /// </summary>
        private Utility.VisibilityRestorer _restorer;
        /// <summary>
        /// Designer client size (427 by 214 at design scale), captured in the constructor after
        /// InitializeComponent; ShowMore restores this height and both layouts reuse the width.
        /// </summary>
        private readonly int _heightDefault;
        private readonly int _widthDefault;

        /// <summary>
        /// IsHidden is true exactly when Location equals this point, so parking the window here by
        /// any means counts as hidden.
        /// </summary>
        public Point OffscreenLocation = new Point(-5000, -5000);
        /// <summary>
        /// Target of UnhideIt and the X used by ShowLess/ShowMore; Init sets it after the slide-in,
        /// or to the computed slide destination when the window starts hidden.
        /// </summary>
        private Point _locationDefault;

        /// <summary>
        /// Remembered from each Display call so EndExecution can show its final message with the
        /// same time value.
        /// </summary>
        private long _lastExecutionTimeMS;
        /// <summary>
        /// Seconds left in the visible countdown; decremented by timerCountdown_Tick and cleared
        /// when a new Display call cancels the countdown.
        /// </summary>
        private int _countdownRemaining;
        private string _countdownMessage;
        /// <summary>
        /// Bound to gridEX1 in Init and only appended to on the UI thread; the grid is re-fetched
        /// only while the expanded view is shown.
        /// </summary>
        private readonly System.Collections.Generic.List<ActionEngine.LogEntry> _logEntries =
            new System.Collections.Generic.List<ActionEngine.LogEntry>();
        /// <summary>
        /// Started in FireAutoStart and read every 250 ms by timerTimeCount_Tick for the
        /// elapsed-seconds label.
        /// </summary>
        private readonly Stopwatch _stopWatchTimeCount = new Stopwatch();
        private ActionEngine.ExecutionParameters _executionParameters;
        private string _caption;
        /// <summary>
        /// Title texts by phase: index 0 ready, 1 running, 2 finished; all three are filled by
        /// Init.
        /// </summary>
        private readonly string[] _titlebarMessages = new string[3];
        private int _blinkCounter;

        
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Timer timerHide;
        private Timer timerCountdown;
        private Panel panelTitlebar;
        private Panel panelEdge;
        private Panel panelColoredBorder;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panelMessage;
        private LinkLabel linkLabelAbortCancelClose;
        private Label label1;
        private LinkLabel linkLabelStart;
        private PictureBox pictureBox1;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxMessage;
        private Janus.Windows.EditControls.UIProgressBar uiProgressBar1;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxCloseOnComplete;
        private LinkLabel linkLabelShowMoreLess;
        private GridEX gridEX1;
        private Panel panelBottom;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxVerbose;
        private LinkLabel linkLabelCopyToClipboard;
        private Label lblTimeCount;
        private Timer timerTimeCount;

        /// <summary>
        /// Disposing the container also disposes the three timers, since each was created with
        /// components as its container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests panels so the form's 1px padding and panelColoredBorder's 3px padding show as
        /// coloured frames around panel3, which stacks the message strip at the top, the bottom
        /// strip, two 10px side spacers and the grid filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridEXLayout gridEX1_DesignTimeLayout = new GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionEngineForm));
            this.timerHide = new Timer(this.components);
            this.timerCountdown = new Timer(this.components);
            this.panelTitlebar = new Panel();
            this.lblTimeCount = new Label();
            this.label1 = new Label();
            this.panelEdge = new Panel();
            this.panelColoredBorder = new Panel();
            this.panel3 = new Panel();
            this.gridEX1 = new GridEX();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panelMessage = new Panel();
            this.linkLabelAbortCancelClose = new LinkLabel();
            this.linkLabelStart = new LinkLabel();
            this.pictureBox1 = new PictureBox();
            this.editBoxMessage = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiProgressBar1 = new Janus.Windows.EditControls.UIProgressBar();
            this.uiCheckBoxCloseOnComplete = new Janus.Windows.EditControls.UICheckBox();
            this.linkLabelShowMoreLess = new LinkLabel();
            this.panelBottom = new Panel();
            this.uiCheckBoxVerbose = new Janus.Windows.EditControls.UICheckBox();
            this.linkLabelCopyToClipboard = new LinkLabel();
            this.timerTimeCount = new Timer(this.components);
            this.panelTitlebar.SuspendLayout();
            this.panelEdge.SuspendLayout();
            this.panelColoredBorder.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.panelMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerHide
            // 
            this.timerHide.Interval = 1000;
            this.timerHide.Tick += new EventHandler(this.timerHide_Tick);
            // 
            // timerCountdown
            // 
            this.timerCountdown.Interval = 1000;
            this.timerCountdown.Tick += new EventHandler(this.timerCountdown_Tick);
            // 
            // panelTitlebar
            // 
            this.panelTitlebar.BackColor = Color.MidnightBlue;
            this.panelTitlebar.Controls.Add(this.lblTimeCount);
            this.panelTitlebar.Controls.Add(this.label1);
            this.panelTitlebar.Dock = DockStyle.Top;
            this.panelTitlebar.Location = new Point(0, 0);
            this.panelTitlebar.Name = "panelTitlebar";
            this.panelTitlebar.Padding = new Padding(4, 0, 4, 0);
            this.panelTitlebar.Size = new Size(425, 16);
            this.panelTitlebar.TabIndex = 12;
            this.panelTitlebar.MouseDown += new MouseEventHandler(this.panelTitlebar_MouseDown);
            // 
            // lblTimeCount
            // 
            this.lblTimeCount.Dock = DockStyle.Right;
            this.lblTimeCount.ForeColor = Color.White;
            this.lblTimeCount.Location = new Point(361, 0);
            this.lblTimeCount.Name = "lblTimeCount";
            this.lblTimeCount.Size = new Size(60, 16);
            this.lblTimeCount.TabIndex = 1;
            this.lblTimeCount.Text = "0 sec";
            this.lblTimeCount.TextAlign = ContentAlignment.MiddleRight;
            this.lblTimeCount.Visible = false;
            this.lblTimeCount.MouseDown += new MouseEventHandler(this.lblTimeCount_MouseDown);
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(417, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "XXXX Action";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.label1.MouseDown += new MouseEventHandler(this.label1_MouseDown);
            // 
            // panelEdge
            // 
            this.panelEdge.Controls.Add(this.panelColoredBorder);
            this.panelEdge.Controls.Add(this.panelTitlebar);
            this.panelEdge.Dock = DockStyle.Fill;
            this.panelEdge.Location = new Point(1, 1);
            this.panelEdge.Name = "panelEdge";
            this.panelEdge.Size = new Size(425, 212);
            this.panelEdge.TabIndex = 13;
            // 
            // panelColoredBorder
            // 
            this.panelColoredBorder.BackColor = Color.MidnightBlue;
            this.panelColoredBorder.Controls.Add(this.panel3);
            this.panelColoredBorder.Dock = DockStyle.Fill;
            this.panelColoredBorder.Location = new Point(0, 16);
            this.panelColoredBorder.Name = "panelColoredBorder";
            this.panelColoredBorder.Padding = new Padding(3);
            this.panelColoredBorder.Size = new Size(425, 196);
            this.panelColoredBorder.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.BackColor = SystemColors.Control;
            this.panel3.Controls.Add(this.gridEX1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panelMessage);
            this.panel3.Controls.Add(this.panelBottom);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(419, 190);
            this.panel3.TabIndex = 0;
            // 
            // gridEX1
            // 
            this.gridEX1.CellToolTip = CellToolTip.TruncatedText;
            this.gridEX1.ColumnAutoResize = true;
            this.gridEX1.ColumnHeaders = InheritableBoolean.False;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = DockStyle.Fill;
            this.gridEX1.GridLines = GridLines.None;
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.HideSelection = HideSelection.Highlight;
            this.gridEX1.Location = new Point(10, 62);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new Size(399, 108);
            this.gridEX1.TabIndex = 19;
            this.gridEX1.ThemedAreas = ThemedArea.None;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // panel4
            // 
            this.panel4.BackColor = SystemColors.Control;
            this.panel4.Dock = DockStyle.Right;
            this.panel4.Location = new Point(409, 62);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(10, 108);
            this.panel4.TabIndex = 22;
            // 
            // panel5
            // 
            this.panel5.BackColor = SystemColors.Control;
            this.panel5.Dock = DockStyle.Left;
            this.panel5.Location = new Point(0, 62);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(10, 108);
            this.panel5.TabIndex = 20;
            // 
            // panelMessage
            // 
            this.panelMessage.BackColor = SystemColors.Control;
            this.panelMessage.Controls.Add(this.linkLabelAbortCancelClose);
            this.panelMessage.Controls.Add(this.linkLabelStart);
            this.panelMessage.Controls.Add(this.pictureBox1);
            this.panelMessage.Controls.Add(this.editBoxMessage);
            this.panelMessage.Controls.Add(this.uiProgressBar1);
            this.panelMessage.Controls.Add(this.uiCheckBoxCloseOnComplete);
            this.panelMessage.Controls.Add(this.linkLabelShowMoreLess);
            this.panelMessage.Dock = DockStyle.Top;
            this.panelMessage.Location = new Point(0, 0);
            this.panelMessage.Name = "panelMessage";
            this.panelMessage.Size = new Size(419, 62);
            this.panelMessage.TabIndex = 18;
            // 
            // linkLabelAbortCancelClose
            // 
            this.linkLabelAbortCancelClose.AutoSize = true;
            this.linkLabelAbortCancelClose.Location = new Point(323, 32);
            this.linkLabelAbortCancelClose.Name = "linkLabelAbortCancelClose";
            this.linkLabelAbortCancelClose.Size = new Size(93, 13);
            this.linkLabelAbortCancelClose.TabIndex = 3;
            this.linkLabelAbortCancelClose.TabStop = true;
            this.linkLabelAbortCancelClose.Text = "Ctrl+Break aborts";
            this.linkLabelAbortCancelClose.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelAbortCancelClose_LinkClicked);
            // 
            // linkLabelStart
            // 
            this.linkLabelStart.AutoSize = true;
            this.linkLabelStart.Location = new Point(68, 32);
            this.linkLabelStart.Name = "linkLabelStart";
            this.linkLabelStart.Size = new Size(93, 13);
            this.linkLabelStart.TabIndex = 1;
            this.linkLabelStart.TabStop = true;
            this.linkLabelStart.Text = "Click here to Start";
            this.linkLabelStart.Visible = false;
            this.linkLabelStart.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = RenneVo.Core.Properties.Resources.Action48;
            this.pictureBox1.Location = new Point(8, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(52, 52);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // editBoxMessage
            // 
            this.editBoxMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.editBoxMessage.BackColor = SystemColors.Control;
            this.editBoxMessage.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.editBoxMessage.ControlThemedAreas = ControlThemedAreas.None;
            this.editBoxMessage.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.editBoxMessage.Location = new Point(64, 4);
            this.editBoxMessage.Name = "editBoxMessage";
            this.editBoxMessage.ReadOnly = true;
            this.editBoxMessage.Size = new Size(343, 18);
            this.editBoxMessage.TabIndex = 8;
            this.editBoxMessage.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // uiProgressBar1
            // 
            this.uiProgressBar1.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
            this.uiProgressBar1.Location = new Point(64, 29);
            this.uiProgressBar1.Name = "uiProgressBar1";
            this.uiProgressBar1.ProgressFormatStyle.ForeColor = Color.FromArgb(128, 255, 255);
            this.uiProgressBar1.Size = new Size(123, 20);
            this.uiProgressBar1.TabIndex = 7;
            this.uiProgressBar1.UseThemes = false;
            // 
            // uiCheckBoxCloseOnComplete
            // 
            this.uiCheckBoxCloseOnComplete.Checked = true;
            this.uiCheckBoxCloseOnComplete.CheckState = CheckState.Checked;
            this.uiCheckBoxCloseOnComplete.Location = new Point(192, 31);
            this.uiCheckBoxCloseOnComplete.Name = "uiCheckBoxCloseOnComplete";
            this.uiCheckBoxCloseOnComplete.ShowFocusRectangle = false;
            this.uiCheckBoxCloseOnComplete.Size = new Size(71, 16);
            this.uiCheckBoxCloseOnComplete.TabIndex = 0;
            this.uiCheckBoxCloseOnComplete.Text = "Auto Close";
            this.uiCheckBoxCloseOnComplete.TextAlignment = Janus.Windows.EditControls.TextAlignment.Far;
            this.uiCheckBoxCloseOnComplete.UseThemes = false;
            this.uiCheckBoxCloseOnComplete.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCheckBoxCloseOnComplete.CheckedChanged += new EventHandler(this.uiCheckBoxCloseOnComplete_CheckedChanged);
            // 
            // linkLabelShowMoreLess
            // 
            this.linkLabelShowMoreLess.AutoSize = true;
            this.linkLabelShowMoreLess.Location = new Point(265, 32);
            this.linkLabelShowMoreLess.Name = "linkLabelShowMoreLess";
            this.linkLabelShowMoreLess.Size = new Size(60, 13);
            this.linkLabelShowMoreLess.TabIndex = 2;
            this.linkLabelShowMoreLess.TabStop = true;
            this.linkLabelShowMoreLess.Text = "Show More";
            this.linkLabelShowMoreLess.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelShowMoreLess_LinkClicked);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = SystemColors.Control;
            this.panelBottom.Controls.Add(this.uiCheckBoxVerbose);
            this.panelBottom.Controls.Add(this.linkLabelCopyToClipboard);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 170);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(419, 20);
            this.panelBottom.TabIndex = 21;
            // 
            // uiCheckBoxVerbose
            // 
            this.uiCheckBoxVerbose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.uiCheckBoxVerbose.Location = new Point(359, 3);
            this.uiCheckBoxVerbose.Name = "uiCheckBoxVerbose";
            this.uiCheckBoxVerbose.ShowFocusRectangle = false;
            this.uiCheckBoxVerbose.Size = new Size(56, 15);
            this.uiCheckBoxVerbose.TabIndex = 1;
            this.uiCheckBoxVerbose.Text = "Verbose";
            this.uiCheckBoxVerbose.TextAlignment = Janus.Windows.EditControls.TextAlignment.Far;
            this.uiCheckBoxVerbose.UseThemes = false;
            this.uiCheckBoxVerbose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCheckBoxVerbose.CheckedChanged += new EventHandler(this.uiCheckBoxVerbose_CheckedChanged);
            // 
            // linkLabelCopyToClipboard
            // 
            this.linkLabelCopyToClipboard.AutoSize = true;
            this.linkLabelCopyToClipboard.Location = new Point(6, 3);
            this.linkLabelCopyToClipboard.Name = "linkLabelCopyToClipboard";
            this.linkLabelCopyToClipboard.Size = new Size(113, 13);
            this.linkLabelCopyToClipboard.TabIndex = 0;
            this.linkLabelCopyToClipboard.TabStop = true;
            this.linkLabelCopyToClipboard.Text = "Copy Log to Clipboard";
            this.linkLabelCopyToClipboard.Visible = false;
            this.linkLabelCopyToClipboard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelCopyToClipboard_LinkClicked);
            // 
            // timerTimeCount
            // 
            this.timerTimeCount.Interval = 250;
            this.timerTimeCount.Tick += new EventHandler(this.timerTimeCount_Tick);
            // 
            // ActionEngineForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(427, 214);
            this.Controls.Add(this.panelEdge);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 8F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionEngineForm";
            this.Padding = new Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "XXXX Action in progress";
            this.FormClosed += new FormClosedEventHandler(this.ActionEngineForm_FormClosed);
            this.panelTitlebar.ResumeLayout(false);
            this.panelEdge.ResumeLayout(false);
            this.panelColoredBorder.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.panelMessage.ResumeLayout(false);
            this.panelMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each delegate matches the signature of the public method that re-invokes itself through
        /// it when called off the UI thread.
        /// </summary>
        private delegate void AddLogDelegate(ActionEngine.LogEntry[] entries);

        public delegate void CloseItDelegate(bool delay);

        private delegate void DisplayDelegate(string message, int pct, long executionTimeMS, int countDown);

        private delegate void EndExecutionDel(bool success, string message, bool isAbort);

        private delegate void ShowItDel(string caption, ActionEngine.ExecutionParameters executionParameters);

        #endregion

        /// <summary>
        /// Sending a non-client left-button-down with a caption hit-test makes Windows start a
        /// normal window drag, which this borderless form needs for its custom title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
                         int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        
        /// <summary>
        /// Captures the default size only after InitializeComponent has set ClientSize; the title
        /// is replaced with the product short name.
        /// </summary>
        public ActionEngineForm()
        {
            InitializeComponent();

            _heightDefault = ClientSize.Height;
            _widthDefault = ClientSize.Width;

            pictureBox1.Image = Properties.Resources.Action48;

            Text = $@"{AssetManager.Current.ProductSuiteCmdShortName} Action";
            label1.Text = Text;
        }

        /// <summary>
        /// Raised on the UI thread from AbortRequested, reached by the abort link or by
        /// BreakDetected.
        /// </summary>
        public event EventHandler OnAbortRequested;

        /// <summary>
        /// Raised synchronously from FireAutoStart, either inside Init when AutoStart is set or
        /// after the Start link is clicked.
        /// </summary>
        public event EventHandler OnStartRequested;

        public void Init(string caption, ActionEngine.ExecutionParameters executionParameters)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowItDel(Init), caption, executionParameters);
            }
            else
            {
                RuntimeLog("Init-1");
                // Tints the form background, visible as the 1px outer frame, to a very light shade
                // of the title bar colour.
                BackColor = ControlPaint.LightLight(panelTitlebar.BackColor);
                _titlebarMessages[0] = string.Format(AssetManager.Current.ProductSuiteCmdShortName + " Action is ready: {0}", caption);
                _titlebarMessages[1] = string.Format("Running Action : {0} (Don't move mouse or hit key)", caption);
                _titlebarMessages[2] = string.Format(AssetManager.Current.ProductSuiteCmdShortName + " Action is has finished : {0}", caption);

                // Hides the application's other forms for the run; the returned restorer undoes
                // this when this form closes.
                _restorer = Utility.ChangeAllFormsVisibility(this, false);
                _executionParameters = executionParameters;
                _caption = caption;

                RuntimeLog("Init-2");

                // Setting Checked fires CheckedChanged when the value changes, which writes the
                // value to the configuration immediately.
                uiCheckBoxCloseOnComplete.Checked = executionParameters.AutoClose;

                Text = _titlebarMessages[0];

                StartPosition = FormStartPosition.Manual;
                TopMost = true;

                // Collapses to the compact height before positioning, so the slide-in and later
                // placement use the small window size.
                ShowLess();

                label1.Text = $@"{AssetManager.Current.ProductSuiteCmdShortName} Action";

                // Parked off screen before Show, so the window never appears at a stray position
                // before it slides in or is hidden.
                Location = OffscreenLocation;

                RuntimeLog("Init-3");

                Show();
                // Manual start: the Start link replaces the progress bar, and the "Cancel" text
                // makes the right-hand link close without starting.
                if (!_executionParameters.AutoStart)
                {
                    uiProgressBar1.Visible = false;
                    linkLabelStart.Visible = true;
                    linkLabelAbortCancelClose.Text = @"Cancel";
                    editBoxMessage.Text = @"Ready to run action: " + _caption;
                    
                    Animate.SlideUpRightSync(this, 0);

                    _locationDefault = this.Location;
                }
                else
                {
                    if (_executionParameters.HideActionWindow)
                    {
                        // No slide happens here, but the destination is still stored so a later
                        // UnhideIt, for example from Display, lands where the slide would have
                        // placed it.
                        Point finalLocation = Animate.CalculateDestinationPoint(this, 0);
                        _locationDefault = finalLocation;
                        HideIt();
                    }
                    else
                    {
                        editBoxMessage.Text = @"Running action: " + _caption;
                        
                        Animate.SlideUpRightSync(this, 0);

                        _locationDefault = this.Location;
                    }

                    // OnStartRequested handlers run inside this call, before the grid is bound
                    // below.
                    FireAutoStart();
                }

                gridEX1.SetDataBinding(_logEntries, null);

                VerboseOff();

                // Blocking mode keeps Init from returning until the form closes.
                if (_executionParameters.Blocking)
                {
                    // ShowDialog is not allowed on a form that is already visible, so the form
                    // shown above is hidden first.
                    Visible = false;
                    // Mono's ShowDialog disables every open form, this one too once it has been shown;
                    // the dialog's own loop enables it again.
                    BeginInvoke(new MethodInvoker(() => Enabled = true));
                    ShowDialog();
                }
            }
        }

        /// <summary>
        /// Stores the value as the strings "True" or "False" under section ActionEngineForm, key
        /// CloseOnComplete.
        /// </summary>
        private static void SetCloseOnCompleteState(bool isChecked)
        {
            var section = "ActionEngineForm";
            var key = "CloseOnComplete";
            var val = isChecked.ToString();
            CommanderOptions.Current.ConfigSetValue(section, key, val);
        }

        /// <summary>
        /// A countdown of -1 means no countdown suffix and no countdown timer.
        /// </summary>
        public void Display(string message, int pct, long executionTimeMS)
        {
            Display(message, pct, executionTimeMS, -1);
        }

        /// <summary>
        /// Any new Display call cancels a running countdown first. A pct outside 0..100, such as
        /// the -1 sent on failure, leaves the bar unchanged. For countDown 5 the text becomes "msg
        /// (timeout in 5)" and the timer then counts it down each second.
        /// </summary>
        public void Display(string message, int pct, long executionTimeMS, int countDown)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayDelegate(Display), message, pct, executionTimeMS, countDown);
            }
            else
            {
                if (timerCountdown.Enabled)
                {
                    timerCountdown.Stop();
                    _countdownMessage = null;
                    _countdownRemaining = 0;
                }

                // A Display call brings a parked window back, even if it was hidden because of
                // HideActionWindow.
                if (IsHidden)
                {
                    UnhideIt();
                }

                _lastExecutionTimeMS = executionTimeMS;

                editBoxMessage.Text = GetFormattedCountdownMessage(message, countDown);
                if ((pct >= 0) && (pct <= 100))
                {
                    uiProgressBar1.Value = pct;
                }

                if (countDown != -1)
                {
                    _countdownRemaining = countDown;
                    _countdownMessage = message;
                    timerCountdown.Start();
                }
            }
        }

        private bool CloseOnCompleteChecked() { return uiCheckBoxCloseOnComplete.Checked; }

        public void EndExecution(bool success, string message)
        {
            EndExecution(success, message, false);
        }

        /// <summary>
        /// Stops the elapsed-time label and recolours the frame green or red. On failure Display is
        /// called regardless of HideActionWindow, so a hidden window comes back to show the
        /// failure.
        /// </summary>
        public void EndExecution(bool success, string message, bool isAbort)
        {
            if (InvokeRequired)
            {
                Invoke(new EndExecutionDel(EndExecution), success, message, isAbort);
            }
            else
            {
                // Only windows that are meant to be seen are brought back for the success path.
                if (IsHidden && !_executionParameters.HideActionWindow)
                {
                    UnhideIt();
                }

                Text = _titlebarMessages[2];
                timerTimeCount.Stop();

                if (success)
                {
                    panelTitlebar.BackColor = Color.DarkGreen;
                    panelColoredBorder.BackColor = Color.DarkGreen;
                    BackColor = System.Windows.Forms.ControlPaint.LightLight(panelTitlebar.BackColor);
                    pictureBox1.Image = RenneVo.Core.Properties.Resources.Action48Success;
                    if (!_executionParameters.HideActionWindow)
                    {
                        Display(message, 100, _lastExecutionTimeMS);
                        linkLabelCopyToClipboard.Visible = true;
                        linkLabelAbortCancelClose.Text = "Close";
                        linkLabelShowMoreLess.Enabled = true;
                        // Lets the final message and colours paint before the close timer starts
                        // and the sound plays.
                        Application.DoEvents();
                    }
                    // Delayed close: timerHide fires once after 1000 ms and closes the form.
                    if (CloseOnCompleteChecked())
                    {
                        CloseIt(true);
                    }
                    if (!_executionParameters.SkipActionSounds)
                    {
                        SoundManager.Current.PlayDing();
                    }
                }
                else
                {
                    panelTitlebar.BackColor = Color.Firebrick;
                    panelColoredBorder.BackColor = Color.Firebrick;
                    BackColor = System.Windows.Forms.ControlPaint.LightLight(panelTitlebar.BackColor);
                    pictureBox1.Image = RenneVo.Core.Properties.Resources.Action48Failed;
                    Display(message, -1, _lastExecutionTimeMS);
                    linkLabelCopyToClipboard.Visible = true;
                    linkLabelAbortCancelClose.Text = "Close";
                    linkLabelShowMoreLess.Enabled = true;
                    Application.DoEvents();
                    // Failure closes only when the caller asked for it, independent of the Auto
                    // Close checkbox.
                    if (_executionParameters.AutoCloseOnFailure)
                    {
                        CloseIt(true);
                    }
                    if (!_executionParameters.SkipActionSounds)
                    {
                        SoundManager.Current.PlayDoink();
                    }
                }
            }
        }

        public void AddLogEntry(ActionEngine.LogEntry entry)
        {
            AddLogEntries(new[] {entry});
        }

        /// <summary>
        /// Off the UI thread the array is wrapped in an object[], so it reaches the delegate as its
        /// single argument instead of being spread into Invoke's params list.
        /// </summary>
        public void AddLogEntries(ActionEngine.LogEntry[] logEntries)
        {
            if (InvokeRequired)
            {
                Invoke(new AddLogDelegate(AddLogEntries), new object[] { logEntries });
            }
            else
            {
                foreach (var entry in logEntries)
                {
                    _logEntries.Add(entry);
                }

                // While collapsed the grid is not re-fetched; ShowMore re-fetches when the grid
                // becomes visible.
                if (IsMore)
                {
                    gridEX1.Refetch();
                    Application.DoEvents();
                    SelectLastRow();
                }
            }
        }

        private void SelectLastRow()
        {
        }

        /// <summary>
        /// Parks the window at OffscreenLocation, which makes IsHidden true, and drops TopMost so
        /// it stays out of the way.
        /// </summary>
        public void HideIt()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideIt));
            }
            else
            {
                Location = OffscreenLocation;
                TopMost = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Moves to the bottom-left of the primary working area without updating _locationDefault,
        /// so UnhideIt still returns to the earlier spot.
        /// </summary>
        public void MoveLeft()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(MoveLeft));
            }
            else
            {
                Location = new Point(0, Screen.PrimaryScreen.WorkingArea.Bottom - Height);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// For a 1920-pixel-wide working area and a 427-pixel-wide form, X becomes 1493, flush with
        /// the right edge; _locationDefault is unchanged.
        /// </summary>
        public void MoveRight()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(MoveRight));
            }
            else
            {
                Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width, Screen.PrimaryScreen.WorkingArea.Bottom - Height);
                Application.DoEvents();
            }
        }

        public bool IsHidden { get { return (Location == OffscreenLocation); } }

        public void UnhideIt()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UnhideIt));
            }
            else
            {
                Location = _locationDefault;
                TopMost = true;
            }
        }

        /// <summary>
        /// With delay the 1000 ms hide timer closes the form; without it the tick handler is called
        /// directly, which stops the timer and closes at once.
        /// </summary>
        public void CloseIt(bool delay)
        {
            if (InvokeRequired)
            {
                Invoke(new CloseItDelegate(CloseIt), delay);
            }
            else
            {
                if (delay)
                {
                    timerHide.Start();
                }
                else
                {
                    timerHide_Tick(timerHide, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The link's current text doubles as its mode. Matching is exact and case-sensitive, so it
        /// must equal the text set by FireAutoStart, SetCloseLabel or EndExecution; any other text
        /// does nothing.
        /// </summary>
        private void linkLabelAbortCancelClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (linkLabelAbortCancelClose.Text)
            {
                case "Close":
                case "Cancel":
                    CloseIt(false);
                    break;
                case "Ctrl+Break Aborts":
                    AbortRequested();
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// The link becomes a disabled "Close" before handlers run, so a second click cannot raise
        /// the abort again; DoEvents repaints it first.
        /// </summary>
        private void AbortRequested()
        {
            SetCloseLabel("Close", false);
            Application.DoEvents();
            if (OnAbortRequested != null)
            {
                OnAbortRequested(this, EventArgs.Empty);
            }
        }

        private delegate void SetCloseLabelDelegate(string text, bool enabled);

        public void SetCloseLabel(string text, bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new SetCloseLabelDelegate(SetCloseLabel), text, enabled);
            }
            else
            {
                linkLabelAbortCancelClose.Text = text;
                linkLabelAbortCancelClose.Enabled = enabled;
            }
        }

        private void linkLabelShowMoreLess_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (linkLabelShowMoreLess.Text == "Show More")
            {
                ShowMore();
            }
            else
            {
                ShowLess();
            }
        }

        /// <summary>
        /// The expanded or collapsed state is not stored separately; it is read from whether
        /// panelBottom is visible.
        /// </summary>
        private bool IsLess
        {
            get { return (panelBottom.Visible == false); }
        }

        private bool IsMore
        {
            get { return (IsLess == false); }
        }

        /// <summary>
        /// The client height is the message strip plus the title bar, 62 + 16 = 78 at design size.
        /// For a working-area height of 1040, Y becomes 1040 - 78 = 962, keeping the window on the
        /// bottom edge.
        /// </summary>
        private void ShowLess()
        {
            linkLabelShowMoreLess.Text = "Show More";
            ClientSize = new Size(_widthDefault, panelMessage.Height + panelTitlebar.Height);
            Location = new Point(_locationDefault.X, Screen.PrimaryScreen.WorkingArea.Height - Height);
            panelBottom.Visible = false;
        }

        /// <summary>
        /// The full design height of 214 gives Y = 1040 - 214 = 826 on the same working area; the
        /// grid is re-fetched because entries may have been added while collapsed.
        /// </summary>
        private void ShowMore()
        {
            linkLabelShowMoreLess.Text = "Show Less";
            ClientSize = new Size(_widthDefault, _heightDefault);
            Location = new Point(_locationDefault.X, Screen.PrimaryScreen.WorkingArea.Height - Height);
            panelBottom.Visible = true;
            gridEX1.Refetch();
            SelectLastRow();
        }

        private void timerHide_Tick(object sender, EventArgs e)
        {
            timerHide.Stop();
            Close();
        }

        private void linkLabelStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FireAutoStart();
        }

        /// <summary>
        /// Starts the clock and switches the controls to the running state. DoEvents paints that
        /// state before OnStartRequested handlers run synchronously, and the running title is set
        /// only after they return.
        /// </summary>
        private void FireAutoStart()
        {
            RuntimeLog("AutoStart-1");

            timerTimeCount.Start();
            _stopWatchTimeCount.Start();
            lblTimeCount.Visible = true;

            // do always; if we've already run, don't allow again
            linkLabelShowMoreLess.Enabled = false;
            uiCheckBoxCloseOnComplete.Enabled = false;

            pictureBox1.Image = RenneVo.Core.Properties.Resources.Action48Animated;
            linkLabelStart.Visible = false;
            uiProgressBar1.Visible = true;
            linkLabelAbortCancelClose.Text = "Ctrl+Break Aborts";
            RuntimeLog("AutoStart-2");

            Application.DoEvents();
            RuntimeLog("AutoStart-3");
            if (OnStartRequested != null)
            {
                OnStartRequested(this, EventArgs.Empty);
            }
            Text = _titlebarMessages[1];
            
            RuntimeLog("AutoStart-4");
        }

        /// <summary>
        /// Prefixes each message with the elapsed milliseconds read from CommanderServiceManager,
        /// so the Init and AutoStart steps can be timed against each other.
        /// </summary>
        private void RuntimeLog(string msg)
        {
            Logger.Log("ActionEngine", (CommanderServiceManager.GetMagicButtonClickStopwatchElapsedMilliseconds() + ", " + msg));
        }

        /// <summary>
        /// Gives the other forms back their visibility whichever path closed this one.
        /// </summary>
        private void ActionEngineForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _restorer.Restore();
        }

        /// <summary>
        /// Copies every stored entry, one ToString line each, whatever the grid's verbose filter
        /// currently hides.
        /// </summary>
        private void linkLabelCopyToClipboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var source = new System.Text.StringBuilder();
            foreach (ActionEngine.LogEntry entry in _logEntries)
            {
                source.AppendLine(entry.ToString());
            }
            Clipboard.SetData(DataFormats.Text, source.ToString());
        }

        /// <summary>
        /// Countdown 3 gives "msg (timeout in 3)", countdown 0 gives "msg (expired)", and -1
        /// returns the message unchanged.
        /// </summary>
        private static string GetFormattedCountdownMessage(string message, int countDown)
        {
            if (countDown == -1)
            {
                return message;
            }
            else if (countDown == 0)
            {
                return message + " (expired)";
            }
            else
            {
                return message + string.Format(" (timeout in {0})", countDown);
            }
        }

        /// <summary>
        /// Decrements before formatting, so from 3 the ticks show 2, then 1, then "(expired)" at 0,
        /// and the timer stops on that last tick.
        /// </summary>
        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            _countdownRemaining--;
            if (_countdownRemaining < 1)
            {
                timerCountdown.Stop();
            }
            editBoxMessage.Text = GetFormattedCountdownMessage(_countdownMessage, _countdownRemaining);
        }

        /// <summary>
        /// Thread-safe close for callers outside the UI thread; unlike CloseIt it never waits for
        /// the hide timer.
        /// </summary>
        public void SafeClose()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(SafeClose));
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Routes a Ctrl+Break seen elsewhere into the same abort path the link uses, on the UI
        /// thread.
        /// </summary>
        public void BreakDetected()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(BreakDetected));
            }
            else
            {
                AbortRequested();
            }
        }

        /// <summary>
        /// Runs on every change, including the programmatic one in Init, so the stored setting
        /// follows the last value set.
        /// </summary>
        private void uiCheckBoxCloseOnComplete_CheckedChanged(object sender, EventArgs e)
        {
            SetCloseOnCompleteState(uiCheckBoxCloseOnComplete.Checked);
        }

        private void uiCheckBoxVerbose_CheckedChanged(object sender, EventArgs e)
        {
            if (uiCheckBoxVerbose.Checked)
            {
                VerboseOn();
            }
            else
            {
                VerboseOff();
            }
        }

        /// <summary>
        /// A null filter shows all log rows.
        /// </summary>
        private void VerboseOn()
        {
            gridEX1.RootTable.ApplyFilter(null);
        }

        /// <summary>
        /// Applies the stored filter named "NonVerboseOnly" from the grid's design-time layout;
        /// Init calls this so the grid starts in non-verbose mode.
        /// </summary>
        private void VerboseOff()
        {
            gridEX1.RootTable.ApplyFilter(gridEX1.RootTable.StoredFilters["NonVerboseOnly"].FilterCondition);
        }

        /// <summary>
        /// Releasing the mouse capture first lets the caption message take over the drag.
        /// </summary>
        private void panelTitlebar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Seconds are truncated: 1.9 s shows "1 sec", 2.0 s shows "2 secs", and 0 shows "0 sec".
        /// </summary>
        private void timerTimeCount_Tick(object sender, EventArgs e)
        {
            var elapsedSecs = (int)(_stopWatchTimeCount.Elapsed.TotalSeconds);
            var msg = elapsedSecs.ToString() + " sec" + (elapsedSecs > 1 ? "s" : "");
            lblTimeCount.Text = msg;
        }

        /// <summary>
        /// Forwarded so dragging works from the caption label too, not only from the bare title bar
        /// panel.
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            panelTitlebar_MouseDown(sender, e);
        }

        private void lblTimeCount_MouseDown(object sender, MouseEventArgs e)
        {
            panelTitlebar_MouseDown(sender, e);
        }

        /// <summary>
        /// Returns a separate array, so entries added afterwards do not change what the caller
        /// holds.
        /// </summary>
        public ActionEngine.LogEntry[] GetLogEntries()
        {
            return _logEntries.ToArray();
        }
    }
}
