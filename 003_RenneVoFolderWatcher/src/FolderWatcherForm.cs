using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RenneVo.FolderWatcher
{
    /// <summary>
    /// Tray form that moves files matching Filter from WatchFolder to PendingFolder. Only the
    /// instance holding the BOTLOCK file in WatchFolder moves files. The others stand by and retry
    /// the lock on each timerMain tick.
    /// </summary>
    public class FolderWatcherForm : Form
    {
        public string URL;
        public string Filter;
        public string WatchFolder;
        public string PendingFolder;
        public string Version;
        public string ImporterKey;
        public string BatchStamp;
        public string BotLockFileName;

        /// <summary>
        /// The Commander Watcher.
        /// </summary>
        private CommanderWatcher CommanderWatcher;

        /// <summary>
        /// This is our lock file it is persistent and is the way we identify the main running importer.
        /// </summary>
        public FileStream LockFile;

        /// <summary>
        /// Arguments passed from the command line.
        /// </summary>
        public String[] Args;

        /// <summary>
        /// This is the way we keep track of the animation.
        /// </summary>
        private const int COUNTDOWNMAX = 20;

        /// <summary>
        /// Zero means no countdown is running. A countdown lasts COUNTDOWNMAX ticks of 250 ms, so
        /// 20 × 250 = 5 seconds before the scan.
        /// </summary>
        private int _countDown = 0;

        /// <summary>
        /// The icon we use for the non-error state and the same as we use to determine when this instance is the lock holder.
        /// </summary>
        public Icon LitIcon;

        /// <summary>
        /// The icon for the form if activity has not yet been detected and we're not the lock holder.
        /// </summary>
        public Icon UnlitIcon;

        /// <summary>
        /// The icon for the form which indicates inactivity and this instance is not the lock holder.
        /// </summary>
        public Icon GrayIcon;

        /// <summary>
        /// The icon for the form which indicates that some non-recoverable problem has occurred and needs intervention.
        /// </summary>
        public Icon ErrorIcon;

        /// <summary>
        /// The current state of the notification icon.
        /// </summary>
        public Icon StatusIcon;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerScanCountdown;
        private NotifyIcon _notifyIcon;
        private System.Windows.Forms.TextBox textBox1;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer timerMain;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        public FolderWatcherForm()
        {
            InitializeComponent();
        }

        private void FolderWatcherForm_Load(object sender, EventArgs e)
        {
            Init();

            //We don't want the editbox text selected
            textBox1.SelectionLength = 0;
        }

        /// <summary>
        /// Args must be assigned before the form loads, because ValidateArguments reads
        /// Args.Length. Validation runs before the lock check, which needs WatchFolder.
        /// </summary>
        public void Init()
        {
            //hide the persistent window
            this.Visible = false;

            //start at the center of the screen
            StartPosition = FormStartPosition.CenterScreen;

            //Setup status colored icons
            LitIcon = Properties.Resources.ImporterLit;
            UnlitIcon = Properties.Resources.ImporterUnlit;
            GrayIcon = Properties.Resources.ImporterGray;
            ErrorIcon = Properties.Resources.ImporterError;
            StatusIcon = LitIcon;

            //Init notification icon
            MenuItem menuItemShow = new MenuItem("Show");
            menuItemShow.Click += new EventHandler(ShowEventHandler);

            MenuItem menuItemExit = new MenuItem("E&xit");
            menuItemExit.Click += new EventHandler(ExitEventHandler);

            _notifyIcon = new NotifyIcon();
            _notifyIcon.ContextMenu = new ContextMenu();
            _notifyIcon.ContextMenu.MenuItems.Add(menuItemShow);
            _notifyIcon.ContextMenu.MenuItems.Add(menuItemExit);

            // Visible and tray strings
            _notifyIcon.Visible = true;

            // Double click and click  Events
            _notifyIcon.Click += new EventHandler(ShowEventHandler);
            _notifyIcon.DoubleClick += new EventHandler(ShowEventHandler);

            BotLockFileName = "BOTLOCK";

            // Validate the arguments passed from the command line
            ValidateArguments();

            // The optional eighth argument is a window handle. It is hooked even when validation
            // failed, so a misconfigured instance still exits with that window's process.
            if (Args.Length == 8)
            {
                // establish Kill Function
                KillSwitchActivate(Args[7]);
            }

            //if we failed validation bail out
            if (IsError)
            {
                // On a validation error the lock is not taken and the watch folder is never set.
                // timerMain is not started either, so this instance never scans.
                return;
            }

            // Seeding true makes the check try CreateNew when no BOTLOCK exists. It also makes a
            // failed first attempt log the backup message, while a first success logs nothing.
            IsActiveImporter = true;
            CheckForActiveImporter();

            //Assign status icon
            _notifyIcon.Icon = StatusIcon;

            //Assign window icon
            Icon = StatusIcon;

            //Run inial scan if active
            if (IsActiveImporter)
            {
                // Moves files that were already in the folder before the watcher starts.
                Scan();
            }

            //Setup a file system watcher to monitor watch folder
            fileSystemWatcher1.Path = WatchFolder;
            fileSystemWatcher1.Filter = Filter;
            fileSystemWatcher1.EnableRaisingEvents = true;

            // Hook up the CommanderWatcher class.
            this.CommanderWatcher = new CommanderWatcher();

            //Setup to poll for any overlooked files.
            timerMain.Start();
        }

        public bool IsActiveImporter { get; set; }

        /// <summary>
        /// If this instance is not the active importer, try to take over active importer rights.
        /// If this instance is already active, continue to check that its lock is still in tact.
        /// 
        /// We do this by trying to delete the persistent lock file.
        /// </summary>
        public bool CheckForActiveImporter()
        {
            bool wasActive = IsActiveImporter;

            string botlockPath = Path.Combine(WatchFolder, BotLockFileName);
            if (File.Exists(botlockPath))
            {
                try
                {
                    // An open for write succeeds only if no other process holds BOTLOCK. The
                    // holder keeps it open with FileShare.None, so success means the file is left
                    // over and can be deleted and claimed.
                    File.Open(botlockPath, FileMode.Open, FileAccess.Write).Close();
                    File.Delete(botlockPath);
                    IsActiveImporter = true;
                }
                catch (IOException)
                {
                    // A sharing violation means another instance holds the lock, so this one stays
                    // a backup without an error state.
                    IsActiveImporter = false;
                }
                catch (Exception ex)
                {
                    Log("Active Importer Check Error: " + ex.Message);
                    SetErrorStateOn();
                    IsActiveImporter = false;
                }
            }

            //Attempt the grab/secure our lock file.
            if (IsActiveImporter)
            {
                try
                {
                    if (LockFile != null)
                    {
                        LockFile.Close();
                    }
                    // CreateNew fails if another instance recreated BOTLOCK after the delete
                    // above; that lands in the catch. The handle stays open with FileShare.None
                    // for the life of the process, and that is what blocks the other instances'
                    // probe.
                    LockFile = File.Open(botlockPath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                }
                catch (Exception ex)
                {
                    Log("Lock Attempt Exception: " + ex.Message);
                    SetErrorStateOn();
                    IsActiveImporter = false;
                }
            }

            //Set status icon based on whether or not we have the proper lock.
            if (IsActiveImporter)
            {
                StatusIcon = LitIcon;
                if (!wasActive)
                {
                    // On promotion from backup, the log restarts with the runtime details.
                    Clear();
                    Log("Obtained lock.");
                }
            }
            else
            {
                StatusIcon = GrayIcon;
                if (wasActive)
                {
                    Log("Unable to obtain lock on BOTLOCK file. This instance will therefore act as backup.");
                }
            }

            //Assign status icon
            _notifyIcon.Icon = StatusIcon;

            return IsActiveImporter;
        }

        /// <summary>
        /// Validate the commandline arguments: Caption URL Filter WatchFolder PendingFolder Version ImporterKey
        /// </summary>
        public void ValidateArguments()
        {
            // Needs Args[0] to Args[6]; extra arguments are accepted. Each bad value sets IsError
            // and logs, but checking goes on so every problem is reported.
            if (Args.Length < 7)
            {
                SetErrorStateOn();
                Log("CommandLine arguments are invalid.");
                ErrorWithSyntax("Syntax is:");
            }
            else
            {
                //Setup the window caption
                Text = Text = Text + " (" + Args[0] + ")";

                // URL
                if (!Uri.IsWellFormedUriString(Args[1], UriKind.Absolute))
                {
                    ErrorWithSyntax("URL Value is invalid: " + Args[1]);
                }
                else
                {
                    URL = Args[1];
                }

                //File
                Filter = Args[2];

                //WatchFolder
                if (!Directory.Exists(Args[3]))
                {
                    ErrorWithSyntax("Watchfolder does not exist: " + Args[3]);
                }
                else
                {
                    WatchFolder = Args[3];
                }

                //PendingFolder
                if (!Directory.Exists(Args[4]))
                {
                    ErrorWithSyntax("Pending folder does not exist: " + Args[4]);
                }
                else
                {
                    PendingFolder = Args[4];
                }

                //Version
                if (Args[5].Length != 1 || !"pPSs".Contains(Args[5]))
                {
                    // The length check stops Contains from accepting substrings such as "pP".
                    ErrorWithSyntax("Version must be P for Production or S for Staging.");
                }
                else
                {
                    // Uppercased because ShowRuntimeDetails compares against "P".
                    Version = Args[5].ToUpper();
                }

                //UID
                if (!Guid.TryParse(Args[6], out Guid parsed_uid))
                {
                    ErrorWithSyntax("Importer Key invalid: " + Args[6]);
                }
                else
                {
                    ImporterKey = Args[6];
                }

                if (!IsError)
                {
                    // Only runs when everything is valid, because ShowRuntimeDetails reads
                    // ImporterKey. A GUID string has at least 32 characters, so both 4-character
                    // substrings are in range.
                    ShowRuntimeDetails();
                }
            }
        }

        /// <summary>
        /// hdl is a window handle written as a decimal integer. The tool exits when the process
        /// that owns that window ends.
        /// </summary>
        public void KillSwitchActivate(String hdl)
        {
            //Convert Handle to a pointer.
            long longHdl;
            if (!long.TryParse(hdl, out longHdl))
            {
                SetErrorStateOn();
                Log("Invalid Kill Switch Handle");
                return;
            }
            KillSwitchHandle = new IntPtr(longHdl);

            //Get the Process ID of the main bar
            uint processId;
            GetWindowThreadProcessId(KillSwitchHandle, out processId);
            // GetWindowThreadProcessId yields process id 0 for a handle that is not a window.
            if (processId == 0)
            {
                SetErrorStateOn();
                Log("Invalid Kill Switch Process");
                return;
            }

            KillSwitchProcess = Process.GetProcessById((int)processId);
            // Exited is raised on this form's thread, where Application.Exit ends the message loop (on Mono, called
            // from a pool thread it does not).
            KillSwitchProcess.SynchronizingObject = this;
            // Exited is raised only with EnableRaisingEvents set.
            KillSwitchProcess.EnableRaisingEvents = true;
            KillSwitchProcess.Exited += new EventHandler(KillSwitchProcess_Exited);
        }

        private void KillSwitchProcess_Exited(object sender, EventArgs e)
        {
            Exit();
        }

        public IntPtr KillSwitchHandle { get; set; }

        public Process KillSwitchProcess { get; set; }

        public void ErrorWithSyntax(String message)
        {
            SetErrorStateOn();
            Log(message);
            ShowArgs();
        }

        public bool IsError { get; set; }

        /// <summary>
        /// Print to the output window the details of the runtime configuration.
        /// </summary>
        public void ShowRuntimeDetails()
        {
            Log("URL = " + URL);
            Log("Filter = " + Filter);
            Log("Watch Folder = " + WatchFolder);
            Log("Pending Folder = " + PendingFolder);
            Log("Version = " + (Version == "P" ? "Production" : "Staging"));
            // Shows only the first and last 4 characters, with a fixed 20 asterisks between. For
            // example, a 36-character GUID shows as 4 + 20 + 4 characters.
            Log("ImporterKey = " + ImporterKey.Substring(0, 4) + "********************" + ImporterKey.Substring(ImporterKey.Length - 4));
            Log("=========================================================");
        }

        /// <summary>
        /// Print the acceptable command line args and their meaning.
        /// </summary>
        public void ShowArgs()
        {
            Log(Environment.NewLine + @"RenneVo.FolderWatcher.exe ""Caption"" ""URL"" ""Filter"" ""WatchFolder"" ""PendingFolder"" ""Version"" ""ImporterKey""");
            Log(@"-------------------------------------------------------------------------------------------------------------------------");
            Log(@"*Caption is a short description of the files you are watching like ""Invoices"" and used in batch naming.");
            Log(@"*URL is a URL which points to the specific instance of the CloudRPA runtime that you are using like ""https://cloudrpa.example""");
            Log(@"*Filter is a file matching file matching pattern like ""*.csv""");
            Log(@"*WatchFolder is a path to an existing folder which will be monitored for files");
            Log(@"*PendingFolder is a path to an existing folder which will receive files copied from WatchFolder");
            Log(@"*ImporterKey is a GUID used as a shared secret to connect with an importer");
        }

        private void Log(String logMessage)
        {
            // Each entry starts with a newline, so the log begins with a blank line.
            textBox1.Text = textBox1.Text = textBox1.Text + Environment.NewLine + logMessage;
        }

        public void ExitEventHandler(Object sender, EventArgs e)
        {
            Exit();
        }

        public void Exit()
        {
            Application.Exit();
        }

        public void Clear()
        {
            textBox1.Clear();
            ShowRuntimeDetails();
        }

        /// <summary>
        /// The scan is done in a delayed way, because in case of multiple files arriving
        /// at once, there will be a high volume of events at one time, which will cause resource
        /// starvation.  So if there are multiple events, scans will be collapsed leaving only one.
        /// </summary>
        public void ScanTrigger()
        {
            //only start if the countdown is done;
            if (_countDown == 0)
            {
                // While the countdown runs, further Created events are ignored. Files that arrive
                // meanwhile are still picked up, because Scan lists the folder when the countdown
                // ends.
                _countDown = COUNTDOWNMAX;

                Log("File(s) detected...");
                _notifyIcon.Icon = UnlitIcon;
                // Lets the unlit icon paint before the countdown starts.
                Application.DoEvents();
                timerScanCountdown.Start();
            }
        }

        /// <summary>
        /// Each file goes source → temp → PendingFolder. The source is deleted only after the
        /// destination copy succeeds, and the temp file is always removed. A
        /// file of the same name in PendingFolder is overwritten.
        /// </summary>
        public void Scan()
        {
            bool hasProblems = false;
            // BOTLOCK lives in WatchFolder too. A Filter that matches it makes every scan report
            // it as locked and turn the error state on.
            foreach (string srcFilePath in Directory.GetFiles(WatchFolder, Filter))
            {
                FileInfo fi = new FileInfo(srcFilePath);
                try
                {
                    string tempFilePath = Path.GetTempFileName();
                    try
                    {
                        File.Copy(srcFilePath, tempFilePath, true);
                        string dstFilePath = Path.Combine(PendingFolder, fi.Name);
                        File.Copy(tempFilePath, dstFilePath, true);
                        File.Delete(srcFilePath);
                    }
                    finally
                    {
                        File.Delete(tempFilePath);
                    }
                    Log("    " + fi.Name + " moved.");
                }
                catch (Exception ex)
                {
                    hasProblems = true;
                    // Sharing violations are shortened by matching the exception text.
                    string shortMessage = ex.Message.Contains("another process") ? "Locked by other process" : ex.Message;
                    Log("    ## Error: " + fi.Name + "  failed. " + shortMessage);
                }
            }

            // A scan with no failures, including one with no files, clears any error state, even
            // one set by validation or lock handling.
            if (hasProblems)
            {
                SetErrorStateOn();
            }
            else
            {
                SetErrorStateOff();
            }
        }

        public void SetErrorStateOn()
        {
            if (!IsError)
            {
                // StatusIcon is changed too, so the countdown blink and its end return to the
                // error icon.
                _notifyIcon.Icon = StatusIcon = ErrorIcon;
                IsError = true;
            }
        }

        public void SetErrorStateOff()
        {
            if (IsError)
            {
                _notifyIcon.Icon = StatusIcon = LitIcon;
                IsError = false;
            }
        }

        public void ShowEventHandler(Object sender, EventArgs e)
        {
            ShowIt();
        }

        public void ShowIt()
        {
            // The form is designed at -5000,-5000 with manual placement, so it must be centred to
            // be seen.
            CenterToScreen();
            Visible = true;
            BringToFront();
            // Setting TopMost briefly raises the window above other applications; resetting it
            // keeps it from staying on top.
            TopMost = true;
            Application.DoEvents();
            TopMost = false;
        }

        public void HideIt()
        {
            if (Visible)
            {
                Visible = false;
            }
        }

        private void FolderWatcherForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing by the user only hides the window. Other close reasons, such as
            // Application.Exit, really close it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HideIt();
            }
            else
            {
                // Hiding before Dispose removes the tray icon at once rather than leaving it until
                // the mouse passes over it.
                _notifyIcon.Visible = false; //force removal of icon.
                _notifyIcon.Dispose();
                Application.DoEvents();
            }
        }

        private void fileSystemWatcher1_Created(object sender, FileSystemEventArgs e)
        {
            // Backups ignore folder events; they only start scanning once a timerMain tick wins
            // the lock.
            if (IsActiveImporter)
            {
                ScanTrigger();
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void FolderWatcherForm_Activated(object sender, EventArgs e)
        {
            textBox1.SelectionLength = 0;
        }

        /// <summary>
        /// Runs every 30 s. The holder rescans to catch files the watcher missed. A backup retries
        /// the lock and scans at once if it wins.
        /// </summary>
        private void timerMain_Tick(object sender, EventArgs e)
        {
            //keep active
            if (IsActiveImporter)
            {
                Scan();
            }
            else
            {
                //otherwise see if its our turn.
                if (CheckForActiveImporter())
                {
                    Scan();
                }
            }
        }

        private void timerScannerCountDown_Tick(object sender, EventArgs e)
        {
            _countDown--;

            //toggle icon
            _notifyIcon.Icon = (_notifyIcon.Icon == UnlitIcon) ? StatusIcon : UnlitIcon;
            Application.DoEvents();

            //Stop the timer if we've counted off the requested seconds.
            if (_countDown == 0)
            {
                // The icon is restored before the scan, so an error icon set by Scan is not
                // overwritten.
                _notifyIcon.Icon = StatusIcon;
                timerScanCountdown.Stop();
                Scan();
            }
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerScanCountdown = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerScanCountdown
            // 
            this.timerScanCountdown.Interval = 250;
            this.timerScanCountdown.Tick += new System.EventHandler(this.timerScannerCountDown_Tick);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(532, 319);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 52);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(112, 24);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(112, 24);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Created);
            // 
            // timerMain
            // 
            this.timerMain.Interval = 30000;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // FolderWatcherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 319);
            this.Controls.Add(this.textBox1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.Location = new System.Drawing.Point(-5000, -5000);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderWatcherForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RenneVo Folder Watcher";
            this.Activated += new System.EventHandler(this.FolderWatcherForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FolderWatcherForm_FormClosing);
            this.Load += new System.EventHandler(this.FolderWatcherForm_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
