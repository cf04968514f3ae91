/*
 * Shows a fixed-size window with a web page on its About tab and a generated report on its Status
 * tab, and reports whether the user unlocked it. Prompt builds the form, starts navigation,
 * flashes the form off screen and then shows it as a dialog through Animate.ShowDialogRight.
 * Unlocked becomes true only in LoadCommander, which Configure calls directly when no lock
 * password is set, or which runs after the typed password matches. The constructor subscribes to
 * the service manager's ScanComplete event and FormClosed unsubscribes. Each scan refreshes the
 * Status text from a resource template whose placeholders are replaced with live values.
 */
using System;
using System.Web;
using System.Windows.Forms;

using RenneVo;
using RenneVo.Core.Properties;

namespace RenneVo.Core
{
	public class OEMLockedAboutForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Panel panel1;
		private LinkLabel lnkActivate;
		private Janus.Windows.UI.Tab.UITab uiTab1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private TextBox textBoxStatus;
		private WebBrowser webBrowser1;
		/// <summary>
		/// Time of the last UpdateStatus call; GetScanTime measures the delay since then.
		/// </summary>
		private DateTime lastScan = DateTime.Now;
		private LinkLabel linkLabelConfigure;
		private Panel panelPassword;
		private TextBox textBoxPassword;
		private Label label1;
		private Label lblScanTime;

		public OEMLockedAboutForm()
		{
			InitializeComponent();
			DoubleBuffered = true; // Avoids flickering
			lnkActivate.Visible = RxLicense.Current.IsTrial;
			linkLabelConfigure.Visible = !CommanderOptions.Current.HideLink;

			// Removed again in OEMLockedAboutForm_FormClosed, so the event stops calling into a
			// closed form.
			CommanderServiceManager.Current.ScanComplete += Current_ScanComplete;
		}

		/// <summary>
		/// This version lets you see an arbitrary url
		/// </summary>
		/// <param name="prodName"></param>
		/// <param name="url"></param>
		/// <param name="icon"></param>
		/// <returns></returns>
		public static bool Prompt(string prodName, string url, System.Drawing.Icon icon)
		{
			var form = new OEMLockedAboutForm();
			form.Text = form.ProdName = prodName;
			form.webBrowser1.Navigate(new Uri(url));
			form.webBrowser1.WebBrowserShortcutsEnabled = false;
			form.Icon = icon;
			form.StartPosition = FormStartPosition.Manual;
			// Off screen, the Show, DoEvents and Hide steps create the window and process pending
			// messages, including the navigation just started, without the user seeing it.
			form.Location = new System.Drawing.Point(-500, -500);
			form.Show();
			Application.DoEvents();
			form.Hide();
			Animate.ShowDialogRight(form);

			// Still false unless LoadCommander ran before the dialog closed.
			return form.Unlocked;
		}

