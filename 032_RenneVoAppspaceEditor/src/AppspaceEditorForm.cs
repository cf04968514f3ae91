/*
 * Starts up a Windows Forms Appspace editor that also acts as the connector manager through
 * IConnectorManager. Init runs the asset manager, license and option setup and a permission check,
 * and any failure there closes the form before anything else happens. It then embeds two
 * hand-built controls and subscribes the form's handlers to their selection, tab and name events.
 * It sets the starting panel layout, binds context menus to the grids, clears the current Appspace
 * and registers the form as the global connector manager. Finally it opens either the auto-saved
 * Appspace or each Appspace named on the command line. The fields hold the Janus command, panel
 * and grid objects and the "current" selections that the form's handlers share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using Janus.Windows;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;
using RenneVo.Core;
using System.Linq;
using RenneVo.ScriptEditor;

namespace RenneVo.AppspaceEditor
{
  public partial class AppspaceEditorForm : Form, IConnectorManager
  {

    #region CONTROLS

    /// <summary>
    /// Init uses these Janus command bar, panel and grid objects without creating them, so they
    /// must already exist when Init runs. The two exceptions are regWinControl1 and
    /// appspaceHeaderControl1, which Init creates itself.
    /// </summary>
    private UICommandManager uiCommandManager1;
    private UIRebar TopRebar1;
    private UIPanelManager uiPanelManager1;
    private UIRebar BottomRebar1;
    private UIRebar LeftRebar1;
    private UIRebar RightRebar1;
    private UICommandBar uiCommandBarMainMenu;
    private UICommandBar uiCommandBarToolbar;
    private IContainer components;
    private UIContextMenu uiContextMenuMarker;
    private UIStatusBar uiStatusBar1;
    private UICommand CommandFile;
    private UICommand CommandFileNew;
    private UICommand CommandFileOpen;
    private UICommand CommandFileExit;
    private UICommand CommandFileNew1;
    private UICommand CommandFileOpen1;
    private UICommand Separator1;
    private UICommand Separator2;
    private UICommand CommandFileExit1;
    private UICommand CommandFile1;
    private UICommand CommandFileSave;
    private UICommand CommandFileSaveAs;
    private UICommand Separator3;
    private UICommand CommandFileSave1;
    private UICommand CommandFileSaveAs1;
    private UICommand CommandRegWin;
    private UICommand CommandFileSave2;
    private UICommand CommandFileOpen2;
    private UIGroupBox uiGroupBox1;
    private UIGroupBox uiGroupBox2;
    private Panel panel2;
    private UIContextMenu uiContextMenuRegWin;
    private UICommand CommandRegWinDelete;
    private UICommand CommandRegWinDelete1;
    private UICommand CommandRegWinDelete2;
    private UICommand CommandRegWinNew;
    private UICommand CommandRegWinNew1;
    private UICommand CommandFileNew3;
    private UICommand CommandRegWinNew2;
    private UICommand CommandRegWinMarkers;
    private UICommand CommandRegWinMarkersNew;
    private UICommand CommandRegWinMarkersDelete;
    private UICommand CommandRegWinMarkersEdit;
    private UICommand CommandRegWinMarkersNew1;
    private UICommand CommandRegWinMarkersEdit1;
    private UICommand CommandRegWinMarkersDelete1;
    private UICommand CommandRegWinMarkers1;
    private UICommand CommandRegWinSnippets;
    private UICommand CommandRegWinSnippetsNew;
    private UICommand CommandRegWinSnippetsEdit;
    private UICommand CommandRegWinSnippetsDelete;
    private UICommand CommandRegWinSnippetsNew1;
    private UICommand CommandRegWinSnippetsEdit1;
    private UICommand CommandRegWinSnippetsDelete1;
    private UICommand CommandRegWinSnippets1;
    private UICommand Separator5;
    private UICommand CommandRegWinMarkersNew2;
    private UICommand CommandRegWinMarkersEdit2;
    private UICommand CommandRegWinMarkersDelete2;
    private UICommand CommandRegWinSnippetsNew2;
    private UICommand CommandRegWinSnippetsEdit2;
    private UICommand CommandRegWinSnippetsDelete2;
    private UIContextMenu uiContextMenuSnippet;
    private UIPanel uiPanelConnectors;
    private UIPanelInnerContainer uiPanelConnectorsContainer;
    private UIPanel uiPanelConnectorEditor;
    private UIPanelInnerContainer uiPanelConnectorEditorContainer;
    private UIGroupBox uiGroupBox3;
    private UIPanel uiPanelAppspaceEditor;
    private UIPanelInnerContainer uiPanelAppspaceEditorContainer;
    private UIGroupBox uiGroupBox4;
    private UIPanel uiPanelExplorer;
    private UIPanelInnerContainer uiPanelExplorerContainer;
    private TreeView treeExplorer;
    private UIPanel uiPanelRegWinEditor;
    private UIPanelInnerContainer uiPanelRegWinEditorContainer;
    /// <summary>
    /// Init assigns a new RegWinControl here and docks it in uiPanelRegWinEditorContainer. Its
    /// marker, snippet, FindIt, ClickIt and shortcut grids receive context menus later in Init, so
    /// they are only bound after this assignment.
    /// </summary>
    private RegWinControl regWinControl1;
    private UIPanel uiPanelRegWinGrid;
    private UIPanelInnerContainer uiPanelRegWinGridContainer;
    private UIPanel uiPanelConnectorGrid;
    private Janus.Windows.GridEX.GridEX gridRegWin;
    private UICommand CommandFileClose;
    private UICommand CommandFileClose1;
    private Janus.Windows.GridEX.GridEX gridConnector;
    private UICommand CommandConnector;
    private UICommand CommandConnectorNew;
    private UICommand CommandConnectorNew1;
    private UICommand CommandConnectorDelete;
    private UICommand CommandConnectorDelete1;
    private UIContextMenu uiContextMenuConnector;
    private UICommand CommandConnectorNew2;
    private UICommand CommandConnectorDelete2;
    private UIPanelInnerContainer uiPanelConnectorGridContainer;
    private UICommand Separator7;
    private UICommand Separator8;
    private UICommand Separator10;
    private UICommand CommandConnectorEdit;
    private UICommand CommandConnectorEdit1;
    private UICommand CommandRegWinEdit;
    private UICommand CommandRegWinEdit1;
    private UICommand CommandRegWinEdit2;
    private UICommand CommandConnectorEdit2;
    private UICommand Separator4;
    private UICommand Separator6;
    private UICommand Separator11;
    private UICommand Separator12;
    private UICommand Separator13;
    private UICommand CommandHelp;
    private UICommand CommandHelpAbout;
    private UICommand CommandHelpHelp;
    private UICommand CommandHelp1;
    private UICommand CommandHelpAbout1;
    private UICommand CommandHelpHelp1;
    private UICommand CommandFileRecent;
    private UICommand CommandFileRecent1;
    private UICommand Separator14;
    private UIContextMenu uiContextMenuAppspace;
    private UICommand CommandRegWinSnippetsNew3;
    private UICommand CommandConnectorNew3;
    private UICommand CommandRegWinMarkersNew3;
    private UICommand CommandRegWinList;
    private UICommand CommandRegWinList1;
    private UICommand CommandConnectorList;
    private UICommand CommandConnectorList1;
    private UICommand Separator15;
    private UICommand Separator16;
    private UICommand Separator17;
    private UICommand CommandRegWinNew3;
    private UICommand Separator18;
    private UIContextMenu uiContextMenuXModel;
    /// <summary>
    /// Init creates this control, docks it and makes it the only child of
    /// uiPanelAppspaceEditorContainer.
    /// </summary>
    private AppspaceHeaderControl appspaceHeaderControl1;
    private UICommand CommandConnectorPrint;
    private UICommand CommandConnectorClone;
    private UICommand CommandConnectorClone1;
    private UICommand Separator22;
    private UICommand CommandRegWinSnippetsHilight;
    private UICommand CommandRegWinSnippetsHilight1;
    private UICommand CommandSwitchGridView;
    private UICommand CommandRegWinClone;
    private UICommand CommandRegWinClone1;
    private UICommand Separator23;
    private UICommand CommandAttachmentAdd1;
    private UICommand CommandAttachmentEdit1;
    private UICommand CommandAttachmentRemove1;
    private UICommand CommandRegWinTablesNew;
    private UICommand CommandRegWinTablesEdit;
    private UIContextMenu uiContextMenuTable;
    private UICommand CommandRegWinTablesDelete;
    private UICommand CommandRegWinTablesNew1;
    private UICommand CommandRegWinTablesEdit1;
    private UICommand CommandRegWinTablesDelete1;
    private UICommand CommandRegWinTablesExpand;
    private UICommand Separator24;
    private UICommand CommandRegWinTableExpand1;
    private UICommand CommandRegWinTablesUnexpand;
    private UICommand CommandTableRegWinUnexpand1;
    private UICommand CommandRegWinMarkersHilight;
    private UICommand Separator25;
    private UICommand CommandRegWinMarkersHilight1;
    private UICommand Separator26;
    private UICommand CommandRegWinMarkersEnable;
    private UICommand CommandRegWinMarkersEnable1;
    private UICommand CommandRegWinMarkersCompare;
    private UICommand CommandRegWinMarkersCompare1;
    private UICommand CommandRegWinSnippetsCompare;
    private UICommand CommandRegWinTablesCompare;
    private UICommand CommandRegWinSnippetsCompare1;
    private UICommand CommandRegWinTablesCompare1;
    private UICommand CommandHelpSupportForum;
    private UICommand CommandRegWinMarkersCopyToClipboard;
    private UICommand CommandRegWinMarkersCopyToClipboard1;
    private UICommand CommandRegWinSnippetsCopyToClipboard;
    private UICommand CommandRegWinSnippetsCopyToClipboard1;
    private UICommand CommandRegWinRefresh;
    private UICommand Separator27;
    private UICommand CommandRegWinCreateXModel;
    private UICommand CommandRegWinCreateXModel1;
    private UICommand CommandRegWinMarkersMoveUp;
    private UICommand CommandRegWinMarkersMoveDown;
    private UICommand CommandRegWinSnippetsMoveUp;
    private UICommand CommandRegWinSnippetsMoveDown;
    private UICommand CommandControlShiftD;
    private UICommand CommandControlShiftU;
    private UICommand CommandRegWinMarkersMoveUp1;
    private UICommand CommandRegWinMarkersMoveDown1;
    private UICommand CommandRegWinSnippetsMoveUp1;
    private UICommand CommandRegWinSnippetsMoveDown1;
    private System.Windows.Forms.Timer timerAutoSave;
    private UICommand CommandTools1;
    private UICommand CommandTools;
    private UICommand CommandToolsScrapeTest1;
    private UICommand CommandToolsScrapeTest;
    private Panel panel1;
    /// <summary>
    /// Init configures this editor without creating it, so it must be constructed before Init runs.
    /// </summary>
    private ScriptEditorControl scriptEditorControl1;
    private UIContextMenu uiContextMenuClickIt;
    private UICommand CommandRegWinClickItsNew;
    private UICommand CommandRegWinClickItsEdit;
    private UICommand CommandRegWinClickItsDelete;
    private UICommand CommandRegWinClickItsNew1;
    private UICommand CommandRegWinClickItsEdit1;
    private UICommand CommandRegWinClickItsDelete1;
    private UICommand CommandRegWinClickItsMoveUp;
    private UICommand CommandRegWinClickItsMoveDown;
    private UICommand CommandRegWinClickItsHilight;
    private UICommand CommandRegWinClickItsCompare;
    private UICommand CommandRegWinClickItsCopyToClipboard;
    private UICommand Separator9;
    private UICommand CommandRegWinClickItsMoveUp1;
    private UICommand CommandRegWinClickItsMoveDown1;
    private UICommand Separator21;
    private UICommand CommandRegWinClickItsHilight1;
    private UICommand CommandRegWinClickItsCompare1;
    private UICommand CommandRegWinsClickItsCopyToClipboard1;
    private UICommand CommandHelpUserManual;
    private UICommand CommandRegWinImport;
    private UICommand CommandRegWinImport1;
    private UICommand CommandRegWinShortcutsEdit;
    private UICommand CommandRegWinShortcutsDelete;
    private UICommand CommandRegWinShortcutsMoveUp;
    private UICommand CommandRegWinShortcutsMoveDown;
    private UICommand CommandRegWinShortcutsHilight;
    private UICommand CommandRegWinShortcutsCompare;
    private UICommand CommandRegWinShortcutsCopyPathToClipboard;
    private UIContextMenu uiContextMenuShortcuts;
    private UICommand CommandRegWinShortcutsEdit1;
    private UICommand CommandRegWinShortcutsDelete1;
    private UICommand Separator19;
    private UICommand CommandRegWinShortcutsMoveUp1;
    private UICommand CommandRegWinShortcutsMoveDown1;
    private UICommand Separator20;
    private UICommand CommandRegWinShortcutsHilight1;
    private UICommand CommandRegWinShortcutsCompare1;
    private UICommand CommandRegWinShortcutsCopyPathToClipboard1;
    private UICommand CommandRegWinShortcutsNew;
    private UICommand CommandRegWinShortcutsNew1;
    private UICommand CommandRegWinSnippetsTest;
    private UICommand CommandRegWinSnippetsTest1;
    private UICommand Separator28;
    private UICommand Separator29;
    private UICommand CommandRegWinClickItsTestClick;
    private UICommand CommandRegWinClickItsTestClick1;
    private UICommand CommandConnectorDeleteUnused;
    private UICommand CommandConnectorDeleteUnused1;
    private UICommand CommandRegWinFindItsNew;
    private UICommand CommandRegWinFindItsEdit;
    private UICommand CommandRegWinFindItsDelete;
    private UICommand CommandRegWinFindItsTest;
    private UICommand CommandRegWinFindItsMoveUp;
    private UICommand CommandRegWinFindItsMoveDown;
    private UICommand CommandRegWinFindItsHilight;
    private UICommand CommandRegWinFindItsCompare;
    private UICommand CommandRegWinFindItsCopyToClipboard;
    private UIContextMenu uiContextMenuFindIt;
    private UICommand CommandRegWinFindItsNew1;
    private UICommand CommandRegWinFindItsEdit1;
    private UICommand CommandRegWinFindItsDelete1;
    private UICommand Separator30;
    private UICommand CommandRegWinFindItsTest1;
    private UICommand Separator31;
    private UICommand CommandRegWinFindItsMoveUp1;
    private UICommand CommandRegWinFindItsMoveDown1;
    private UICommand Separator32;
    private UICommand CommandRegWinFindItsHilight1;
    private UICommand CommandRegWinFindItsCompare1;
    private UICommand CommandRegWinFindItsCopyToClipboard1;
    private Panel panel3;
    private UICommand CommandRegWinFindItsCreateSnippet;
    private UICommand CommandRegWinFindItsCreateClickIt;
    private UICommand CommandRegWinFindItsCreateSnippet1;
    private UICommand CommandRegWinFindItsCreateClickIt1;

    #endregion CONTROLS

    #region PRIVATE DATA

    /// <summary>
    /// Recent-file list under the key "MRUAppspaces". Init sets it only after the asset and
    /// permission checks pass, so it stays unassigned when Init closes the form early.
    /// </summary>
    private MRUFileList _mru;

    private ExplorerTreeNode _folderNodeRegWin;
    private ExplorerTreeNode _folderNodeConnector;

    /// <summary>
    /// Selection state shared across the form. Init clears the Appspace through the CurrentAppspace
    /// property, not this field, so any logic in that setter also runs at startup.
    /// </summary>
    private Appspace _currentAppspace;
    private Connector _currentConnector;
    private AppspaceAsset _currentAsset;
    private RegWin _currentRegWin;
    private ClickIt _currentClickIt;
    private FindIt _currentFindIt;
    private Snippet _currentSnippet;
    private Marker _currentMarker;

    private CommandState _commandState;

    #endregion PRIVATE DATA

    // Methods

    #region METHODS - -----------------------------------------------------------------------System

    /// <summary>
    /// Initializes the asset manager, license and options, checks editor access,
    /// configures the embedded controls, context menus and event handlers, and opens
    /// the Appspace restored from auto-save or requested via the command line.
    /// </summary>
    public void Init()
    {
      // Initialize the asset manager.
      try
      {
        // Runs in order: the asset manager first, then the license, then the options. All three
        // are inside the try, so a throw from any of them leads to the "Asset Provider Error" path
        // below.
        AssetManager.Init();
        RxLicense.Init();
        CommanderOptions.Init();

        #region Check Access Permission

        // Confirm access to the editor before continuing.
        if (!SuppressKey.IsPressed)
        {
          // Skipped entirely while SuppressKey.IsPressed is true. On denial the form is closed and
          // Init returns at once, so no controls are embedded, no context menus are bound and
          // nothing is opened.
          if (!AssetManager.Current.Provider.IsAppspaceEditorPermitted())
          {
            MessageBox.Show("Sorry, you need developer access to perform this function.", "Access Denied");
            this.Close();
            return;
          }
        }

        #endregion Check Access Permission

        // Reached only after initialization and the permission check have succeeded.
        AssetManager.Ready();
      }
      catch (Exception ex)
      {
        // Covers exceptions from the three Init calls, the permission query and Ready. The message
        // is shown, the form is closed and Init returns, leaving every later step undone.
        MessageBox.Show(ex.Message, "Asset Provider Error");
        Close();
        return;
      }

      _mru = new MRUFileList("MRUAppspaces");

      // Sets the window icon from the embedded resources before any panel is shown.
      Icon = Properties.Resources.AppspaceEditor32;

      #region INSTALL CONTROLS AND THEIR EVENT HANDLERS
      // these controls are hand written outside the gui framework

      // Embed reg win control in panel.
      regWinControl1 = new RegWinControl();
      // Fill docking makes the control take the whole inner container of the RegWin editor panel.
      regWinControl1.Dock = DockStyle.Fill;
      uiPanelRegWinEditorContainer.Controls.Add(regWinControl1);
      // Selection changes in the snippet, marker, ClickIt and FindIt grids are routed to this
      // form's handlers, and a double-click on the snippet grid is hooked as well. These
      // subscriptions are made on the instance just created, so replacing regWinControl1 later
      // would need them made again.
      regWinControl1.RwSnippetControl.SelectedSnippetChanged += new EventHandler(SnippetGrid_SelectedSnippetChanged);
      regWinControl1.RwMarkerControl.SelectedMarkerChanged += new EventHandler(MarkerGrid_SelectedMarkerChanged);
      regWinControl1.RwClickItControl.SelectedClickItChanged += new EventHandler(ClickItGrid_SelectedClickItChanged);
      regWinControl1.RwFindItControl.SelectedFindItChanged += new EventHandler(ClickItGrid_SelectedFindItChanged);
      regWinControl1.RwSnippetControl.Grid.DoubleClick += new EventHandler(SnippetGrid_DoubleClick);

      
      // Embed appspace header control in panel.
      appspaceHeaderControl1 = new AppspaceHeaderControl();
      // The header control fills its panel. Its NameChanged event reaches
      // SummaryControl1_NameChanged.
      appspaceHeaderControl1.Dock = DockStyle.Fill;
      appspaceHeaderControl1.NameChanged += new EventHandler(SummaryControl1_NameChanged);
      // The container is cleared before the header control is added, so the header is its only
      // child.
      uiPanelAppspaceEditorContainer.Controls.Clear();
      uiPanelAppspaceEditorContainer.Controls.Add(appspaceHeaderControl1);

      // Tab switches and window-name edits inside the RegWin control are reported to the form
      // through these two handlers.
      regWinControl1.TabChanged += new EventHandler(RegWinControl1_TabChanged);
      regWinControl1.RwWindowControl.NameChanged += new EventHandler(RwWindowControl_NameChanged);


      // Configure the script editor control.
      scriptEditorControl1.HideFileCommands();
      // The script editor's own file commands are hidden and three buttons are added. Run tests
      // the connector and is enabled only when the editor content is valid. Go To opens the
      // related snippet and Sample Code Library opens the sample editor, and both are always
      // enabled. The GoTo resource goes through ToBitmap, while the other two images are passed as
      // they are.
      scriptEditorControl1.AddButton(new EditorButtonEnabledWhenValid(
      Properties.Resources.Run, "Test this connector on available snippets/clickits", new EventHandler(ConnectorTestEventHandler)));
      scriptEditorControl1.AddButton(new EditorButtonEnabledAlways(
      Properties.Resources.GoTo.ToBitmap(), "Edit related snippet", new EventHandler(SnippetEditorEventHandler)));
      scriptEditorControl1.AddButton(new EditorButtonEnabledAlways(
      Properties.Resources.SampleCodeLib, "Sample Code Library", new EventHandler(LoadSampleCodeEditor)));

      // Leaves a 3-pixel gap below the connector editor's content.
      uiPanelConnectorEditorContainer.DockPadding.Bottom = 3;
      #endregion INSTALL CONTROLS AND THEIR EVENT HANDLERS

      #region LEAVE INITIAL CHANGES IN PLACE
      // Sets the starting layout. Only the explorer panel is open; the Appspace, connector and
      // RegWin editors and both grids are closed and docked to the bottom.
      uiPanelExplorer.Closed = false;
      uiPanelAppspaceEditor.Closed = true;
      uiPanelAppspaceEditor.DockStyle = PanelDockStyle.Bottom;
      uiPanelConnectorEditor.Closed = true;
      uiPanelConnectorEditor.DockStyle = PanelDockStyle.Bottom;
      uiPanelRegWinEditor.Closed = true;
      uiPanelRegWinEditor.DockStyle = PanelDockStyle.Bottom;
      uiPanelConnectorGrid.Closed = true;
      uiPanelConnectorGrid.DockStyle = PanelDockStyle.Bottom;
      uiPanelRegWinGrid.Closed = true;
      uiPanelRegWinGrid.DockStyle = PanelDockStyle.Bottom;
      #endregion LEAVE INITIAL CHANGES IN PLACE

      #region CONFIGURE CONTEXT MENUS
      // Binds each context menu to its grid. The RegWin sub-grids exist only once regWinControl1
      // has been created above, so these calls must stay after that point.
      uiCommandManager1.SetContextMenu(regWinControl1.RwMarkerControl.Grid, uiContextMenuMarker);
      uiCommandManager1.SetContextMenu(regWinControl1.RwSnippetControl.Grid, uiContextMenuSnippet);
      uiCommandManager1.SetContextMenu(gridRegWin, uiContextMenuRegWin);
      uiCommandManager1.SetContextMenu(gridConnector, uiContextMenuConnector);
      uiCommandManager1.SetContextMenu(regWinControl1.RwFindItControl.Grid, uiContextMenuFindIt);
      uiCommandManager1.SetContextMenu(regWinControl1 .RwClickItControl.Grid, uiContextMenuClickIt);
      uiCommandManager1.SetContextMenu(regWinControl1.RwShortcutControl.Grid, uiContextMenuShortcuts);
      #endregion CONFIGURE CONTEXT MENUS


      // The editor starts with no current Appspace. It then registers this form as
      // GlobalConnector.Manager through its IConnectorManager implementation and turns on script
      // debugging.
      CurrentAppspace = null;
      GlobalConnector.Manager = this;
      RenneVo.Core.Scripting.Script.AllowDebugging = true;

      // Manage auto-save.
      AutoAppspaceSaveInit();

      #region RESTORE AUTO SAVED APPSPACE, OPEN NEW APPSPACES

      string autoPath = AutoAppspaceSaveRestore();
      if (autoPath != null)
      {
        FileOpen("file://" + autoPath, false);
        return;
      }

      // Element 0 of GetCommandLineArgs is the program itself, so the loop starts at index 1.
      string[] args = System.Environment.GetCommandLineArgs();

      for (int i = 1; i < args.Length; i++)
      {
        string url = args[i];
        if (url.EndsWith("-ref"))
          try { url = File.ReadAllText(url); } catch { }

        else if (url.StartsWith("autoload:", StringComparison.CurrentCultureIgnoreCase))
          url = url.Replace("autoload:", "");

        else if (!url.StartsWith("file://", StringComparison.CurrentCultureIgnoreCase))
          url = "file://" + url;

        // A failed lookup affects only its own argument. The exception is swallowed and the loop
        // goes on, so several arguments can each open an Appspace in turn.
        try
        {
          // FileOpen is passed the asset's own URL rather than the normalized argument, with true
          // as the second argument. A null asset is skipped.
          AppspaceAsset a = AssetManager.Current.GetAppspaceAsset(url);
          if (a != null)
            FileOpen(a.URL, true);
        }
        catch (Exception)
        { }
      }

      #endregion RESTORE AUTO SAVED APPSPACE, OPEN NEW APPSPACES
    }
    #endregion METHODS - -----------------------------------------------------------------------
  }
}
