using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Automation;
using System.IO;
using RenneVo.Core;
using static RenneVo.Core.Serializers;
using RenneVo.Extensibility;
using RenneVo.Scripting.Actions;

namespace RenneVo.Commander
{
	public class CommanderForm : System.Windows.Forms.Form, ISleepTarget, IMenuExtensionContext, IXModelContext
	{
		#region Designer Controls
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommand CommandFile;
		private Janus.Windows.UI.CommandBars.UICommand CommandFile1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileExit;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileExit2;
		private Janus.Windows.UI.CommandBars.UICommand CommandSystemTrayOpen;
		private Janus.Windows.UI.CommandBars.UICommand CommandSystemTrayOpen1;
		private System.Windows.Forms.ContextMenu contextMenuTray;
		private System.Windows.Forms.MenuItem contextMenuItemTrayOpen;
		private System.Windows.Forms.MenuItem contextMenuItemTrayExit;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelp;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelp1;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpAbout;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpAbout1;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileExit1;
		private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBarMenuBar;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileNew2;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileOpen2;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileManager1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileOptions;
		private Janus.Windows.UI.CommandBars.UICommand Separator3;
		private Janus.Windows.UI.StatusBar.UIStatusBarPanel _scannerPanel;
		private System.Windows.Forms.PictureBox pictureBoxMC;
		private Janus.Windows.UI.CommandBars.UICommand CommandMC2;
		private System.Windows.Forms.PictureBox pictureBoxBanner;
		private Janus.Windows.UI.CommandBars.UICommand CommandMC1;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpLoadMyCRM;
		private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenuHistory;
		private Janus.Windows.UI.CommandBars.UICommand CommandTools1;
		private Janus.Windows.UI.CommandBars.UICommand CommandTools;
		private Janus.Windows.UI.CommandBars.UICommand CommandLoadAppspaceEditor;
		private Janus.Windows.UI.CommandBars.UICommand CommandLoadAppspaceEditor1;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpLoadMyCRM2;
		private Janus.Windows.UI.CommandBars.UICommand Separator6;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileOptions1;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileWallet1;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand CommandLoadAppspaceEditor2;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpLoadMyCRM3;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpDiagnostics1;
		private Janus.Windows.UI.CommandBars.UICommand Separator5;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileOptions2;
		private Janus.Windows.UI.Tab.UITab uiTabMain;
		private System.Diagnostics.EventLog eventLog1;
		private System.Windows.Forms.ImageList imageList1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageOnline;
		private System.Windows.Forms.WebBrowser rxoBrowser;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageAppspaces;
		private System.Windows.Forms.Panel panelAlertBanner;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelTabSpacer;
		private AppspaceManagerControl appspaceManagerControl1;
		private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenuRegWinButton;
		private Janus.Windows.UI.CommandBars.UICommand CommandRegWinButtonHeader;
		private Janus.Windows.UI.CommandBars.UICommand CommandRegWinButtonHeader1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadXModelEditor1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadXModelEditor;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.MenuItem contextMenuItemLoadAE;
		private System.Windows.Forms.MenuItem contextMenuItemMy;
		private System.Windows.Forms.MenuItem contextMenuItemXE;
		private System.Windows.Forms.MenuItem menuItemSep1;
		private System.Windows.Forms.MenuItem contextMenuItemSep3;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadScannerLog1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadScannerLog;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadMGAExpress;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadMGAExpress1;
		private Janus.Windows.UI.CommandBars.UICommand Separator4;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpHelp1;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpHelp;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageActions;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox12;
		private ActionManagerControl actionManagerControl1;
		private System.Windows.Forms.Panel panel6;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadActionEditor1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadActionEditor;
		private System.Windows.Forms.MenuItem contextMenuItemAction;
		private System.Windows.Forms.MenuItem menuItemDevSep;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileReload1;
		private Janus.Windows.UI.CommandBars.UICommand Separator7;
		private Janus.Windows.UI.CommandBars.UICommand CommandFileReload;
		private System.Windows.Forms.MenuItem contextMenuItemSL;
		private System.Windows.Forms.MenuItem contextMenuItemMGA;
		private System.Windows.Forms.MenuItem contextMenuItemSep2;
		private Janus.Windows.UI.CommandBars.UICommand CommandExportConfiguration1;
		private Janus.Windows.UI.CommandBars.UICommand CommandExportConfiguration;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadMyCRMWeb1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadMyCRMWeb;
		private System.Windows.Forms.MenuItem contextMenuItemMyCRMWeb;
		private System.Windows.Forms.MenuItem contextMenuItemMyCRMLegacy;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadMyCRMLegacy;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadMyCRMLegacy1;
		private System.Windows.Forms.MenuItem contextMenuItemUILockedAbout;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpActivate1;
		private Janus.Windows.UI.CommandBars.UICommand CommandHelpActivate;
		private Janus.Windows.UI.CommandBars.UICommand CommandImportConfiguration1;
		private Janus.Windows.UI.CommandBars.UICommand SeparatorExtension;
		private Janus.Windows.UI.CommandBars.UICommand CommandImportConfiguration;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadPackageEditor1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadPackageEditor;
		private System.Windows.Forms.MenuItem contextMenuItemPE;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsMenuExtension1;
		private Janus.Windows.UI.CommandBars.UICommand Separator9;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsMenuExtension;
        private System.Windows.Forms.Panel panel2;
		private Janus.Windows.UI.CommandBars.UICommand CommandUserAppDataFolder1;
		private Janus.Windows.UI.CommandBars.UICommand CommandUserAppDataFolder;
        private System.Windows.Forms.Panel panel7;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadBlockEditor1;
		private Janus.Windows.UI.CommandBars.UICommand CommandToolsLoadBlockEditor;
		private System.Windows.Forms.MenuItem contextMenuItemBlockEditor;
		#endregion

		#region Instance variables
		Process _procAE;
		Process _procPE;
		Process _procMGA;
		Process _procAction;
		Process _procBlockEditor;
		Process _procXE;
		Process _procMyCRM;
		Process _procMyCRMLegacy;
		static CommanderForm _current = null;
		int _spaceCount = 1;
		private bool _initRequiresCompletion=false;