		private void OEMLockedAboutForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F12)
				Configure();
		}

		public void Configure()
		{
			// A set password only reveals the panel; unlocking then waits for Enter in
			// textBoxPassword_KeyDown. A null or empty password unlocks at once.
			if (!string.IsNullOrEmpty(CommanderOptions.Current.LockPassword))
			{
				ShowPassword();
				return;
			}

			LoadCommander();
		}

		public void LoadCommander()
		{
			// Set before Close so that Prompt reads true once the dialog returns.
			Unlocked = true;
			CompactMode.On = false;
			Close();
		}

		public bool Unlocked { get; set; }

		public string ProdName { get; set; }

		private void linkLabelRXWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Open("http://vendor.example/oemlanding.asp?licensor=" + HttpUtility.UrlEncode(ProdName));
		}

		private static string GetDefaultBrowser()
		{
			Microsoft.Win32.RegistryKey rk = null;
			try
			{
				rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);
				if (rk == null)
					return null;
				// Takes the key's default command, lowercased and with its quotes removed, and
				// cuts it after the last ".exe". For example, "\"C:\\B\\b.exe\" -- \"%1\"" becomes
				// "c:\b\b.exe -- %1" and then "c:\b\b.exe".
				var s = rk.GetValue(null).ToString().ToLower().Replace("\"", "");
				return s.EndsWith("exe") ? s : s.Substring(0, s.LastIndexOf(".exe") + 4);
			}
			finally
			{
				// Runs on both return paths and when an exception is thrown, so the key is always
				// closed.
				if (rk != null)
					rk.Close();
			}
		}

		/// <summary>
		/// Opens any URL in the client system's default Web browser.
		/// </summary>
		/// <param name="url"></param>
		public static void Open(string url)
		{
			// Null means the registry key was absent, and nothing is launched.
			string defaultBrowserPath = GetDefaultBrowser();
			if (defaultBrowserPath == null)
				return;
			var info = new System.Diagnostics.ProcessStartInfo(defaultBrowserPath, url) { Verb = "open" };
			System.Diagnostics.Process.Start(info);
		}

		/// <summary>
		/// Prompts the user to check their software licenses.
		/// </summary>
		private void lnkActivate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PromptForActivate();
		}

		/// <summary>
		/// Prompts the user to check their software licenses.
		/// </summary>
		public void PromptForActivate()
		{
			// A null result leaves the current license in place.
			RxLicense license = AssetManager.Current.ActivateUserLicense();
			if (license != null)
				RxLicense.Current = license;
		}

		private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Browser.Open(e.LinkText);
		}

		private void linkLabelConfigure_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Configure();
		}

		private void textBoxPassword_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Stops the Enter key from also reaching the text box as input.
				e.SuppressKeyPress = true;

				// Only the typed text is lowercased before the comparison. On a mismatch the panel
				// hides and clears, so the user must press F12 or Configure again.
				if (textBoxPassword.Text.ToLower() == CommanderOptions.Current.LockPassword)
					LoadCommander();
				else
					HidePassword();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				HidePassword();
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Handles F12 and Escape while the browser has focus, matching the form's own KeyDown
		/// handler.
		/// </summary>
		private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.F12)
			{
				Configure();
				return;
			}
			if (e.KeyCode == Keys.Escape)
				HidePassword();
		}

		/// <summary>
		/// Moving focus away discards whatever was typed.
		/// </summary>
		private void textBoxPassword_Leave(object sender, EventArgs e)
		{
			HidePassword();
		}

		private void ShowPassword()
		{
			panelPassword.Visible = true;
			textBoxPassword.Focus();
		}

		private void HidePassword()
		{
			panelPassword.Visible = false;
			textBoxPassword.Text = "";
		}

		private void Current_ScanComplete(object sender, CommanderService.ScanCompleteEventArgs e)
		{
			// The event can arrive on another thread, and Invoke runs UpdateStatus on the form's
			// thread before returning.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(UpdateStatus));
				return;
			}
			UpdateStatus();
		}

		public void UpdateStatus()
		{
			// The report is rebuilt only while the Status tab (index 1) is shown or the box is
			// still empty. The first scan fills it, and later scans while the About tab is shown
			// skip the work. lastScan is updated in either case.
			if (uiTab1.SelectedIndex == 1 || textBoxStatus.TextLength == 0)
			{
				lblScanTime.Text = GetScanTime();

				// Each {TOKEN} is replaced in turn; a token the template lacks leaves the text
				// unchanged.
				var s = Resources.StatusTemplate;
				s = s.Replace("{APPSPACES}", GetAppspaces());
				s = s.Replace("{REGWINS}", GetRegWins());
				s = s.Replace("{ACTIONS}", GetActions());
				s = s.Replace("{ACTIONSRUN}", ActionEngine.ActionCounterFetch().ToString());
				s = s.Replace("{VERSION}", System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString());
				s = s.Replace("{INSTALLFOLDER}", Application.StartupPath);
				s = s.Replace("{USERAPPDATA}", Application.LocalUserAppDataPath);
				s = s.Replace("{FINGERPRINT}", Fingerprint.GenerateHash());
				s = s.Replace("{PUBLISHER}", AssetManager.Current.Publisher);
				s = s.Replace("{MAINCOPYRIGHT}", AssetManager.Current.MainCopyright);
				s = s.Replace("{ADDLCOPYRIGHT}", RxLicense.Current.OtherCopyrights);
				s = s.Replace("{ASSETMANAGERHELPTEXT}", AssetManager.Current.Provider.GetHelpText());
				s = s.Replace("{PACKAGE}",GetPackage());
				textBoxStatus.Text = s;
			}

			lastScan = DateTime.Now;
		}

		public string GetPackage()
		{
			// Returns the InstalledPackage value, or CommanderFullName when that value is missing.
			// Returns "N/A" when no machine registry is available.
			if (RxRegistry.LocalMachine != null)
				return (string)RxRegistry.LocalMachine.GetValue("InstalledPackage", AssetManager.Current.CommanderFullName);
			return "N/A";
		}

		/// <summary>
		/// Returns true at the first pair where one of rw's mappings matches a mapping the action
		/// requires.
		/// </summary>
		bool IsAnyMappingBoundToAction(RegWin rw, Action action)
		{
			foreach (var map in rw.Mappings)
				foreach (var mapping in action.StartByMapping.RequiredMappings)
					if (map.IsURIMatch(mapping))
						return true;
			return false;
		}

		/// <summary>
		/// Returns true when any RegWin the action requires matches rw.Key through CompareURI.
		/// </summary>
		bool IsRegWinBoundToAction(RegWin rw, Action action)
		{
			foreach (var s in action.StartByRegWin.RequiredRegWins)
				if (Utility.CompareURI(s, rw.Key))
					return true;
			return false;
		}

		/// <summary>
		/// Builds "ID info" for each action and prefixes "*" when some available scanner RegWin
		/// starts it. The breaks keep it to one star. With actions A and B where only A is bound,
		/// the result is "*A infoA, B infoB".
		/// </summary>
		private string GetActions()
		{
			var list = new System.Collections.Generic.List<string>();
			foreach (var action in CommanderServiceManager.Current.ActionManager.Actions)
			{
				string y = action.ID + " " + AssetManager.Current.GetAdditionalInfo(action.URL, true);
				foreach (var rw in CommanderServiceManager.Current.AppspaceManager.GetScannerRegWins())
				{
					if (!rw.IsAvailable)
						continue;

					if (action.StartByMapping != null && IsAnyMappingBoundToAction(rw, action))
					{
						y = '*' + y;
						break;
					}

					if (action.StartByRegWin != null && IsRegWinBoundToAction(rw, action))
					{
						y = '*' + y;
						break;
					}
				}

				list.Add(y);
			}
			return Utility.ArrayToDelimitedString(list.ToArray(), ", ");
		}
		/// <summary>
		/// A star marks each available RegWin, for example "*w1, w2".
		/// </summary>
		private string GetRegWins()
		{
			var list = new System.Collections.Generic.List<string>();
			foreach (var rw in CommanderServiceManager.Current.AppspaceManager.GetScannerRegWins())
			{
				string y = (rw.IsAvailable ? "*" : "");
				list.Add(y + rw.ID);
			}
			return Utility.ArrayToDelimitedString(list.ToArray(), ", ");
		}
		private string GetAppspaces()
		{
			var list = new System.Collections.Generic.List<string>();
			foreach (var appspace in CommanderServiceManager.Current.AppspaceManager.Appspaces)
			{
				list.Add(appspace.ID + " " + AssetManager.Current.GetAdditionalInfo(appspace.URL, true));
			}
			return Utility.ArrayToDelimitedString(list.ToArray(), ", ");
		}

		/// <summary>
		/// Computes the time elapsed past the scanner interval. With 1300 ms since the last scan
		/// and an interval of 1000 ms, the label shows "300 ms". It is empty when the result is 0
		/// or less, or when the Status tab is not selected.
		/// </summary>
		private string GetScanTime()
		{
			var ms = 
				(int)(DateTime.Now - lastScan).TotalMilliseconds
				- CommanderOptions.Current.ScannerInterval;

			return ms <= 0 || !uiTabPage2.Selected 
				? "" : (ms).ToString() + " ms";
		}

		private void textBoxStatus_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Unsubscribes before disposing, so no further scan can call into the form.
		/// </summary>
		private void OEMLockedAboutForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			CommanderServiceManager.Current.ScanComplete -= Current_ScanComplete;
			if (!IsDisposed)
				Dispose();
		}

		/// <summary>
		/// The scan time is only meaningful on the Status tab, so it is cleared on About.
		/// </summary>
		private void uiTab1_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			if (uiTabPage1.Selected)
				lblScanTime.Text = "";
		}

		#region Designer Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.lblScanTime = new System.Windows.Forms.Label();
			this.lnkActivate = new System.Windows.Forms.LinkLabel();
			this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.linkLabelConfigure = new System.Windows.Forms.LinkLabel();
			this.panelPassword = new System.Windows.Forms.Panel();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
			this.uiTab1.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			this.panelPassword.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.lblScanTime);
			this.panel1.Controls.Add(this.lnkActivate);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(4, 225);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(513, 14);
			this.panel1.TabIndex = 1;
			// 
			// lblScanTime
			// 
			this.lblScanTime.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblScanTime.Location = new System.Drawing.Point(435, 1);
			this.lblScanTime.Name = "lblScanTime";
			this.lblScanTime.Size = new System.Drawing.Size(63, 13);
			this.lblScanTime.TabIndex = 3;
			this.lblScanTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lnkActivate
			// 
			this.lnkActivate.AutoSize = true;
			this.lnkActivate.Location = new System.Drawing.Point(3, 1);
			this.lnkActivate.Name = "lnkActivate";
			this.lnkActivate.Size = new System.Drawing.Size(85, 13);
			this.lnkActivate.TabIndex = 2;
			this.lnkActivate.TabStop = true;
			this.lnkActivate.Text = "Activate License";
			this.lnkActivate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkActivate_LinkClicked);
			// 
			// uiTab1
			// 
			this.uiTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiTab1.Location = new System.Drawing.Point(4, 4);
			this.uiTab1.Name = "uiTab1";
			this.uiTab1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.Custom;
			this.uiTab1.OfficeCustomColor = System.Drawing.Color.White;
			this.uiTab1.ShowFocusRectangle = false;
			this.uiTab1.Size = new System.Drawing.Size(513, 221);
			this.uiTab1.TabIndex = 3;
			this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage1,
            this.uiTabPage2});
			this.uiTab1.UseThemes = false;
			this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.VS2005;
			this.uiTab1.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.uiTab1_SelectedTabChanged);
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this.webBrowser1);
			this.uiTabPage1.Location = new System.Drawing.Point(1, 21);
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Size = new System.Drawing.Size(511, 199);
			this.uiTabPage1.TabStop = true;
			this.uiTabPage1.Text = " About ";
			// 
			// webBrowser1
			// 
			this.webBrowser1.Location = new System.Drawing.Point(5, 4);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.ScriptErrorsSuppressed = true;
			this.webBrowser1.Size = new System.Drawing.Size(501, 190);
			this.webBrowser1.TabIndex = 0;
			this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
			this.webBrowser1.WebBrowserShortcutsEnabled = false;
			this.webBrowser1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser1_PreviewKeyDown);
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this.textBoxStatus);
			this.uiTabPage2.Location = new System.Drawing.Point(1, 21);
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.Size = new System.Drawing.Size(511, 199);
			this.uiTabPage2.TabStop = true;
			this.uiTabPage2.Text = " Status ";
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxStatus.Location = new System.Drawing.Point(9, 12);
			this.textBoxStatus.Multiline = true;
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.Size = new System.Drawing.Size(488, 185);
			this.textBoxStatus.TabIndex = 3;
			this.textBoxStatus.TabStop = false;
			this.textBoxStatus.WordWrap = false;
			// 
			// linkLabelConfigure
			// 
			this.linkLabelConfigure.AutoSize = true;
			this.linkLabelConfigure.Location = new System.Drawing.Point(449, 7);
			this.linkLabelConfigure.Name = "linkLabelConfigure";
			this.linkLabelConfigure.Size = new System.Drawing.Size(54, 13);
			this.linkLabelConfigure.TabIndex = 4;
			this.linkLabelConfigure.TabStop = true;
			this.linkLabelConfigure.Text = "Configure";
			this.linkLabelConfigure.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelConfigure_LinkClicked);
			// 
			// panelPassword
			// 
			this.panelPassword.Controls.Add(this.textBoxPassword);
			this.panelPassword.Controls.Add(this.label1);
			this.panelPassword.Location = new System.Drawing.Point(279, 2);
			this.panelPassword.Name = "panelPassword";
			this.panelPassword.Size = new System.Drawing.Size(238, 20);
			this.panelPassword.TabIndex = 5;
			this.panelPassword.Visible = false;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPassword.Dock = System.Windows.Forms.DockStyle.Left;
			this.textBoxPassword.Location = new System.Drawing.Point(85, 0);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(138, 20);
			this.textBoxPassword.TabIndex = 1;
			this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
			this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Password:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// OEMLockedAboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(521, 243);
			this.Controls.Add(this.panelPassword);
			this.Controls.Add(this.linkLabelConfigure);
			this.Controls.Add(this.uiTab1);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OEMLockedAboutForm";
			this.Padding = new System.Windows.Forms.Padding(4);
			this.Text = "About XXXXXXXXXXXXXXXXXXXX";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OEMLockedAboutForm_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OEMLockedAboutForm_KeyDown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
			this.uiTab1.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.uiTabPage2.ResumeLayout(false);
			this.uiTabPage2.PerformLayout();
			this.panelPassword.ResumeLayout(false);
			this.panelPassword.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