		/// <summary>
		/// Used to block access to to the UI when we need the UI to fully load without any interaction
		/// </summary>
		BlockPanel _blockPanel=null;
		bool _restoreTrayIcon = false;
		bool _inSystemTray = true;		
		#endregion

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Win Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel _scannerRunning = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel _progressPanel = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommanderForm));
			this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.uiCommandBarMenuBar = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.CommandFile1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFile");
			this.CommandTools1 = new Janus.Windows.UI.CommandBars.UICommand("CommandTools");
			this.CommandHelp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelp");
			this.CommandSystemTrayOpen = new Janus.Windows.UI.CommandBars.UICommand("CommandSystemTrayOpen");
			this.CommandFile = new Janus.Windows.UI.CommandBars.UICommand("CommandFile");
			this.CommandFileReload1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileReload");
			this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandFileExit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
			this.CommandFileExit = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
			this.CommandHelp = new Janus.Windows.UI.CommandBars.UICommand("CommandHelp");
			this.CommandHelpHelp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpHelp");
			this.CommandHelpActivate1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpActivate");
			this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandHelpAbout1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpAbout");
			this.CommandHelpAbout = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpAbout");
			this.CommandFileOptions = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOptions");
			this.CommandHelpLoadMyCRM = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpLoadMyCRM");
			this.CommandTools = new Janus.Windows.UI.CommandBars.UICommand("CommandTools");
			this.CommandHelpLoadMyCRM3 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpLoadMyCRM");
			this.CommandToolsLoadMyCRMWeb1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadMyCRMWeb");
			this.CommandToolsLoadMyCRMLegacy1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadMyCRMLegacy");
			this.CommandToolsLoadMGAExpress1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadMGAExpress");
			this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandLoadAppspaceEditor2 = new Janus.Windows.UI.CommandBars.UICommand("CommandLoadAppspaceEditor");
			this.CommandToolsLoadActionEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadActionEditor");
			this.CommandToolsLoadXModelEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadXModelEditor");
			this.CommandToolsLoadBlockEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadBlockEditor");
			this.CommandToolsLoadPackageEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadPackageEditor");
			this.CommandToolsLoadScannerLog1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadScannerLog");
			this.CommandUserAppDataFolder1 = new Janus.Windows.UI.CommandBars.UICommand("CommandUserAppDataFolder");
			this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandImportConfiguration1 = new Janus.Windows.UI.CommandBars.UICommand("CommandImportConfiguration");
			this.CommandExportConfiguration1 = new Janus.Windows.UI.CommandBars.UICommand("CommandExportConfiguration");
			this.SeparatorExtension = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandToolsMenuExtension1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsMenuExtension");
			this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandFileOptions2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOptions");
			this.CommandLoadAppspaceEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandLoadAppspaceEditor");
			this.CommandRegWinButtonHeader = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinButtonHeader");
			this.CommandToolsLoadXModelEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadXModelEditor");
			this.CommandToolsLoadScannerLog = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadScannerLog");
			this.CommandToolsLoadMGAExpress = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadMGAExpress");
			this.CommandHelpHelp = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpHelp");
			this.CommandToolsLoadActionEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadActionEditor");
			this.CommandFileReload = new Janus.Windows.UI.CommandBars.UICommand("CommandFileReload");
			this.CommandExportConfiguration = new Janus.Windows.UI.CommandBars.UICommand("CommandExportConfiguration");
			this.CommandToolsLoadMyCRMWeb = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadMyCRMWeb");
			this.CommandToolsLoadMyCRMLegacy = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadMyCRMLegacy");
			this.CommandHelpActivate = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpActivate");
			this.CommandImportConfiguration = new Janus.Windows.UI.CommandBars.UICommand("CommandImportConfiguration");
			this.CommandToolsLoadPackageEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadPackageEditor");
			this.CommandToolsMenuExtension = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsMenuExtension");
			this.CommandUserAppDataFolder = new Janus.Windows.UI.CommandBars.UICommand("CommandUserAppDataFolder");
			this.CommandToolsLoadBlockEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsLoadBlockEditor");
			this.uiContextMenuHistory = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.uiContextMenuRegWinButton = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.CommandRegWinButtonHeader1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinButtonHeader");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.pictureBoxMC = new System.Windows.Forms.PictureBox();
			this.CommandSystemTrayOpen1 = new Janus.Windows.UI.CommandBars.UICommand("CommandSystemTrayOpen");
			this.CommandFileExit2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuTray = new System.Windows.Forms.ContextMenu();
			this.contextMenuItemUILockedAbout = new System.Windows.Forms.MenuItem();
			this.contextMenuItemTrayOpen = new System.Windows.Forms.MenuItem();
			this.menuItemSep1 = new System.Windows.Forms.MenuItem();
			this.contextMenuItemMy = new System.Windows.Forms.MenuItem();
			this.contextMenuItemMyCRMWeb = new System.Windows.Forms.MenuItem();
			this.contextMenuItemMyCRMLegacy = new System.Windows.Forms.MenuItem();
			this.contextMenuItemMGA = new System.Windows.Forms.MenuItem();
			this.contextMenuItemSep2 = new System.Windows.Forms.MenuItem();
			this.contextMenuItemSL = new System.Windows.Forms.MenuItem();
			this.menuItemDevSep = new System.Windows.Forms.MenuItem();
			this.contextMenuItemLoadAE = new System.Windows.Forms.MenuItem();
			this.contextMenuItemAction = new System.Windows.Forms.MenuItem();
			this.contextMenuItemBlockEditor = new System.Windows.Forms.MenuItem();
			this.contextMenuItemXE = new System.Windows.Forms.MenuItem();
			this.contextMenuItemPE = new System.Windows.Forms.MenuItem();
			this.contextMenuItemSep3 = new System.Windows.Forms.MenuItem();
			this.contextMenuItemTrayExit = new System.Windows.Forms.MenuItem();
			this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.CommandFileNew2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileNew");
			this.CommandFileOpen2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOpen");
			this.CommandFileManager1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileManager");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandMC2 = new Janus.Windows.UI.CommandBars.UICommand("CommandMC");
			this.pictureBoxBanner = new System.Windows.Forms.PictureBox();
			this.CommandMC1 = new Janus.Windows.UI.CommandBars.UICommand("CommandMC");
			this.CommandLoadAppspaceEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandLoadAppspaceEditor");
			this.CommandHelpLoadMyCRM2 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpLoadMyCRM");
			this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandFileOptions1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOptions");
			this.CommandFileWallet1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileWallet");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.CommandHelpDiagnostics1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpDiagnostics");
			this.uiTabMain = new Janus.Windows.UI.Tab.UITab();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.uiTabPageOnline = new Janus.Windows.UI.Tab.UITabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rxoBrowser = new System.Windows.Forms.WebBrowser();
			this.panelAlertBanner = new System.Windows.Forms.Panel();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.uiTabPageAppspaces = new Janus.Windows.UI.Tab.UITabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.appspaceManagerControl1 = new AppspaceManagerControl();
			this.panel4 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.uiTabPageActions = new Janus.Windows.UI.Tab.UITabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.actionManagerControl1 = new ActionManagerControl();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.eventLog1 = new System.Diagnostics.EventLog();
			this.panelTabSpacer = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMenuBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenuHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenuRegWinButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiTabMain)).BeginInit();
			this.uiTabMain.SuspendLayout();
			this.uiTabPageOnline.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelAlertBanner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.uiTabPageAppspaces.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			this.uiTabPageActions.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
			this.panelTabSpacer.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiCommandManager1
			// 
			this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.True;
			this.uiCommandManager1.AlwaysShowFullMenus = true;
			this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBarMenuBar});
			this.uiCommandManager1.CommandBarsFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandSystemTrayOpen,
            this.CommandFile,
            this.CommandFileExit,
            this.CommandHelp,
            this.CommandHelpAbout,
            this.CommandFileOptions,
            this.CommandHelpLoadMyCRM,
            this.CommandTools,
            this.CommandLoadAppspaceEditor,
            this.CommandRegWinButtonHeader,
            this.CommandToolsLoadXModelEditor,
            this.CommandToolsLoadScannerLog,
            this.CommandToolsLoadMGAExpress,
            this.CommandHelpHelp,
            this.CommandToolsLoadActionEditor,
            this.CommandFileReload,
            this.CommandExportConfiguration,
            this.CommandToolsLoadMyCRMWeb,
            this.CommandToolsLoadMyCRMLegacy,
            this.CommandHelpActivate,
            this.CommandImportConfiguration,
            this.CommandToolsLoadPackageEditor,
            this.CommandToolsMenuExtension,
            this.CommandUserAppDataFolder,
            this.CommandToolsLoadBlockEditor});
			this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenuHistory,
            this.uiContextMenuRegWinButton});
			this.uiCommandManager1.EditContextMenu.Key = "";
			this.uiCommandManager1.Id = new System.Guid("f761bd45-5020-4c79-9feb-8aa7c1554b06");
			this.uiCommandManager1.LeftRebar = this.LeftRebar1;
			this.uiCommandManager1.LockCommandBars = true;
			this.uiCommandManager1.RightRebar = this.RightRebar1;
			this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.ShowQuickCustomizeMenu = false;
			this.uiCommandManager1.TopRebar = this.TopRebar1;
			this.uiCommandManager1.UseThemes = false;
			this.uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.uiCommandManager1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandClick);
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.uiCommandManager1;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 479);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size(244, 0);
			// 
			// uiCommandBarMenuBar
			// 
			this.uiCommandBarMenuBar.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandBarMenuBar.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
			this.uiCommandBarMenuBar.CommandManager = this.uiCommandManager1;
            this.uiCommandBarMenuBar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandFile1,
            this.CommandTools1,
            this.CommandHelp1});
			this.uiCommandBarMenuBar.CommandsStateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
			this.uiCommandBarMenuBar.FloatingSize = new System.Drawing.Size(110, 40);
			this.uiCommandBarMenuBar.FormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uiCommandBarMenuBar.FormatStyle.BackColorGradient = System.Drawing.SystemColors.ControlLightLight;
			this.uiCommandBarMenuBar.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.None;
			this.uiCommandBarMenuBar.Key = "MenuBar";
			this.uiCommandBarMenuBar.Location = new System.Drawing.Point(0, 0);
			this.uiCommandBarMenuBar.Name = "uiCommandBarMenuBar";
			this.uiCommandBarMenuBar.RowIndex = 0;
			this.uiCommandBarMenuBar.Size = new System.Drawing.Size(381, 22);
			this.uiCommandBarMenuBar.Text = "MenuBar";
			this.uiCommandBarMenuBar.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandBarMenuBar.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
			// 
			// CommandFile1
			// 
			this.CommandFile1.Key = "CommandFile";
			this.CommandFile1.Name = "CommandFile1";
			// 
			// CommandTools1
			// 
			this.CommandTools1.Key = "CommandTools";
			this.CommandTools1.Name = "CommandTools1";
			// 
			// CommandHelp1
			// 
			this.CommandHelp1.Key = "CommandHelp";
			this.CommandHelp1.Name = "CommandHelp1";
			// 
			// CommandSystemTrayOpen
			// 
			this.CommandSystemTrayOpen.Key = "CommandSystemTrayOpen";
			this.CommandSystemTrayOpen.Name = "CommandSystemTrayOpen";
			this.CommandSystemTrayOpen.Text = "&Open Commander";
			// 
			// CommandFile
			// 
            this.CommandFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandFileReload1,
            this.Separator7,
            this.CommandFileExit1});
			this.CommandFile.Key = "CommandFile";
			this.CommandFile.Name = "CommandFile";
			this.CommandFile.Text = "&File";
			// 
			// CommandFileReload1
			// 
			this.CommandFileReload1.Key = "CommandFileReload";
			this.CommandFileReload1.Name = "CommandFileReload1";
			// 
			// Separator7
			// 
			this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator7.Key = "Separator";
			this.Separator7.Name = "Separator7";
			// 
			// CommandFileExit1
			// 
			this.CommandFileExit1.Key = "CommandFileExit";
			this.CommandFileExit1.Name = "CommandFileExit1";
			// 
			// CommandFileExit
			// 
			this.CommandFileExit.Key = "CommandFileExit";
			this.CommandFileExit.Name = "CommandFileExit";
			this.CommandFileExit.Text = "E&xit";
			// 
			// CommandHelp
			// 
            this.CommandHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandHelpHelp1,
            this.CommandHelpActivate1,
            this.Separator3,
            this.CommandHelpAbout1});
			this.CommandHelp.Key = "CommandHelp";
			this.CommandHelp.Name = "CommandHelp";
			this.CommandHelp.Text = "&Help";
			this.CommandHelp.Popup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandHelp_Popup);
			// 
			// CommandHelpHelp1
			// 
			this.CommandHelpHelp1.Key = "CommandHelpHelp";
			this.CommandHelpHelp1.Name = "CommandHelpHelp1";
			// 
			// CommandHelpActivate1
			// 
			this.CommandHelpActivate1.Key = "CommandHelpActivate";
			this.CommandHelpActivate1.Name = "CommandHelpActivate1";
			// 
			// Separator3
			// 
			this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator3.Key = "Separator";
			this.Separator3.Name = "Separator3";
			// 
			// CommandHelpAbout1
			// 
			this.CommandHelpAbout1.Key = "CommandHelpAbout";
			this.CommandHelpAbout1.Name = "CommandHelpAbout1";
			// 
			// CommandHelpAbout
			// 
			this.CommandHelpAbout.Key = "CommandHelpAbout";
			this.CommandHelpAbout.Name = "CommandHelpAbout";
			this.CommandHelpAbout.Text = "&About...";
			// 
			// CommandFileOptions
			// 
			this.CommandFileOptions.Key = "CommandFileOptions";
			this.CommandFileOptions.Name = "CommandFileOptions";
			this.CommandFileOptions.Text = "&Options...";
			// 
			// CommandHelpLoadMyCRM
			// 
			this.CommandHelpLoadMyCRM.Key = "CommandHelpLoadMyCRM";
			this.CommandHelpLoadMyCRM.Name = "CommandHelpLoadMyCRM";
			this.CommandHelpLoadMyCRM.Text = "Load &MyCRM Sample Application";
			// 
			// CommandTools
			// 
            this.CommandTools.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandHelpLoadMyCRM3,
            this.CommandToolsLoadMyCRMWeb1,
            this.CommandToolsLoadMyCRMLegacy1,
            this.CommandToolsLoadMGAExpress1,
            this.Separator4,
            this.CommandLoadAppspaceEditor2,
            this.CommandToolsLoadActionEditor1,
            this.CommandToolsLoadXModelEditor1,
            this.CommandToolsLoadBlockEditor1,
            this.CommandToolsLoadPackageEditor1,
            this.CommandToolsLoadScannerLog1,
            this.CommandUserAppDataFolder1,
            this.Separator5,
            this.CommandImportConfiguration1,
            this.CommandExportConfiguration1,
            this.SeparatorExtension,
            this.CommandToolsMenuExtension1,
            this.Separator9,
            this.CommandFileOptions2});
			this.CommandTools.Key = "CommandTools";
			this.CommandTools.Name = "CommandTools";
			this.CommandTools.Text = "&Tools";
			this.CommandTools.Popup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandTools_Popup);
			// 
			// CommandHelpLoadMyCRM3
			// 
			this.CommandHelpLoadMyCRM3.Key = "CommandHelpLoadMyCRM";
			this.CommandHelpLoadMyCRM3.Name = "CommandHelpLoadMyCRM3";
			this.CommandHelpLoadMyCRM3.Text = "Load Sample App MyCRM for W&indows";
			// 
			// CommandToolsLoadMyCRMWeb1
			// 
			this.CommandToolsLoadMyCRMWeb1.Key = "CommandToolsLoadMyCRMWeb";
			this.CommandToolsLoadMyCRMWeb1.Name = "CommandToolsLoadMyCRMWeb1";
			this.CommandToolsLoadMyCRMWeb1.Text = "Load Sample App MyCRM for &Web";
			// 
			// CommandToolsLoadMyCRMLegacy1
			// 
			this.CommandToolsLoadMyCRMLegacy1.Key = "CommandToolsLoadMyCRMLegacy";
			this.CommandToolsLoadMyCRMLegacy1.Name = "CommandToolsLoadMyCRMLegacy1";
			// 
			// CommandToolsLoadMGAExpress1
			// 
			this.CommandToolsLoadMGAExpress1.Key = "CommandToolsLoadMGAExpress";
			this.CommandToolsLoadMGAExpress1.Name = "CommandToolsLoadMGAExpress1";
			this.CommandToolsLoadMGAExpress1.Text = "Load Sample App MGA E&xpress";
			// 
			// Separator4
			// 
			this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator4.Key = "Separator";
			this.Separator4.Name = "Separator4";
			// 
			// CommandLoadAppspaceEditor2
			// 
			this.CommandLoadAppspaceEditor2.Key = "CommandLoadAppspaceEditor";
			this.CommandLoadAppspaceEditor2.Name = "CommandLoadAppspaceEditor2";
			// 
			// CommandToolsLoadActionEditor1
			// 
			this.CommandToolsLoadActionEditor1.Key = "CommandToolsLoadActionEditor";
			this.CommandToolsLoadActionEditor1.Name = "CommandToolsLoadActionEditor1";
			// 
			// CommandToolsLoadXModelEditor1
			// 
			this.CommandToolsLoadXModelEditor1.Key = "CommandToolsLoadXModelEditor";
			this.CommandToolsLoadXModelEditor1.Name = "CommandToolsLoadXModelEditor1";
			// 
			// CommandToolsLoadBlockEditor1
			// 
			this.CommandToolsLoadBlockEditor1.Key = "CommandToolsLoadBlockEditor";
			this.CommandToolsLoadBlockEditor1.Name = "CommandToolsLoadBlockEditor1";
			// 
			// CommandToolsLoadPackageEditor1
			// 
			this.CommandToolsLoadPackageEditor1.Key = "CommandToolsLoadPackageEditor";
			this.CommandToolsLoadPackageEditor1.Name = "CommandToolsLoadPackageEditor1";
			// 
			// CommandToolsLoadScannerLog1
			// 
			this.CommandToolsLoadScannerLog1.Key = "CommandToolsLoadScannerLog";
			this.CommandToolsLoadScannerLog1.Name = "CommandToolsLoadScannerLog1";
			// 
			// CommandUserAppDataFolder1
			// 
			this.CommandUserAppDataFolder1.Key = "CommandUserAppDataFolder";
			this.CommandUserAppDataFolder1.Name = "CommandUserAppDataFolder1";
			// 
			// Separator5
			// 
			this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator5.Key = "Separator";
			this.Separator5.Name = "Separator5";
			// 
			// CommandImportConfiguration1
			// 
			this.CommandImportConfiguration1.Key = "CommandImportConfiguration";
			this.CommandImportConfiguration1.Name = "CommandImportConfiguration1";
			// 
			// CommandExportConfiguration1
			// 
			this.CommandExportConfiguration1.Key = "CommandExportConfiguration";
			this.CommandExportConfiguration1.Name = "CommandExportConfiguration1";
			// 
			// SeparatorExtension
			// 
			this.SeparatorExtension.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.SeparatorExtension.Key = "Separator";
			this.SeparatorExtension.Name = "SeparatorExtension";
			// 
			// CommandToolsMenuExtension1
			// 
			this.CommandToolsMenuExtension1.Key = "CommandToolsMenuExtension";
			this.CommandToolsMenuExtension1.Name = "CommandToolsMenuExtension1";
			// 
			// Separator9
			// 
			this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator9.Key = "Separator";
			this.Separator9.Name = "Separator9";
			// 
			// CommandFileOptions2
			// 
			this.CommandFileOptions2.Key = "CommandFileOptions";
			this.CommandFileOptions2.Name = "CommandFileOptions2";
			// 
			// CommandLoadAppspaceEditor
			// 
			this.CommandLoadAppspaceEditor.Key = "CommandLoadAppspaceEditor";
			this.CommandLoadAppspaceEditor.Name = "CommandLoadAppspaceEditor";
			this.CommandLoadAppspaceEditor.Text = "Load &Appspace Editor";
			// 
			// CommandRegWinButtonHeader
			// 
			this.CommandRegWinButtonHeader.CommandType = Janus.Windows.UI.CommandBars.CommandType.Header;
			this.CommandRegWinButtonHeader.Key = "CommandRegWinButtonHeader";
			this.CommandRegWinButtonHeader.Name = "CommandRegWinButtonHeader";
			this.CommandRegWinButtonHeader.Text = "RWButtonHeader";
			// 
			// CommandToolsLoadXModelEditor
			// 
			this.CommandToolsLoadXModelEditor.Key = "CommandToolsLoadXModelEditor";
			this.CommandToolsLoadXModelEditor.Name = "CommandToolsLoadXModelEditor";
			this.CommandToolsLoadXModelEditor.Text = "Load &XModel Editor";
			// 
			// CommandToolsLoadScannerLog
			// 
			this.CommandToolsLoadScannerLog.Key = "CommandToolsLoadScannerLog";
			this.CommandToolsLoadScannerLog.Name = "CommandToolsLoadScannerLog";
			this.CommandToolsLoadScannerLog.Text = "Load &Log Viewer";
			// 
			// CommandToolsLoadMGAExpress
			// 
			this.CommandToolsLoadMGAExpress.Key = "CommandToolsLoadMGAExpress";
			this.CommandToolsLoadMGAExpress.Name = "CommandToolsLoadMGAExpress";
			this.CommandToolsLoadMGAExpress.Text = "Load MGA E&xpress Sample Application";
			// 
			// CommandHelpHelp
			// 
			this.CommandHelpHelp.Key = "CommandHelpHelp";
			this.CommandHelpHelp.Name = "CommandHelpHelp";
			this.CommandHelpHelp.Text = "&Online Help";
			// 
			// CommandToolsLoadActionEditor
			// 
			this.CommandToolsLoadActionEditor.Key = "CommandToolsLoadActionEditor";
			this.CommandToolsLoadActionEditor.Name = "CommandToolsLoadActionEditor";
			this.CommandToolsLoadActionEditor.Text = "Load Ac&tion Editor";
			// 
			// CommandFileReload
			// 
			this.CommandFileReload.Key = "CommandFileReload";
			this.CommandFileReload.Name = "CommandFileReload";
			this.CommandFileReload.Text = "&Reload Actions and Assets";
			// 
			// CommandExportConfiguration
			// 
			this.CommandExportConfiguration.Key = "CommandExportConfiguration";
			this.CommandExportConfiguration.Name = "CommandExportConfiguration";
			this.CommandExportConfiguration.Text = "E&xport Configuration...";
			// 
			// CommandToolsLoadMyCRMWeb
			// 
			this.CommandToolsLoadMyCRMWeb.Key = "CommandToolsLoadMyCRMWeb";
			this.CommandToolsLoadMyCRMWeb.Name = "CommandToolsLoadMyCRMWeb";
			this.CommandToolsLoadMyCRMWeb.Text = "Load MyCRM for &Web";
			// 
			// CommandToolsLoadMyCRMLegacy
			// 
			this.CommandToolsLoadMyCRMLegacy.Key = "CommandToolsLoadMyCRMLegacy";
			this.CommandToolsLoadMyCRMLegacy.Name = "CommandToolsLoadMyCRMLegacy";
			this.CommandToolsLoadMyCRMLegacy.Text = "Load Sample App MyCRM for &Legacy";
			// 
			// CommandHelpActivate
			// 
			this.CommandHelpActivate.Key = "CommandHelpActivate";
			this.CommandHelpActivate.Name = "CommandHelpActivate";
			this.CommandHelpActivate.Text = "Activate &License";
			// 
			// CommandImportConfiguration
			// 
			this.CommandImportConfiguration.Key = "CommandImportConfiguration";
			this.CommandImportConfiguration.Name = "CommandImportConfiguration";
			this.CommandImportConfiguration.Text = "&Import Configuration...";
			// 
			// CommandToolsLoadPackageEditor
			// 
			this.CommandToolsLoadPackageEditor.Key = "CommandToolsLoadPackageEditor";
			this.CommandToolsLoadPackageEditor.Name = "CommandToolsLoadPackageEditor";
			this.CommandToolsLoadPackageEditor.Text = "Load &Package Editor";
			// 
			// CommandToolsMenuExtension
			// 
			this.CommandToolsMenuExtension.Key = "CommandToolsMenuExtension";
			this.CommandToolsMenuExtension.Name = "CommandToolsMenuExtension";
			this.CommandToolsMenuExtension.Text = "Extension";
			// 
			// CommandUserAppDataFolder
			// 
			this.CommandUserAppDataFolder.Key = "CommandUserAppDataFolder";
			this.CommandUserAppDataFolder.Name = "CommandUserAppDataFolder";
			this.CommandUserAppDataFolder.Text = "Load Configuration &Folder";
			// 
			// CommandToolsLoadBlockEditor
			// 
			this.CommandToolsLoadBlockEditor.Key = "CommandToolsLoadBlockEditor";
			this.CommandToolsLoadBlockEditor.Name = "CommandToolsLoadBlockEditor";
			this.CommandToolsLoadBlockEditor.Text = "Load Block Editor";
			// 
			// uiContextMenuHistory
			// 
			this.uiContextMenuHistory.CommandManager = this.uiCommandManager1;
			this.uiContextMenuHistory.Key = "ContextMenuHistory";
			this.uiContextMenuHistory.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			this.uiContextMenuHistory.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// uiContextMenuRegWinButton
			// 
			this.uiContextMenuRegWinButton.CommandManager = this.uiCommandManager1;
            this.uiContextMenuRegWinButton.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandRegWinButtonHeader1});
			this.uiContextMenuRegWinButton.Key = "ContextMenuRegWinButton";
			// 
			// CommandRegWinButtonHeader1
			// 
			this.CommandRegWinButtonHeader1.Key = "CommandRegWinButtonHeader";
			this.CommandRegWinButtonHeader1.Name = "CommandRegWinButtonHeader1";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.uiCommandManager1;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 24);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new System.Drawing.Size(0, 455);
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.uiCommandManager1;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// TopRebar1
			// 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBarMenuBar});
			this.TopRebar1.CommandManager = this.uiCommandManager1;
			this.TopRebar1.Controls.Add(this.uiCommandBarMenuBar);
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(381, 22);
			// 
			// pictureBoxMC
			// 
			this.pictureBoxMC.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pictureBoxMC.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxMC.Name = "pictureBoxMC";
			this.pictureBoxMC.Size = new System.Drawing.Size(240, 35);
			this.pictureBoxMC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxMC.TabIndex = 3;
			this.pictureBoxMC.TabStop = false;
			// 
			// CommandSystemTrayOpen1
			// 
			this.CommandSystemTrayOpen1.Key = "CommandSystemTrayOpen";
			this.CommandSystemTrayOpen1.Name = "CommandSystemTrayOpen1";
			// 
			// CommandFileExit2
			// 
			this.CommandFileExit2.Key = "CommandFileExit";
			this.CommandFileExit2.Name = "CommandFileExit2";
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "XXXX Commander";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenuTray
			// 
            this.contextMenuTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.contextMenuItemUILockedAbout,
            this.contextMenuItemTrayOpen,
            this.menuItemSep1,
            this.contextMenuItemMy,
            this.contextMenuItemMyCRMWeb,
            this.contextMenuItemMyCRMLegacy,
            this.contextMenuItemMGA,
            this.contextMenuItemSep2,
            this.contextMenuItemSL,
            this.menuItemDevSep,
            this.contextMenuItemLoadAE,
            this.contextMenuItemAction,
            this.contextMenuItemBlockEditor,
            this.contextMenuItemXE,
            this.contextMenuItemPE,
            this.contextMenuItemSep3,
            this.contextMenuItemTrayExit});
			this.contextMenuTray.Popup += new System.EventHandler(this.contextMenuTray_Popup);
			// 
			// contextMenuItemUILockedAbout
			// 
			this.contextMenuItemUILockedAbout.Index = 0;
			this.contextMenuItemUILockedAbout.Text = "&About...";
			this.contextMenuItemUILockedAbout.Click += new System.EventHandler(this.mnuItemUILockedAbout_Click);
			// 
			// contextMenuItemTrayOpen
			// 
			this.contextMenuItemTrayOpen.Index = 1;
			this.contextMenuItemTrayOpen.Text = "&Open Commander";
			this.contextMenuItemTrayOpen.Click += new System.EventHandler(this.contextMenuItemTrayOpen_Click);
			// 
			// menuItemSep1
			// 
			this.menuItemSep1.Index = 2;
			this.menuItemSep1.Text = "-";
			// 
			// contextMenuItemMy
			// 
			this.contextMenuItemMy.Index = 3;
			this.contextMenuItemMy.Text = "Load MyCRM Windows ";
			this.contextMenuItemMy.Click += new System.EventHandler(this.contextMenuItemMy_Click);
			// 
			// contextMenuItemMyCRMWeb
			// 
			this.contextMenuItemMyCRMWeb.Index = 4;
			this.contextMenuItemMyCRMWeb.Text = "Load MyCRM Web";
			this.contextMenuItemMyCRMWeb.Click += new System.EventHandler(this.contextMenuItemMyCRMWeb_Click);
			// 
			// contextMenuItemMyCRMLegacy
			// 
			this.contextMenuItemMyCRMLegacy.Index = 5;
			this.contextMenuItemMyCRMLegacy.Text = "Load MyCRM Legacy";
			this.contextMenuItemMyCRMLegacy.Click += new System.EventHandler(this.contextMenuItemMyCRMLegacy_Click);
			// 
			// contextMenuItemMGA
			// 
			this.contextMenuItemMGA.Index = 6;
			this.contextMenuItemMGA.Text = "Load MGA Express ";
			this.contextMenuItemMGA.Click += new System.EventHandler(this.contextMenuItemMGA_Click);
			// 
			// contextMenuItemSep2
			// 
			this.contextMenuItemSep2.Index = 7;
			this.contextMenuItemSep2.Text = "-";
			// 
			// contextMenuItemSL
			// 
			this.contextMenuItemSL.Index = 8;
			this.contextMenuItemSL.Text = "Load &Log Viewer";
			this.contextMenuItemSL.Click += new System.EventHandler(this.contextMenuItemSL_Click);
			// 
			// menuItemDevSep
			// 
			this.menuItemDevSep.Index = 9;
			this.menuItemDevSep.Text = "-";
			// 
			// contextMenuItemLoadAE
			// 
			this.contextMenuItemLoadAE.Index = 10;
			this.contextMenuItemLoadAE.Text = "Load &Appspace Editor";
			this.contextMenuItemLoadAE.Click += new System.EventHandler(this.contextMenuItemLoadAE_Click);
			// 
			// contextMenuItemAction
			// 
			this.contextMenuItemAction.Index = 11;
			this.contextMenuItemAction.Text = "Load Ac&tion Editor";
			this.contextMenuItemAction.Click += new System.EventHandler(this.contextMenuItemAction_Click);
			// 
			// contextMenuItemBlockEditor
			// 
			this.contextMenuItemBlockEditor.Index = 12;
			this.contextMenuItemBlockEditor.Text = "Load Block Editor";
			this.contextMenuItemBlockEditor.Click += new System.EventHandler(this.contextMenuItemBlockEditor_Click);
			// 
			// contextMenuItemXE
			// 
			this.contextMenuItemXE.Index = 13;
			this.contextMenuItemXE.Text = "Load X&Model Editor";
			this.contextMenuItemXE.Click += new System.EventHandler(this.contextMenuItemXE_Click);
			// 
			// contextMenuItemPE
			// 
			this.contextMenuItemPE.Index = 14;
			this.contextMenuItemPE.Text = "Load &Package Editor";
			this.contextMenuItemPE.Click += new System.EventHandler(this.contextMenuItemPE_Click);
			// 
			// contextMenuItemSep3
			// 
			this.contextMenuItemSep3.Index = 15;
			this.contextMenuItemSep3.Text = "-";
			// 
			// contextMenuItemTrayExit
			// 
			this.contextMenuItemTrayExit.Index = 16;
			this.contextMenuItemTrayExit.Text = "E&xit";
			this.contextMenuItemTrayExit.Click += new System.EventHandler(this.contextMenuItemTrayExit_Click);
			// 
			// uiStatusBar1
			// 
			this.uiStatusBar1.Location = new System.Drawing.Point(0, 466);
			this.uiStatusBar1.Name = "uiStatusBar1";
			_scannerRunning.BorderColor = System.Drawing.Color.Empty;
			_scannerRunning.DrawBorder = false;
			_scannerRunning.Key = "Spacer";
			_scannerRunning.MinWidth = 6;
			_scannerRunning.ProgressBarValue = 0;
			_scannerRunning.Width = 6;
			_progressPanel.BorderColor = System.Drawing.Color.Empty;
			_progressPanel.DrawBorder = false;
			_progressPanel.Key = "Progress";
			_progressPanel.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBarWithPercentage;
			_progressPanel.ProgressBarValue = 0;
			_progressPanel.Visible = false;
			_progressPanel.Width = 30;
			uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.DrawBorder = false;
			uiStatusBarPanel1.Key = "Message";
			uiStatusBarPanel1.ProgressBarValue = 0;
			uiStatusBarPanel1.Width = 220;
			uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel2.DrawBorder = false;
			uiStatusBarPanel2.Key = "Scanning";
			uiStatusBarPanel2.MinWidth = 16;
			uiStatusBarPanel2.ProgressBarValue = 0;
			uiStatusBarPanel2.Width = 130;
			this.uiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            _scannerRunning,
            _progressPanel,
            uiStatusBarPanel1,
            uiStatusBarPanel2});
			this.uiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			this.uiStatusBar1.Size = new System.Drawing.Size(381, 23);
			this.uiStatusBar1.TabIndex = 3;
			this.uiStatusBar1.UseThemes = false;
			this.uiStatusBar1.Paint += new System.Windows.Forms.PaintEventHandler(this.uiStatusBar1_Paint);
			// 
			// CommandFileNew2
			// 
			this.CommandFileNew2.Key = "CommandFileNew";
			this.CommandFileNew2.Name = "CommandFileNew2";
			// 
			// CommandFileOpen2
			// 
			this.CommandFileOpen2.Key = "CommandFileOpen";
			this.CommandFileOpen2.Name = "CommandFileOpen2";
			// 
			// CommandFileManager1
			// 
			this.CommandFileManager1.Key = "CommandFileManager";
			this.CommandFileManager1.Name = "CommandFileManager1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			// 
			// CommandMC2
			// 
			this.CommandMC2.Key = "CommandMC";
			this.CommandMC2.Name = "CommandMC2";
			// 
			// pictureBoxBanner
			// 
			this.pictureBoxBanner.Location = new System.Drawing.Point(1, 4);
			this.pictureBoxBanner.Name = "pictureBoxBanner";
			this.pictureBoxBanner.Size = new System.Drawing.Size(174, 18);
			this.pictureBoxBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxBanner.TabIndex = 9;
			this.pictureBoxBanner.TabStop = false;
			// 
			// CommandMC1
			// 
			this.CommandMC1.Key = "CommandMC";
			this.CommandMC1.Name = "CommandMC1";
			// 
			// CommandLoadAppspaceEditor1
			// 
			this.CommandLoadAppspaceEditor1.Key = "CommandLoadAppspaceEditor";
			this.CommandLoadAppspaceEditor1.Name = "CommandLoadAppspaceEditor1";
			// 
			// CommandHelpLoadMyCRM2
			// 
			this.CommandHelpLoadMyCRM2.Key = "CommandHelpLoadMyCRM";
			this.CommandHelpLoadMyCRM2.Name = "CommandHelpLoadMyCRM2";
			// 
			// Separator6
			// 
			this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator6.Key = "Separator";
			this.Separator6.Name = "Separator6";
			// 
			// CommandFileOptions1
			// 
			this.CommandFileOptions1.Key = "CommandFileOptions";
			this.CommandFileOptions1.Name = "CommandFileOptions1";
			// 
			// CommandFileWallet1
			// 
			this.CommandFileWallet1.Key = "CommandFileWallet";
			this.CommandFileWallet1.Name = "CommandFileWallet1";
			// 
			// Separator2
			// 
			this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator2.Key = "Separator";
			this.Separator2.Name = "Separator2";
			// 
			// CommandHelpDiagnostics1
			// 
			this.CommandHelpDiagnostics1.Key = "CommandHelpDiagnostics";
			this.CommandHelpDiagnostics1.Name = "CommandHelpDiagnostics1";
			this.CommandHelpDiagnostics1.Text = "Load &Broken Appspace Wizard";
			// 
			// uiTabMain
			// 
			this.uiTabMain.BackColor = SystemColors.Window;
			this.uiTabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiTabMain.ImageList = this.imageList1;
			this.uiTabMain.ImageSize = new System.Drawing.Size(32, 32);
			this.uiTabMain.Location = new System.Drawing.Point(0, 5);
			this.uiTabMain.Name = "uiTabMain";
			this.uiTabMain.ShowFocusRectangle = false;
			this.uiTabMain.Size = new System.Drawing.Size(381, 439);
			this.uiTabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.uiTabMain.TabDisplay = Janus.Windows.UI.Tab.TabDisplay.ImageOnly;
			this.uiTabMain.TabIndex = 12;
            this.uiTabMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPageOnline,
            this.uiTabPageAppspaces,
            this.uiTabPageActions});
			this.uiTabMain.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Left;
			this.uiTabMain.TabStripOffset = 4;
			this.uiTabMain.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.uiTabMain_SelectedTabChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// uiTabPageOnline
			// 
			this.uiTabPageOnline.Controls.Add(this.panel1);
			this.uiTabPageOnline.Controls.Add(this.panelAlertBanner);
			this.uiTabPageOnline.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageOnline.Image")));
			this.uiTabPageOnline.Location = new System.Drawing.Point(41, 1);
			this.uiTabPageOnline.Name = "uiTabPageOnline";
			this.uiTabPageOnline.Size = new System.Drawing.Size(278, 413);
			this.uiTabPageOnline.TabStop = true;
			this.uiTabPageOnline.TabVisible = false;
			this.uiTabPageOnline.Text = "RXO";
			this.uiTabPageOnline.ToolTipText = "Home page - find out move about the product.";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.rxoBrowser);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 43);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(278, 370);
			this.panel1.TabIndex = 3;
			// 
			// rxoBrowser
			// 
			this.rxoBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rxoBrowser.Location = new System.Drawing.Point(0, 0);
			this.rxoBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.rxoBrowser.Name = "rxoBrowser";
			this.rxoBrowser.ScriptErrorsSuppressed = true;
			this.rxoBrowser.Size = new System.Drawing.Size(278, 370);
			this.rxoBrowser.TabIndex = 0;
			this.rxoBrowser.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// panelAlertBanner
			// 
			this.panelAlertBanner.BackColor = System.Drawing.SystemColors.Window;
			this.panelAlertBanner.Controls.Add(this.pictureBox10);
			this.panelAlertBanner.Controls.Add(this.pictureBox1);
			this.panelAlertBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAlertBanner.Location = new System.Drawing.Point(0, 0);
			this.panelAlertBanner.Margin = new System.Windows.Forms.Padding(0);
			this.panelAlertBanner.Name = "panelAlertBanner";
			this.panelAlertBanner.Size = new System.Drawing.Size(278, 43);
			this.panelAlertBanner.TabIndex = 2;
			// 
			// pictureBox10
			// 
			this.pictureBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox10.BackgroundImage = global::RenneVo.Commander.Properties.Resources.OnlineBannerSpacer;
			this.pictureBox10.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBox10.Cursor = Cursors.Default;
			this.pictureBox10.Image = global::RenneVo.Commander.Properties.Resources.OnlineBannerRight;
			this.pictureBox10.Location = new System.Drawing.Point(159, 0);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(122, 38);
			this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox10.TabIndex = 2;
			this.pictureBox10.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackgroundImage = global::RenneVo.Commander.Properties.Resources.OnlineBannerSpacer;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(162, 38);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// uiTabPageAppspaces
			// 
			this.uiTabPageAppspaces.Controls.Add(this.panel2);
			this.uiTabPageAppspaces.Controls.Add(this.panel4);
			this.uiTabPageAppspaces.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageAppspaces.Image")));
			this.uiTabPageAppspaces.Location = new System.Drawing.Point(41, 1);
			this.uiTabPageAppspaces.Name = "uiTabPageAppspaces";
			this.uiTabPageAppspaces.Size = new System.Drawing.Size(337, 435);
			this.uiTabPageAppspaces.TabStop = true;
			this.uiTabPageAppspaces.ToolTipText = "Appspaces - use this tab to add/remove appspaces.";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.appspaceManagerControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 40);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.panel2.Size = new System.Drawing.Size(337, 395);
			this.panel2.TabIndex = 2;
			// 
			// appspaceManagerControl1
			// 
			this.appspaceManagerControl1.AutoSize = true;
			this.appspaceManagerControl1.BackColor = System.Drawing.SystemColors.Window;
			this.appspaceManagerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.appspaceManagerControl1.Location = new System.Drawing.Point(8, 8);
			this.appspaceManagerControl1.Margin = new System.Windows.Forms.Padding(4);
			this.appspaceManagerControl1.Name = "appspaceManagerControl1";
			this.appspaceManagerControl1.Padding = new System.Windows.Forms.Padding(8, 12, 0, 0);
			this.appspaceManagerControl1.Size = new System.Drawing.Size(329, 387);
			this.appspaceManagerControl1.TabIndex = 1;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.pictureBox4);
			this.panel4.Controls.Add(this.pictureBox6);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(337, 40);
			this.panel4.TabIndex = 0;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox4.BackgroundImage = global::RenneVo.Commander.Properties.Resources.AppspaceBannerSpacer;
			this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox4.Location = new System.Drawing.Point(0, 0);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(225, 38);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox4.TabIndex = 0;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox6.BackgroundImage = global::RenneVo.Commander.Properties.Resources.AppspaceBannerRight;
			this.pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox6.Image = global::RenneVo.Commander.Properties.Resources.AppspaceBannerRight;
			this.pictureBox6.InitialImage = null;
			this.pictureBox6.Location = new System.Drawing.Point(224, 0);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(114, 38);
			this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox6.TabIndex = 1;
			this.pictureBox6.TabStop = false;
			// 
			// uiTabPageActions
			// 
			this.uiTabPageActions.Controls.Add(this.panel3);
			this.uiTabPageActions.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageActions.Image")));
			this.uiTabPageActions.Location = new System.Drawing.Point(41, 1);
			this.uiTabPageActions.Name = "uiTabPageActions";
			this.uiTabPageActions.Size = new System.Drawing.Size(278, 408);
			this.uiTabPageActions.TabStop = true;
			this.uiTabPageActions.Text = "Actions";
			this.uiTabPageActions.ToolTipText = "Actions - use this tab to add/remove actions.";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel6);
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(278, 408);
			this.panel3.TabIndex = 0;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.actionManagerControl1);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(0, 38);
			this.panel6.Name = "panel6";
			this.panel6.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.panel6.Size = new System.Drawing.Size(278, 370);
			this.panel6.TabIndex = 4;
			// 
			// actionManagerControl1
			// 
			this.actionManagerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionManagerControl1.Location = new System.Drawing.Point(8, 8);
			this.actionManagerControl1.Name = "actionManagerControl1";
			this.actionManagerControl1.Padding = new System.Windows.Forms.Padding(8, 12, 0, 0);
			this.actionManagerControl1.Size = new System.Drawing.Size(270, 362);
			this.actionManagerControl1.TabIndex = 3;
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.SystemColors.Window;
			this.panel5.Controls.Add(this.pictureBox11);
			this.panel5.Controls.Add(this.pictureBox12);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(278, 38);
			this.panel5.TabIndex = 2;
			// 
			// pictureBox11
			// 
			this.pictureBox11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox11.Image = global::RenneVo.Commander.Properties.Resources.ActionBanner1;
			this.pictureBox11.Location = new System.Drawing.Point(165, 0);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(114, 38);
			this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox11.TabIndex = 2;
			this.pictureBox11.TabStop = false;
			// 
			// pictureBox12
			// 
			this.pictureBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox12.BackgroundImage = global::RenneVo.Commander.Properties.Resources.TaskBannerSpacer;
			this.pictureBox12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox12.Location = new System.Drawing.Point(0, -1);
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.Size = new System.Drawing.Size(166, 39);
			this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox12.TabIndex = 0;
			this.pictureBox12.TabStop = false;
			// 
			// eventLog1
			// 
			this.eventLog1.SynchronizingObject = this;
			// 
			// panelTabSpacer
			// 
			this.panelTabSpacer.Controls.Add(this.uiTabMain);
			this.panelTabSpacer.Controls.Add(this.panel7);
			this.panelTabSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTabSpacer.Location = new System.Drawing.Point(0, 22);
			this.panelTabSpacer.Name = "panelTabSpacer";
			this.panelTabSpacer.Size = new System.Drawing.Size(381, 444);
			this.panelTabSpacer.TabIndex = 13;
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(381, 5);
			this.panel7.TabIndex = 13;
			// 
			// CommanderForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.BackColor = SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(381, 489);
			this.Controls.Add(this.panelTabSpacer);
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.uiStatusBar1);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.MaximizeBox = false;
			this.Name = "CommanderForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Activated += new System.EventHandler(this.CommanderForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CommanderForm_Closing);
			this.Load += new System.EventHandler(this.CommanderForm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CommanderForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMenuBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenuHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenuRegWinButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiTabMain)).EndInit();
			this.uiTabMain.ResumeLayout(false);
			this.uiTabPageOnline.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelAlertBanner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.uiTabPageAppspaces.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			this.uiTabPageActions.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
			this.panelTabSpacer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Construction and setup
		public static CommanderForm Current
		{
			get{return _current;}
		}

		public AppspaceManagerControl AppspaceControl
		{
			get { return appspaceManagerControl1; }
		}

		public ActionManagerControl ActionControl
		{
			get { return actionManagerControl1;}
		}

		public CommanderForm()
		{
			InitializeComponent();
			this.AllowTransparency = true;
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.ResizeEnd += new EventHandler(CommanderFormResizeHandler);

			uiStatusBar1.Panels["Scanning"].Width = NodeLink.AdjustForDPI(128, 96);
		}

		private void CommanderFormResizeHandler(object sender, EventArgs e)
		{
			SaveFormSize();
		}

		private Icon DimIcon(Icon i)
		{
			return Utility.ImageToIcon(Utility.SaturateImage((Image) i.ToBitmap(), 0.0f));
		}

		private Icon GetCommanderIcon()
		{
			return AssetManager.Current.Provider.GetSkinningIcon("CommanderIcon");
		}

		private void JABWrapperInit()
		{
			// ReSharper disable once UnusedVariable
			var a = Utility.IsJABAvailable;
		}

		// Inits the app
		private void Init()
		{
			try
			{
				ChromiumBrowserAccessibility.Init();
				AssetManager.Init(false);
				RxLicense.Init();
				CommanderOptions.Init();

				if (AssetManager.Current.Provider.IsAlvaDorAttended())
				{
					AlvaDorAppsClientManager.Init();
				}

				JABWrapperInit();
				CompactMode.Init();
				AssetManager.Ready();
				FolderWatcherManager.Open();
				DevSamplesManager.Init();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Asset Provider Error");
				Close();
				return;
			}

			RwEventMonitor.Init(Handle);

			//workaround to cause some classes (at least for tree view) to be loaded before regwin hooking
			// ReSharper disable once UnusedVariable
			var v = Automation.ContentViewCondition;
			Thread.CurrentThread.Name = "Main Commander UI Thread";
			notifyIcon1.Text = AssetManager.Current.CommanderFullName;
			contextMenuItemUILockedAbout.Text = AssetManager.Current.Provider.GetSkinningText("TrayContextMenuAbout");
			contextMenuItemTrayExit.Text = AssetManager.Current.Provider.GetSkinningText("TrayContextMenuExit");

			notifyIcon1.ContextMenu = contextMenuTray;
			notifyIcon1.Icon = DimIcon(GetCommanderIcon());
			Icon = GetCommanderIcon();

			_scannerPanel = uiStatusBar1.Panels["Scanning"];
			
			ScanFoundMessageInit();

			ConfigRenneVoTodayPage();

			_current = this;
			Application.ThreadException += Application_ThreadException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			Cursor = Cursors.WaitCursor;

			StatusBarMessage("Loading Appspaces...");

			// now get the snaggle manager, which takes a while the first time it runs 
			// (happens to get its instance in another thread)
			CommanderServiceManager.Init(this, notifyIcon1);

			MagicButtonManager.Init();

			SnaggleManager.Init();

			CommanderServiceManager.Current.ScanComplete += CommanderService_ScanComplete;
			CommanderServiceManager.Current.ScannerStopped += CommanderService_ScannerStopped;

			//trigger loading of Appspaces UI controls early, so that the user does not need a slow load later
			appspaceManagerControl1.Init();

			Text = AssetManager.Current.CommanderFullName;
			_initRequiresCompletion = true;

			// cause the actions manager control to get loaded up from the underlying action manager
			actionManagerControl1.Init();
			actionManagerControl1.ActionsChanged += actionManagerControl1_ActionsChanged;

			ScanLogViewerForm.Init();

			notifyIcon1.Icon = GetCommanderIcon();

			// cleanup any "stale" macro overrides
			MagicButtonOverrideManager.Current.CleanUpOverrides();

			TopMost = CommanderOptions.Current.StayOnTop;

			CommanderOptions.Current.PropertyChanged +=CommanderOptionsPropertyChanged;

			// do the license check asynchronously
			ConfirmLicenseAsync();

			// asynchronously do the scanner init
			BeginScannerInit();

			// check to see if the client-specific UI extensions are in the system
			AssetManager.ConfigureMenuExtension(this);

			if(CommanderOptions.Current.CommandLineAccess)
			{
				Services.CommanderServiceHost.Start();
				Services.AbortServiceHost.Start();
			}

			SetFormSize();

			pictureBox10.Image = AssetManager.Current.OnlineBanner;
			pictureBox1.BackgroundImage = AssetManager.Current.OnlineBannerSpacer;

			pictureBox6.Image = AssetManager.Current.AppspaceBanner;
			pictureBox4.BackgroundImage = AssetManager.Current.AppspaceBannerSpacer;

			pictureBox11.Image = AssetManager.Current.ActionBanner;
			pictureBox12.BackgroundImage = AssetManager.Current.ActionBannerSpacer;

            actionManagerControl1.WizardRequested += ActionWizardRequested;
            actionManagerControl1.BlockEditorRequested += BlockEditorRequestedFromAction;
            actionManagerControl1.EditorRequested += ActionEditorRequested;
            appspaceManagerControl1.WizardRequested += AppspaceWizardRequested;
            appspaceManagerControl1.EditorRequested += AppspaceEditorRequested;
            appspaceManagerControl1.BlockEditorRequested += BlockEditorRequestedFromAppspace;

			GetDevOptions();
		}

		private void actionManagerControl1_ActionsChanged(object sender, EventArgs e)
		{
			SnaggleManager.Reload();
		}

		private void ActionWizardRequested(object sender, EventArgs e)
		{
			CommanderServiceManager.Current.SleepManager.Sleep(null);

			IXModelPrompter prompter = null;
			if (actionManagerControl1.SelectedAction.HasXModelPrompter)
			{
				var promptable = actionManagerControl1.SelectedAction.Runtime as IHasXModelPrompter;
				prompter = promptable.GetXModelPrompter(this);
			}
			if (prompter != null)
			{
                var url = Core.AppspaceWizard.AppspaceWizardForm.PromptForAppspaceCreation(prompter, actionManagerControl1.SelectedAction);
				CommanderServiceManager.Current.SleepManager.Revive(null);
				if (url != null)
				{
					//jump to the appspace tab in the commander UI, register the appspace
					uiTabPageAppspaces.Selected = true;
					appspaceManagerControl1.Register(url);
				}
			} else
			{
				var pXModels = new List<XModel>();
				foreach (var req in actionManagerControl1.SelectedAction.StartByMapping.RequiredMappings)
				{
					var assetXModel = AssetManager.Current.GetXModelAsset(req)
						.XModel; 
					pXModels.Add(assetXModel);
				}

                var url = Core.AppspaceWizard.AppspaceWizardForm.PromptForAppspaceCreation(pXModels.ToArray(), actionManagerControl1.SelectedAction);
				CommanderServiceManager.Current.SleepManager.Revive(null);
				if (url != null)
				{
					//jump to the appspace tab in the commander UI, register the appspace
					uiTabPageAppspaces.Selected = true;
					appspaceManagerControl1.Register(url);
				}
			}
		}

		private void ActionEditorRequested(object sender, EventArgs e)
		{
			ToolsLoadActionEditor(actionManagerControl1.SelectedAction.URL);
		}

        private void BlockEditorRequestedFromAction(object sender, EventArgs e)
        {
            ToolsLoadBlockEditor(actionManagerControl1.SelectedAction.URL);
        }

        private void BlockEditorRequestedFromAppspace(object sender, EventArgs e)
        {
            ToolsLoadBlockEditor(appspaceManagerControl1.SelectedAppspace.URL);
        }

		private void AppspaceWizardRequested(object sender, EventArgs e)
		{
			CommanderServiceManager.Current.SleepManager.Sleep(null);
			if (Core.AppspaceWizard.AppspaceWizardForm.PromptForAppspaceUpdate(
				appspaceManagerControl1.SelectedAppspace.URL, actionManagerControl1.SelectedAction))
			{
				FileReload();
			}
			CommanderServiceManager.Current.SleepManager.Revive(null, SleepingStateManager.ReloadTypes.AutoReload);
		}

		private void AppspaceEditorRequested(object sender, EventArgs e)
		{
			ToolsLoadAppspaceEditor(appspaceManagerControl1.SelectedAppspace.URL);
		}

		private bool GetDevOptions()
		{
			
			var appPerm = IsAppspaceEditorPermitted;
			var actPerm = IsActionEditorPermitted;
			var xmodelPerm = IsXModelEditorPermitted;

			return actPerm||appPerm || xmodelPerm;
		}

		private void ConfigRenneVoTodayPage()
		{
			if (string.IsNullOrEmpty(AssetManager.Current.HomeTabURL))
			{
				uiTabPageOnline.TabVisible = false;
			}

			var imageList = new ImageList();
			imageList.ImageSize = new Size(60, 60);
			imageList.TransparentColor = Color.FromArgb(0, 0, 0);
			uiTabMain.ImageList = imageList;

			uiTabPageOnline.ImageKey = "Online";
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			ExceptionForm.ShowException((Exception) e.ExceptionObject, false);
		}

		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			ExceptionForm.ShowException(e.Exception);
		}

		private void CommanderOptionsPropertyChanged(object sender,CommanderOptions.CommanderOptionsPropertyChangedEventArgs e)
		{
			if(e.PropKey=="StayOnTop")
			{
				TopMost =(bool) e.Obj;
			} 
			else if(e.PropKey=="CommandLineAccess")
			{
				if(CommanderOptions.Current.CommandLineAccess)
				{
					Services.CommanderServiceHost.Start();
					Services.AbortServiceHost.Start();
				} 
				else
				{
					Services.CommanderServiceHost.Stop();
					Services.AbortServiceHost.Stop();
				}
			}
		}
		private void InitCompletion()
		{
			if(_initRequiresCompletion)
			{
				Cursor = Cursors.Default;
				StatusBarMessage("Ready");
				uiCommandBarMenuBar.Enabled = true;		

				_initRequiresCompletion = false;
			}
		}
		#endregion

		#region Private functions
		private void ScannerInit()
		{
			_scannerPanel.Text = "S:On";
			CommanderServiceManager.Current.ScannerOn();
		}

		private void BeginScannerInit()
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(this.ScannerDoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ScannerCompleted);
			worker.RunWorkerAsync();
			
		}

		private void ScannerDoWork(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			ScannerInit();
		}

		private void ScannerCompleted(object sender, EventArgs e)
		{

			Cursor.Current = Cursors.Default;
		}

	

		private void StatusBarMessage(string message)
		{
			if(this.InvokeRequired)
			{
				StatusBarMessageDelegate d = new StatusBarMessageDelegate(StatusBarMessage);
				this.Invoke(d, new object[]{message});
				return;
			}
			uiStatusBar1.Panels["Message"].Text=message;
			Application.DoEvents();
		}
		public delegate void StatusBarMessageDelegate(string message);

		public void StatusBarProgressAdd(string message, int percentToAdd)
		{
			if(this.InvokeRequired)
			{
				StatusBarProgressAddDelegate d = new StatusBarProgressAddDelegate(StatusBarProgressAdd);
				this.Invoke(d, new object[]{message,percentToAdd});
				return;
			}
			var percentComplete=uiStatusBar1.Panels["Progress"].ProgressBarValue+percentToAdd;
			if(percentComplete>100)
				percentComplete=100;
			StatusBarProgress(message,percentComplete);
		}
		public delegate void StatusBarProgressAddDelegate(string message, int percentToAdd);

		public void StatusBarProgress(string message, int percentComplete)
		{
			if(this.InvokeRequired)
			{
				StatusBarProgressDelegate d = new StatusBarProgressDelegate(StatusBarProgress);
				this.Invoke(d, new object[]{message,percentComplete});
				return;
			}
			uiStatusBar1.Panels["Progress"].Visible=true;
			uiStatusBar1.Panels["Progress"].ProgressBarValue=percentComplete;
			StatusBarMessage(message);
		}
		public delegate void StatusBarProgressDelegate(string message, int percentComplete);

		public void StatusBarClear()
		{
			if(this.InvokeRequired)
			{
				StatusBarClearDelegate d = new StatusBarClearDelegate(StatusBarClear);
				this.Invoke(d);
				return;
			}
			StatusBarProgress("",0);
			uiStatusBar1.Panels["Progress"].Visible=false;
		}
		public delegate void StatusBarClearDelegate();

		public void FileExit()
		{
			FileExit(false);
		}

		public bool RestartRequested { get; set; }

		public void FileExit(bool restart)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new FileExitDelegate(FileExit),new object[]{restart});
				return;
			}
			StatusBarMessage("Shutdown in progress");
			Close();
			if(this.IsDisposed)
			{
				RestartRequested = restart;
				Application.Exit();
			}
		}
		public delegate void FileExitDelegate(bool restart);

		public void UIDisable(string message)
		{
			if(!string.IsNullOrEmpty(message)) 
				StatusBarMessage(message);
			// crappy Windows won't let me actually disallow inputs to the app...so if wait operations are needed, 
			// a full screen black form must suffice

			if(_blockPanel==null)
			{
				_blockPanel=new BlockPanel();
				_blockPanel.Size=ClientSize;

				var pt=this.RectangleToScreen(ClientRectangle);
				_blockPanel.Location=new Point(pt.X,pt.Y);
				_blockPanel.Show();
			}

			Application.UseWaitCursor=true;
		}

		public void UIEnable()
		{
			StatusBarMessage("Ready");
			
			if(_blockPanel!=null)
			{
				_blockPanel.Close();
				_blockPanel=null;
			}
			Application.UseWaitCursor=false;
		}
		#endregion

		#region Toolbar and menu events
		// Called when the toolbar or menu is used.
		private void uiCommandManager1_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			try
			{
				switch(e.Command.Key)
				{
#if !LSFOEM
					case "CommandFileExit":
					    FileExit();
						break;
					case "CommandFileReload":
					{
                        FileReload();
					    break;
					}
					case "CommandUserAppDataFolder":
					    ToolsLoadUserAppDataFolder();
					    break;
					case "CommandSystemTrayOpen":
						SystemTrayOpen();
					    break;
				    case "CommandFileOptions":
						FileOptions();
					    break;
				
				    case "CommandHelpAbout":
					    HelpAbout();
					    break;
				    case "CommandHelpHelp":
						HelpHelp();
					    break;
				    case "CommandHelpActivate":
					    HelpActivate();
					    break;
				    case "CommandHelpSupport":
						HelpSupport();
					    break;
				    case "CommandHelpUserManual":
					    HelpUserManual();
					    break;

				    case "CommandHelpLoadMyCRM":
					    ToolsLoadMyCRM();
					    break;

					case "CommandToolsLoadMyCRMWeb":
						ToolsLoadMyCRMWeb();
						break;
					
					case "CommandToolsLoadMyCRMLegacy":
						ToolsLoadMyCRMLegacy();
						break;

					case "CommandLoadAppspaceEditor":
						ToolsLoadAppspaceEditor(null);
						break;
					case "CommandToolsLoadActionEditor":
						ToolsLoadActionEditor(null);
						break;
					case "CommandToolsLoadBlockEditor":
						ToolsLoadBlockEditor(null);
						break;
					case "CommandToolsLoadXModelEditor":
						ToolsLoadXModelEditor();
						break;
					case "CommandToolsLoadPackageEditor":
						ToolsLoadPackageEditor();
						break;
					case "CommandToolsLoadMGAExpress":
						ToolsLoadMGAExpress();
						break;
					case "CommandToolsLoadScannerLog":
						ToolsLoadScannerLog();
						break;
					case "CommandToolsMenuExtension":
						ToolsMenuExtension();
						break;
					case "CommandImportConfiguration":
						ToolsImportConfiguration();
						break;
					case "CommandExportConfiguration":
						ToolsExportConfiguration();
						break;
#endif
					default:
						if(e.Command.Key.StartsWith("helpitem="))
						{
							Browser.Open(e.Command.Key.Substring(9));
						}
						break;
				}
			} 
			catch(Exception x)
			{
                ExceptionForm.ShowException(x);
			}
		}

		private void ToolsLoadUserAppDataFolder()
		{
            // ReSharper disable once UnusedVariable
			var p = Process.Start(Application.UserAppDataPath);
		}

		private void ToolsMenuExtension()
		{
			AssetManager.Current.Provider.DoToolsMenuExtension(this);
		}

		private void HelpActivate()
		{
			var newLicense = AssetManager.Current.ActivateUserLicense();
			if (newLicense != null)
			{
				RxLicense.Current = newLicense;
			}
		}

		private void FileReload()
		{
            SystemTrayClose();
            AssetReloadFormNEW.PromptForReload(true);
		    SystemTrayOpen();
            SnaggleManager.Reload();
		}

		private static void HelpUserManual()
		{
			Browser.Open(AssetManager.Current.CommanderUserManualURL);
		}

		private void HelpSupport()
		{
			System.Windows.Forms.Help.ShowHelp(this,AssetManager.Current.CommanderSupportURL);
		}

		private static void HelpHelp()
		{
			System.Windows.Forms.Help.ShowHelp(null,AssetManager.Current.CommanderHelpURL);
		}

		#region View Toolbar and Menu Commands

		private void ToolsLoadScannerLog()
		{
			ScanLogViewerForm.ShowLog();
		}

		void ToolsLoadMyCRM()
		{
			ToolsLoad(ref _procMyCRM,Path.Combine(Application.StartupPath,"Samples","RenneVo.MyCRM.exe"),null,"My CRM","MyCRM");
		}

		void ToolsLoadMyCRMLegacy()
		{
			ToolsLoad(ref _procMyCRMLegacy,Path.Combine(Application.StartupPath,"Samples","RenneVo.MyCRMLegacy.exe"),null,"Legacy Terminal Emulator - MyCRM","MyCRM Legacy");
		}

		void ToolsLoadMyCRMWeb()
		{
			ProcessStartInfo ps = new ProcessStartInfo();
			ps.FileName="iexplore.exe";
			ps.Arguments="\""+Application.StartupPath+"\\Samples\\MyCRMWeb\\mycrm.html"+"\"";
			Process.Start(ps);
		}

		private bool ReallyClose()
		{
			var providedProcesses = new[]
			{
				_procMGA,
				_procMyCRM,
				_procMyCRMLegacy
			};

			var devAppNames = new[]
			{
				_procAE,
				_procAction,
				_procXE,
				_procBlockEditor,
			};

			var prompted = false;
			var res = DialogResult.Yes;
			foreach (var procDev in devAppNames)
			{
				if (procDev != null && !procDev.HasExited)
				{
					if(!prompted)
					{
						res = SlideUpMessageBox.ShowMessageRight(
												AssetManager.Current.ProductSuiteDevShortName + " dev tools remain open. Closing them may result in a loss of work.  Close anyway?",
												MessageBoxButtons.YesNoCancel,
												"Tools Loaded Warning");
						prompted = true;
					}
					
					if(
					res== DialogResult.No
					||res==DialogResult.Cancel)
					{
						return false;
					} 
					procDev.CloseMainWindow();
				}
			}

			foreach (var proc in providedProcesses)
			{
				if (proc != null && !proc.HasExited)
				{
					proc.CloseMainWindow();
				}
			}

			return true;
		}

		private void ToolsLoad(ref Process proc, string fileName, string args, string titleBarText, string appName)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				
				var psi = new ProcessStartInfo();
				psi.FileName = fileName;
				psi.Arguments = args;
				
				if (proc != null)
				{
					if (proc.HasExited == false)
					{
						var win32Window = new Win32Window(proc.MainWindowHandle);
						win32Window.BringWindowToTop();
						return;
					}
				}
				proc = Process.Start(psi);
				Utility.WaitForLoad(proc, titleBarText, 10000);
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor = Cursors.Default;
				SystemTrayClose();
			}

		}

		private bool IsAERunning()
		{
			return (_procAE!=null && !_procAE.HasExited) 
				|| Process.GetProcessesByName("RenneVo.AppspaceEditor").Length>0;
		}

		private bool IsPERunning()
		{
			var isRunning = (_procPE != null && !_procPE.HasExited) 
				|| Process.GetProcessesByName("RenneVo.PackageEditor").Length > 0;

			if(!isRunning && _procPE!=null)
			{
				_procPE = null;
			}

			return isRunning;
		}

		private bool IsMyCRMRunning()
		{
			return (_procMyCRM!=null && !_procMyCRM.HasExited) 
				|| Process.GetProcessesByName("RenneVo.MyCRM").Length>0;
		}

		private bool IsMyCRMLegacyRunning()
		{
			return (_procMyCRMLegacy!=null && !_procMyCRMLegacy.HasExited)
				|| Process.GetProcessesByName("RenneVo.MyCRMLegacy").Length > 0;
		}

		private bool IsMGARunning()
		{
			return (_procMGA!=null && !_procMGA.HasExited) 
				|| Process.GetProcessesByName("RenneVo.MGAExpress").Length>0;
		}

		private bool IsActRunning()
		{
			var isRunning = _procAction!=null && !_procAction.HasExited;

			if(isRunning) return true;
			var restart = Environment.GetEnvironmentVariable("RXAERestartNotice", EnvironmentVariableTarget.User);
			if(restart==null) return false;
			Environment.SetEnvironmentVariable("RXAERestartNotice", null, 
				System.EnvironmentVariableTarget.User);
			for (var i = 0; i < 10000; i+=1000)
			{
				Thread.Sleep(2000);
				var procs = Process.GetProcessesByName("RenneVo.ActionEditor");
				if (procs.Length <= 0) continue;
				_procAction = procs[0];
				break;

			}
			return _procAction!=null;
		}

		private bool IsBlockEditorRunning()
		{
			var isRunning = (_procBlockEditor != null && !_procBlockEditor.HasExited) || 
							Process.GetProcessesByName("RenneVo.BlockEditor").Length > 0;

			return isRunning;
		}

		private bool IsXERunning()
		{
			return (_procXE!=null && !_procXE.HasExited)  
				|| Process.GetProcessesByName("RenneVo.XModelEditor").Length>0;
		}

		private void ToolsLoadAppspaceEditor(string appspaceURL = null)
		{
			if(IsAERunning())
			{
				return;
			}
			if(!string.IsNullOrEmpty(appspaceURL))
			{
				appspaceURL="\"autoload:"+appspaceURL+"\"";
			}
		    AssetManager.Current.WriteStateFile();
		    ToolSleep();
			ToolsLoad(ref _procAE, Path.Combine(Application.StartupPath, "RenneVo.AppspaceEditor.exe"), appspaceURL, "Appspace Editor","Appspace Editor");
		}

		private void ToolSleep()
	    {
			if(CommanderServiceManager.Current.SleepManager.IsSleeping)
		        return;

		    var reviveFromDevTool=new System.Windows.Forms.Timer
		    {
		        Interval = 1000
		    };
		    reviveFromDevTool.Tick+=ToolSleepTimerTick;
		    reviveFromDevTool.Start();

			CommanderServiceManager.Current.SleepManager.Sleep(null);
	    }

        private void ToolSleepTimerTick(object sender,  EventArgs e)
        {
            if (!IsAnyDevToolRunning())
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                AssetReloadFormNEW.PromptForReload(false);
            }
        }

		private void ToolsLoadActionEditor(string actionURL = null)
		{
			if(IsActRunning())
			{
				return;
			}
			if(!string.IsNullOrEmpty(actionURL))
			{
				actionURL="\"autoload:"+actionURL+"\"";
			}
			AssetManager.Current.WriteStateFile();
		    ToolSleep();
			ToolsLoad(ref _procAction, Path.Combine(Application.StartupPath, "RenneVo.ActionEditor.exe"), actionURL, "Action Editor","Action Editor");
		}

        private void ToolsLoadBlockEditor(string blockUrl = null)
        {
			if(IsBlockEditorRunning())
			{
				return;
			}
			if(!string.IsNullOrEmpty(blockUrl))
			{
				blockUrl="\"autoload:"+blockUrl+"\"";
			}
           AssetManager.Current.WriteStateFile();
		   ToolSleep();
			ToolsLoad(ref _procBlockEditor, Path.Combine(Application.StartupPath, "RenneVo.BlockEditor.exe"), blockUrl, "Block Editor","Block Editor");
        }

		private void ToolsLoadPackageEditor()
		{
			if(IsPERunning())
			{
				return;
			}
			AssetManager.Current.WriteStateFile();	
			ToolSleep();
			_procPE=AssetManager.Current.LoadPackageEditor();
			SystemTrayClose();
		}

		private void ToolsLoadXModelEditor()
		{
			if(IsXERunning())
			{
				return;
			}
			AssetManager.Current.WriteStateFile();
		    ToolSleep();
			ToolsLoad(ref _procXE, Path.Combine(Application.StartupPath, "RenneVo.XModelEditor.exe"), null, "XModel Editor","XModel Editor");
		}


		private void ToolsLoadMGAExpress()
		{
			ToolsLoad(ref _procMGA,Path.Combine(Application.StartupPath,"Samples","RenneVo.MGAExpress.exe"),null,"MGA Express","MGA Express");
		}
		#endregion

		#region Options Toolbar and Menu Commands 

		private static void HelpAbout()
		{
			CommanderAboutForm.ShowAbout();
		}

		private static void FileOptions()
		{
			CommanderOptionsForm.Edit();
		}
		#endregion

		public void ShowConnectorMessage(string message)
		{
			SlideUpMessageBox.ShowMessageRight(message, MessageBoxButtons.OK);
		}
			
        private void CommanderForm_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (!ReallyClose())
                {
                    e.Cancel = true;
                    return;
                }
                Cursor = Cursors.WaitCursor;
                ChromiumBrowserAccessibility.Stop();
                MagicButtonManager.UnInit();
                SnaggleManager.UnInit();
                if (CommanderServiceManager.Current != null)
                {
                    CommanderServiceManager.Current.ScannerStopped -= CommanderService_ScannerStopped;
                    CommanderServiceManager.Current.ScannerOff();
                }
                notifyIcon1.Dispose();
                Services.CommanderServiceHost.Stop();
                Services.AbortServiceHost.Stop();

				if(AssetManager.Current!=null && AssetManager.Current.Provider!=null && AssetManager.Current.Provider.IsAlvaDorAttended())
				{
					AlvaDorAppsClientManager.Close();
				}

                if (AssetManager.Current != null)
                    AssetManager.Current.Close();
                FolderWatcherManager.Close();
                Cursor = Cursors.Default;
            }
            catch (Exception)
            {
            }
        }

        private void SaveFormSize()
        {
            try
            {
				CommanderOptions.Current.ConfigSetValue("Commander","FormWidth",Width.ToString());
				CommanderOptions.Current.ConfigSetValue("Commander","FormHeight",Height.ToString());
            }
            catch (Exception)
            {
				throw;
            }
        }

        private void SetFormSize()
        {
			if(CommanderOptions.Current!=null)
			{
				var width=int.Parse(CommanderOptions.Current.ConfigGetValue("Commander","FormWidth",Width.ToString()));
				var height=int.Parse(CommanderOptions.Current.ConfigGetValue("Commander","FormHeight",Height.ToString()));
				Size=new Size(width,height);
			}
        }

		private void SystemTrayOpen()
		{
		    if (IsAnyDevToolRunning()) return;

			Animate.ShowRight(this, 1);
			Activate();
		}

		public void SystemTrayClose()
		{
			Visible = false;
		}

		public void ShowStackTrace(string message)
		{
			var msg = message + "\n\n";
			var st = new StackTrace();
			var frames = st.GetFrames();
			for (var i = 0; i < frames.Length; i++)
			{
				msg += frames[i].ToString();
			}
			MessageBox.Show(msg);
		}

		/// <summary>
		/// don't allow Closing from the keyboard or the top "CloseButton"
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			const int WM_QUERYENDSESSION = 0x0011;
			const int WM_ENDSESSION = 0x0016;
			const int SC_CLOSE = 0xF060;
			const int SC_MINIMIZE = 0xF020;
			const int WM_SYSCOMMAND = 0x0112;
			if (m.Msg == WM_QUERYENDSESSION)
			{
				//answer a request by windows to end session
				m.Result = (IntPtr) 1;
			}

			else if (m.Msg == WM_ENDSESSION)
			{
				//honor a request to exit
				m.Result = (IntPtr) 0;
				Close();
			}
			else if (m.Msg == WM_SYSCOMMAND)
				//intercept System Command
			{
				var sc = m.WParam.ToInt32() & 0xFFF0;
				if (SC_CLOSE == sc)
				{
					SystemTrayClose();
					return;
				}
					
				else if (SC_MINIMIZE == m.WParam.ToInt32())
				{
					SystemTrayClose();
					return;
				}
			}
			base.WndProc(ref m);
		}
		#endregion

		private void uiTabMain_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			if(e.Page == uiTabPageAppspaces)
			{
				appspaceManagerControl1.Focus();
			}
			else if(e.Page == uiTabPageActions)
			{
				actionManagerControl1.Focus();
			}
		}

		private void contextMenuItemMy_Click(object sender, EventArgs e)
		{
			ToolsLoadMyCRM();
		}

		private void contextMenuItemLoadAE_Click(object sender, EventArgs e)
		{
			ToolsLoadAppspaceEditor(null);
		}

		private void contextMenuItemBlockEditor_Click(object sender, EventArgs e)
		{
			ToolsLoadBlockEditor(null);
		}

		private void contextMenuItemAction_Click(object sender, EventArgs e)
		{
			ToolsLoadActionEditor(null);
		}

		private void contextMenuItemXE_Click(object sender, EventArgs e)
		{
			ToolsLoadXModelEditor();
		}

		private void contextMenuItemSL_Click(object sender, EventArgs e)
		{
			ToolsLoadScannerLog();
		}

		private void notifyIcon1_DoubleClick(object sender, EventArgs e)
		{
			if(CompactMode.On && !ShowCompactForm())
			{
				return;
			}
			SystemTrayOpen();
		}

		public virtual bool ShowCompactForm()
		{
			foreach(Form f in Application.OpenForms)
			{
				if(f is OEMLockedAboutForm)
				{
					f.Activate();
					return false;
				}
			}
			return OEMLockedAboutForm.Prompt(
				AssetManager.Current.Provider.GetSkinningText("CommanderFullName"),
				AssetManager.Current.Provider.GetSkinningText("CompactModeURL"),
				AssetManager.Current.Provider.GetSkinningIcon("CommanderIcon")
				);
		}

		public bool IsAnyDevToolRunning()
		{
            return IsAERunning() || IsActRunning() || IsXERunning() || IsPERunning() || IsBlockEditorRunning();
		}

		private void contextMenuItemTrayOpen_Click(object sender, EventArgs e)
		{
			SystemTrayOpen();
		}

		private void contextMenuItemTrayExit_Click(object sender, EventArgs e)
		{
			FileExit();
		}

		private void ScanFoundMessageInit()
		{
			_regWinFoundPanel = new Panel();
			_regWinFoundPanel.BackColor = SystemColors.Window;
			_regWinFoundLabel = new Label();
			_regWinFoundLabel.Text = "Working...";
			_regWinFoundLabel.Font = new Font("Tahoma", 8f);
			_regWinFoundPanel.Controls.Add(_regWinFoundLabel);
			
			_regWinFoundLabel.ForeColor = SystemColors.ControlDark;
			_regWinFoundLabel.TextAlign= ContentAlignment.MiddleCenter;
			_regWinFoundLabel.Dock = DockStyle.Fill;
		}

		private void CommanderService_ScannerStopped(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(CommanderService_ScannerStopped), new[] { sender, e });
				return;
			}
			appspaceManagerControl1.RefreshAvailabilityStatus();
		}

		private void CommanderService_ScanComplete(object sender, CommanderService.ScanCompleteEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CommanderService.ScanCompleteEventHandler(CommanderService_ScanComplete), new[] { sender, e });
				return;
			}
			if (_restoreTrayIcon)
			{
				_restoreTrayIcon = false;
				notifyIcon1.Icon = GetCommanderIcon();
			}

			var count = RegWin.Scanner.Count;
			var keyShortcuts = RwEventMonitor.GetKeyShortcutCount();
			var focusedKeyShortcuts = RwEventMonitor.GetFocusedKeyShortcutCount();
			var mouseShortcuts = RwEventMonitor.GetMouseShortcutCount();
			var focusedMouseShortcuts = RwEventMonitor.GetFocusedMouseShortcutCount();
			var isKmActive = RwEventMonitor.IsActive;
			string rwEvents = string.Format("{0}:{1}({2}) {3}:{4}({5})",
										isKmActive ? "K" : "k", keyShortcuts, focusedKeyShortcuts,
										isKmActive ? "M" : "m", mouseShortcuts, focusedMouseShortcuts);

			var pad = ".".PadLeft(_spaceCount, '.');
			_scannerPanel.Text = string.Format("R:{0}({1}){2}{3}",
									count,
									e.RegWinCount,
									rwEvents,
									pad
									);

			if (_spaceCount == 3)
			{
				_spaceCount = 1;
			} else
			{
				_spaceCount++;
			}

			if (e.AvailabilityChanged)
			{
				appspaceManagerControl1.RefreshAvailabilityStatus();

				//write to log files
				Logging.Logger.Log("Scanner", GetAvailableRegWins);
			}
            
			InitCompletion();
		}

		public string GetAvailableRegWins()
		{
			var ids = new List<string>();
			foreach (var rw in CommanderServiceManager.Current.GetAvailableRegWins())
			{
				ids.Add(rw.ID);
			}
			return Utility.ArrayToDelimitedString(ids.ToArray(), ",");
		}

		private void CommanderForm_Load(object sender, EventArgs e)
		{
			Init();
		}

        private void uiStatusBar1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new Pen(uiStatusBar1.PanelsBorderColor),0, 0, uiStatusBar1.Width, 0);
        }

		private bool IsAppspaceEditorPermitted
		{
			get
			{
				if(!_isAppspaceEditorPermitted.HasValue)
				{
					_isAppspaceEditorPermitted= 
						AssetManager.Current.Provider.IsAppspaceEditorPermitted();
				}
				return _isAppspaceEditorPermitted.Value;
			}
		}

		private bool IsActionEditorPermitted
		{
			get
			{
				if(!_isActionEditorPermitted.HasValue)
				{
					_isActionEditorPermitted = 
						AssetManager.Current.Provider.IsActionEditorPermitted();
				}
				return _isActionEditorPermitted.Value;
			}
		}

        private bool IsBlockEditorPermitted
        {
            get
            {
                if (!_isBlockEditorPermitted.HasValue)
                {
                    _isBlockEditorPermitted =
                        AssetManager.Current.Provider.IsActionEditorPermitted();
                }
                return _isBlockEditorPermitted.Value;
            }
        }

		private bool IsXModelEditorPermitted
		{
			get
			{
				if(!_isXModelEditorPermitted.HasValue)
				{
					_isXModelEditorPermitted = 
						AssetManager.Current.Provider.IsXModelEditorPermitted();
				}
				return _isXModelEditorPermitted.Value;
			}
		}

		private bool IsPackageEditorPermitted
		{
			get
			{
				if (!_isPackageEditorPermitted.HasValue)
				{
					_isPackageEditorPermitted =
						AssetManager.Current.Provider.IsPackageEditorPermitted();
				}
				return _isPackageEditorPermitted.Value;
			}
		}

		private void contextMenuTray_Popup(object sender, EventArgs e)
		{
			bool isCompact = CompactMode.On;

			var appRunning = IsAERunning();
			var isSleeping = CommanderServiceManager.Current.SleepManager.IsSleeping;
			var isExecuting = actionManagerControl1.IsExecuting;
			
			contextMenuItemLoadAE.Enabled = !appRunning && !isExecuting && !isCompact;
			contextMenuItemBlockEditor.Enabled = !IsBlockEditorRunning() && !isExecuting && !isCompact;
			contextMenuItemAction.Enabled = !IsActRunning() && !isExecuting && !isCompact;
			contextMenuItemTrayOpen.Enabled = !isSleeping && !isCompact;
			contextMenuItemSL.Enabled = !isSleeping && !isCompact;
			contextMenuItemXE.Enabled = !IsXERunning() && !isExecuting && !isCompact;
			contextMenuItemPE.Enabled = !IsPERunning() && !isExecuting && !isCompact;
			contextMenuItemMy.Enabled = !isExecuting && !isCompact;
			contextMenuItemTrayExit.Enabled = !isExecuting;
			contextMenuItemMyCRMLegacy.Enabled = !IsMyCRMLegacyRunning() && !isCompact;

			menuItemDevSep.Visible = IsAppspaceEditorPermitted || IsActionEditorPermitted||
				IsXModelEditorPermitted;
			contextMenuItemMy.Enabled = !IsMyCRMRunning() && !isCompact;
			contextMenuItemMGA.Enabled = !IsMGARunning() && !isCompact;
			contextMenuItemAction.Visible = IsActionEditorPermitted && !isCompact;
			contextMenuItemLoadAE.Visible = IsAppspaceEditorPermitted && !isCompact;
			contextMenuItemXE.Visible = IsXModelEditorPermitted && !isCompact;
			contextMenuItemPE.Visible = IsPackageEditorPermitted && !isCompact;
			contextMenuItemSL.Visible = !isCompact;

			contextMenuItemTrayOpen.Visible = !isCompact;
			contextMenuItemMy.Visible = !isCompact;
			contextMenuItemMyCRMWeb.Visible = !isCompact;
			contextMenuItemMyCRMLegacy.Visible = !isCompact;
			contextMenuItemMGA.Visible = !isCompact;

			menuItemSep1.Visible = !isCompact;
			contextMenuItemSep2.Visible = false;
			contextMenuItemSep3.Visible = !isCompact;

			menuItemSep1.Visible = !isCompact;

			if (CommanderOptions.Current.ShowAlertsInTray)
			{
				// remove previously-added recent stuff
				var alertItems = new List<MenuItem>();
				foreach (MenuItem mi in contextMenuTray.MenuItems)
				{
					if (mi.Tag is ActionAlert || (string) mi.Tag == "MBSEP")
					{
						alertItems.Add(mi);
					}
				}
				foreach (MenuItem mi in alertItems)
				{
					contextMenuTray.MenuItems.Remove(mi);
				}

				bool hasAlerts = false;
				MenuItem last = null;
				foreach (var alert in CommanderServiceManager.Current.GetActionAlerts(CommanderServiceManager.Current.GetAvailableRegWins()))
				{
					hasAlerts = true;
					var mi = new MenuItem();
					mi.Click += contextMenuTrayActionAlert_Click;
					mi.Text = alert.Caption;
					mi.Tag = alert;
					contextMenuTray.MenuItems.Add(contextMenuItemTrayExit.Index - 1, mi);
					if(last==null)
					{
						last=mi;
					}
				}
				if(hasAlerts)
				{
					var separator = new MenuItem("-");
					separator.Tag = "MBSEP";
					var index=isCompact ? contextMenuItemTrayExit.Index - 1 : last.Index;
					contextMenuTray.MenuItems.Add(index, separator);
				}
			}
			contextMenuItemUILockedAbout.Visible = isCompact;
		}

		private void contextMenuTrayActionAlert_Click(object sender, EventArgs e)
		{
			var alert = (ActionAlert)((MenuItem)sender).Tag;

			try
			{
				alert.GetAssociatedRegWin().BringToFront();
				alert.Execute();
			} 
			catch {}
		}

		private void CommandTools_Popup(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (AssetManager.Current.Provider.IsAlvaDorAttended()||AssetManager.Current.Provider.IsAlvaDorUnattended())
			{
				CommandFileOptions.IsVisible = false;
			}
			CommandToolsLoadBlockEditor.IsVisible = IsBlockEditorPermitted;
			CommandToolsLoadActionEditor.IsVisible = IsActionEditorPermitted;
			CommandToolsLoadXModelEditor.IsVisible = IsXModelEditorPermitted;
			CommandToolsLoadPackageEditor.IsVisible = IsPackageEditorPermitted;
			CommandHelpLoadMyCRM.IsVisible = true;
			CommandLoadAppspaceEditor.IsVisible = IsAppspaceEditorPermitted;
			CommandToolsLoadMGAExpress.IsVisible = true;

			#region Import/Export Config
			if(AssetManager.Current.Provider.IsConfigImportable())
			{
				CommandImportConfiguration.IsVisible = true;
			}
			else
			{
				CommandImportConfiguration.IsVisible = false;
			}

			if (AssetManager.Current.Provider.IsConfigExportable())
			{
				CommandExportConfiguration.IsVisible = true;
			}
			else
			{
				CommandExportConfiguration.IsVisible = false;
			}
			#endregion

			#region Extension

			if (AssetManager.Current.Provider.GetToolsMenuExtensionCaption() != null)
			{
				CommandToolsMenuExtension.IsVisible = true;
				CommandToolsMenuExtension.Text = AssetManager.Current.Provider.GetToolsMenuExtensionCaption();
			}
			else
			{
				CommandToolsMenuExtension.IsVisible = false;
			}
			SeparatorExtension.Visible = CommandToolsMenuExtension.Visible;
			#endregion
		}

		private void CommanderForm_Activated(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f is CommanderOptionsForm)
				{
					f.Activate();
				}
			}
		}

		private void CommanderForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			hlpevent.Handled = true;
			HelpHelp();
		}

		private void CommandHelp_Popup(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			CommandHelpHelp.IsVisible = !string.IsNullOrEmpty(AssetManager.Current.CommanderHelpURL);
			CommandHelpActivate.IsVisible = RxLicense.Current.IsTrial;
		}
	    // icon for the tray/docked commander
		Icon ISleepTarget.TrayIcon
        {
            get
            {
                return notifyIcon1.Icon;
            }
            set
            {
                notifyIcon1.Icon = value;
            }
        }
	    // instance of main form in case it needs to be auto-docked
		Form ISleepTarget.Form
		{
			get { return this; }
		}

		// auto-dock/undock
		void ISleepTarget.HideTarget()
		{
			if(_inSystemTray)
			{
				_sleepClosed = false;
				return;
			}
			_sleepClosed = true;
			SystemTrayClose();
		}
		void ISleepTarget.ShowTarget()
		{
			if(!_sleepClosed) return;
			_sleepClosed = false;
			SystemTrayOpen();
		}

		#region Private Data
		private Panel _regWinFoundPanel;
		private Label _regWinFoundLabel;
		private bool? _isAppspaceEditorPermitted;
        private bool? _isActionEditorPermitted;
        private bool? _isBlockEditorPermitted;
		private bool? _isXModelEditorPermitted;
		private bool? _isPackageEditorPermitted;
		private bool _sleepClosed;
		#endregion

		private void contextMenuItemMGA_Click(object sender, EventArgs e)
		{
			ToolsLoadMGAExpress();
		}

		private void ToolsExportConfiguration()
		{
			AssetManager.Current.Provider.ExportConfig();
		}

		private void ToolsImportConfiguration()
		{
			AssetManager.Current.Provider.ImportConfig();
		}

		private void mnuItemUILockedAbout_Click(object sender, EventArgs e)
		{
			ShowCompactForm();
		}

		private void ConfirmLicenseAsync()
		{
			var t= new Thread(ConfirmLicense){Name = "License Check",IsBackground = true};
			t.Start();
		}

		private static void ConfirmLicense()
		{
			Utility.PerformRevocationCheck();
			Utility.PerformLicenseCheck("http://license.example/licensecheck.asp", RxLicense.Current);
		}

		private void contextMenuItemMyCRMWeb_Click(object sender, EventArgs e)
		{
			ToolsLoadMyCRMWeb();
		}

		private void contextMenuItemMyCRMLegacy_Click(object sender, EventArgs e)
		{
			ToolsLoadMyCRMLegacy();
		}

		private void CommandExportConfiguration_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{

		}

		private void contextMenuItemPE_Click(object sender, EventArgs e)
		{
			ToolsLoadPackageEditor();
		}

		bool IMenuExtensionContext.AppspaceExists(string key)
		{
			return CommanderServiceManager.Current.AppspaceManager.Exists(key);
		}

		bool IMenuExtensionContext.ActionExists(string key)
		{
			return CommanderServiceManager.Current.ActionManager.Exists(key);
		}

		void IMenuExtensionContext.Reload()
		{
			FileReload();
			uiTabPageActions.Selected=true;
		}

		void IMenuExtensionContext.AddAppspace(IAsset appspaceAsset)
		{
			var appspace= AppspaceSerializer.DeserializeFromString((string) appspaceAsset.XML);
			appspace.URL = appspaceAsset.URL;
			if(!CommanderServiceManager.Current.AppspaceManager.Exists(appspace.Key))
			{
				appspaceManagerControl1.Add(appspace);
			}
		}

		void IMenuExtensionContext.RebindAppspacesToCommander(List<Exception> setAppspaceExceptions, List<String> addAppspaceFailedUrls)
		{
			appspaceManagerControl1.RebindAppspacesToCommander(setAppspaceExceptions, addAppspaceFailedUrls);
		}

		void IMenuExtensionContext.RebindActionsToCommander(List<Exception> setActionExceptions, List<String> addActionFailedUrls)
		{
			actionManagerControl1.RebindActionsToCommander(setActionExceptions,addActionFailedUrls);
		}

		void IMenuExtensionContext.AddAction(IAsset actionAsset)
		{
			var action=ActionSerializer.DeserializeFromString((string) actionAsset.XML);
			action.Compile();
			action.URL = actionAsset.URL;
			if(!CommanderServiceManager.Current.ActionManager.Exists(action.Key))
			{
				actionManagerControl1.Add(action);
			}
		}

		public IXModel CreateXModel()
		{
			return new XModel();
		}

		public string GetDevAssetFolderPath()
		{
			return AssetManager.Current.GetDevAssetFolderPath();
		}

		public ILaunchHandle Launch(string fileName, string args)
		{
		    return Launch(fileName, args, ProcessWindowStyle.Normal, Point.Empty, Size.Empty);
		}

		public ILaunchHandle Launch(string fileName, string args, ProcessWindowStyle windowStyle, Point location, Size size)
		{
			return ActionContext._Launch(fileName, args, windowStyle, location, size);
		}

		public string GetEmbeddedFolderPath()
		{
			return actionManagerControl1.SelectedAction.EmbeddedFolderPath;
		}

		public class BlockPanel : Form
		{
			public BlockPanel()
			{
				Opacity = 0.01;
				StartPosition = FormStartPosition.Manual;
				ShowInTaskbar = false;
				AllowTransparency = true;
				FormBorderStyle = FormBorderStyle.None;
				BackColor = Color.Black;
			}
		}

	}
}
