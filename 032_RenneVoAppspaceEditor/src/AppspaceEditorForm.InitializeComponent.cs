/*
 * Builds the editor window: registers menu, toolbar and ten context-menu commands with one command
 * manager, docks six panels, and wires their events to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
	public partial class AppspaceEditorForm : System.Windows.Forms.Form, IConnectorManager
	{
		private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      Janus.Windows.GridEX.GridEXLayout gridRegWin_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      Janus.Windows.GridEX.GridEXLayout gridConnector_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppspaceEditorForm));
      this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
      this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.uiCommandBarMainMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
      this.CommandFile1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFile");
      this.CommandTools1 = new Janus.Windows.UI.CommandBars.UICommand("CommandTools");
      this.CommandHelp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelp");
      this.uiCommandBarToolbar = new Janus.Windows.UI.CommandBars.UICommandBar();
      this.CommandFileNew3 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileNew");
      this.CommandFileOpen2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOpen");
      this.CommandFileSave2 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSave");
      this.CommandRegWinNew3 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinNew");
      this.CommandRegWinMarkersNew3 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersNew");
      this.CommandRegWinSnippetsNew3 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsNew");
      this.CommandConnectorNew3 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorNew");
      this.CommandFile = new Janus.Windows.UI.CommandBars.UICommand("CommandFile");
      this.CommandFileNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileNew");
      this.CommandFileOpen1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOpen");
      this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandFileSave1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSave");
      this.CommandFileSaveAs1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSaveAs");
      this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandFileClose1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileClose");
      this.Separator14 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandFileRecent1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileRecent");
      this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandFileExit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
      this.CommandFileNew = new Janus.Windows.UI.CommandBars.UICommand("CommandFileNew");
      this.CommandFileOpen = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOpen");
      this.CommandFileExit = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
      this.CommandFileSave = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSave");
      this.CommandFileSaveAs = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSaveAs");
      this.CommandRegWin = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWin");
      this.CommandRegWinList1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinList");
      this.Separator16 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinNew");
      this.CommandRegWinEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinEdit");
      this.CommandRegWinDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinDelete");
      this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinMarkers1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkers");
      this.CommandRegWinSnippets1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippets");
      this.CommandRegWinList = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinList");
      this.CommandRegWinNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinNew");
      this.CommandRegWinEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinEdit");
      this.CommandRegWinDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinDelete");
      this.CommandRegWinMarkers = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkers");
      this.CommandRegWinMarkersNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersNew");
      this.CommandRegWinMarkersEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersEdit");
      this.CommandRegWinMarkersDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersDelete");
      this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.Separator26 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinMarkersNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersNew");
      this.CommandRegWinMarkersDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersDelete");
      this.CommandRegWinMarkersEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersEdit");
      this.CommandRegWinSnippets = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippets");
      this.CommandRegWinSnippetsNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsNew");
      this.CommandRegWinSnippetsEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsEdit");
      this.CommandRegWinSnippetsDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsDelete");
      this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinSnippetsNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsNew");
      this.CommandRegWinSnippetsEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsEdit");
      this.CommandRegWinSnippetsDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsDelete");
      this.CommandFileClose = new Janus.Windows.UI.CommandBars.UICommand("CommandFileClose");
      this.CommandConnector = new Janus.Windows.UI.CommandBars.UICommand("CommandConnector");
      this.CommandConnectorList1 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorList");
      this.Separator15 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandConnectorNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorNew");
      this.CommandConnectorEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorEdit");
      this.CommandConnectorDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorDelete");
      this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.Separator13 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandConnectorList = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorList");
      this.CommandConnectorNew = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorNew");
      this.CommandConnectorDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorDelete");
      this.CommandConnectorEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorEdit");
      this.CommandHelp = new Janus.Windows.UI.CommandBars.UICommand("CommandHelp");
      this.CommandHelpHelp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpHelp");
      this.Separator23 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandHelpAbout1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpAbout");
      this.CommandHelpAbout = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpAbout");
      this.CommandHelpHelp = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpHelp");
      this.CommandFileRecent = new Janus.Windows.UI.CommandBars.UICommand("CommandFileRecent");
      this.CommandConnectorPrint = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorPrint");
      this.CommandConnectorClone = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorClone");
      this.CommandRegWinSnippetsHilight = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsHilight");
      this.CommandSwitchGridView = new Janus.Windows.UI.CommandBars.UICommand("CommandSwitchGridView");
      this.CommandRegWinClone = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClone");
      this.CommandRegWinTablesNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesNew");
      this.CommandRegWinTablesEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesEdit");
      this.CommandRegWinTablesDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesDelete");
      this.CommandRegWinTablesExpand = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesExpand");
      this.CommandRegWinTablesUnexpand = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesUnexpand");
      this.CommandRegWinMarkersHilight = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersHilight");
      this.CommandRegWinMarkersEnable = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersEnable");
      this.CommandRegWinMarkersCompare = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersCompare");
      this.CommandRegWinSnippetsCompare = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsCompare");
      this.CommandRegWinTablesCompare = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesCompare");
      this.CommandHelpSupportForum = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpSupportForum");
      this.CommandRegWinMarkersCopyToClipboard = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersCopyToClipboard");
      this.CommandRegWinSnippetsCopyToClipboard = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsCopyToClipboard");
      this.CommandRegWinRefresh = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinRefresh");
      this.CommandRegWinCreateXModel = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinCreateXModel");
      this.CommandRegWinMarkersMoveUp = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersMoveUp");
      this.CommandRegWinMarkersMoveDown = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersMoveDown");
      this.CommandRegWinSnippetsMoveUp = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsMoveUp");
      this.CommandRegWinSnippetsMoveDown = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsMoveDown");
      this.CommandControlShiftD = new Janus.Windows.UI.CommandBars.UICommand("CommandControlShiftD");
      this.CommandControlShiftU = new Janus.Windows.UI.CommandBars.UICommand("CommandControlShiftU");
      this.CommandTools = new Janus.Windows.UI.CommandBars.UICommand("CommandTools");
      this.CommandToolsScrapeTest1 = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsScrapeTest");
      this.CommandToolsScrapeTest = new Janus.Windows.UI.CommandBars.UICommand("CommandToolsScrapeTest");
      this.CommandRegWinClickItsNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsNew");
      this.CommandRegWinClickItsEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsEdit");
      this.CommandRegWinClickItsDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsDelete");
      this.CommandRegWinClickItsMoveUp = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsMoveUp");
      this.CommandRegWinClickItsMoveDown = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsMoveDown");
      this.CommandRegWinClickItsHilight = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsHilight");
      this.CommandRegWinClickItsCompare = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsCompare");
      this.CommandRegWinClickItsCopyToClipboard = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsCopyToClipboard");
      this.CommandHelpUserManual = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpUserManual");
      this.CommandRegWinImport = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinImport");
      this.CommandRegWinShortcutsEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsEdit");
      this.CommandRegWinShortcutsDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsDelete");
      this.CommandRegWinShortcutsMoveUp = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsMoveUp");
      this.CommandRegWinShortcutsMoveDown = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsMoveDown");
      this.CommandRegWinShortcutsHilight = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsHilight");
      this.CommandRegWinShortcutsCompare = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsCompare");
      this.CommandRegWinShortcutsCopyPathToClipboard = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsCopyPathToClipboard");
      this.CommandRegWinShortcutsNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsNew");
      this.CommandRegWinSnippetsTest = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsTest");
      this.CommandRegWinClickItsTestClick = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsTestClick");
      this.CommandConnectorDeleteUnused = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorDeleteUnused");
      this.CommandRegWinFindItsNew = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsNew");
      this.CommandRegWinFindItsEdit = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsEdit");
      this.CommandRegWinFindItsDelete = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsDelete");
      this.CommandRegWinFindItsTest = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsTest");
      this.CommandRegWinFindItsMoveUp = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsMoveUp");
      this.CommandRegWinFindItsMoveDown = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsMoveDown");
      this.CommandRegWinFindItsHilight = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsHilight");
      this.CommandRegWinFindItsCompare = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCompare");
      this.CommandRegWinFindItsCopyToClipboard = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCopyToClipboard");
      this.CommandRegWinFindItsCreateSnippet = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCreateSnippet");
      this.CommandRegWinFindItsCreateClickIt = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCreateClickIt");
      this.uiContextMenuMarker = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinMarkersNew2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersNew");
      this.CommandRegWinMarkersEdit2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersEdit");
      this.CommandRegWinMarkersDelete2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersDelete");
      this.Separator12 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinMarkersMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersMoveUp");
      this.CommandRegWinMarkersMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersMoveDown");
      this.Separator25 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinMarkersHilight1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersHilight");
      this.CommandRegWinMarkersEnable1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersEnable");
      this.CommandRegWinMarkersCompare1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersCompare");
      this.CommandRegWinMarkersCopyToClipboard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinMarkersCopyToClipboard");
      this.uiContextMenuRegWin = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinNew2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinNew");
      this.CommandRegWinEdit2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinEdit");
      this.CommandRegWinDelete2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinDelete");
      this.Separator27 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinCreateXModel1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinCreateXModel");
      this.CommandRegWinClone1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClone");
      this.CommandRegWinImport1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinImport");
      this.uiContextMenuSnippet = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinSnippetsNew2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsNew");
      this.CommandRegWinSnippetsEdit2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsEdit");
      this.CommandRegWinSnippetsDelete2 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsDelete");
      this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinSnippetsTest1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsTest");
      this.Separator28 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinSnippetsMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsMoveUp");
      this.CommandRegWinSnippetsMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsMoveDown");
      this.Separator22 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinSnippetsHilight1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsHilight");
      this.CommandRegWinSnippetsCompare1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsCompare");
      this.CommandRegWinSnippetsCopyToClipboard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinSnippetsCopyToClipboard");
      this.uiContextMenuConnector = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandConnectorNew2 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorNew");
      this.CommandConnectorEdit2 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorEdit");
      this.CommandConnectorClone1 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorClone");
      this.CommandConnectorDelete2 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorDelete");
      this.CommandConnectorDeleteUnused1 = new Janus.Windows.UI.CommandBars.UICommand("CommandConnectorDeleteUnused");
      this.Separator10 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.uiContextMenuAppspace = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.uiContextMenuXModel = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.Separator18 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.uiContextMenuTable = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinTablesNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesNew");
      this.CommandRegWinTablesEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesEdit");
      this.CommandRegWinTablesDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesDelete");
      this.Separator24 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinTableExpand1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesExpand");
      this.CommandTableRegWinUnexpand1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesUnexpand");
      this.CommandRegWinTablesCompare1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinTablesCompare");
      this.uiContextMenuClickIt = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinClickItsNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsNew");
      this.CommandRegWinClickItsEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsEdit");
      this.CommandRegWinClickItsDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsDelete");
      this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinClickItsTestClick1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsTestClick");
      this.Separator29 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinClickItsMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsMoveUp");
      this.CommandRegWinClickItsMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsMoveDown");
      this.Separator21 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinClickItsHilight1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsHilight");
      this.CommandRegWinClickItsCompare1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsCompare");
      this.CommandRegWinsClickItsCopyToClipboard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinClickItsCopyToClipboard");
      this.uiContextMenuShortcuts = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinShortcutsNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsNew");
      this.CommandRegWinShortcutsEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsEdit");
      this.CommandRegWinShortcutsDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsDelete");
      this.Separator19 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinShortcutsMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsMoveUp");
      this.CommandRegWinShortcutsMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsMoveDown");
      this.Separator20 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinShortcutsHilight1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsHilight");
      this.CommandRegWinShortcutsCompare1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsCompare");
      this.CommandRegWinShortcutsCopyPathToClipboard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinShortcutsCopyPathToClipboard");
      this.uiContextMenuFindIt = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.CommandRegWinFindItsNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsNew");
      this.CommandRegWinFindItsEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsEdit");
      this.CommandRegWinFindItsDelete1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsDelete");
      this.Separator30 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinFindItsTest1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsTest");
      this.Separator31 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinFindItsMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsMoveUp");
      this.CommandRegWinFindItsMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsMoveDown");
      this.Separator32 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.CommandRegWinFindItsHilight1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsHilight");
      this.CommandRegWinFindItsCreateSnippet1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCreateSnippet");
      this.CommandRegWinFindItsCreateClickIt1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCreateClickIt");
      this.CommandRegWinFindItsCompare1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCompare");
      this.CommandRegWinFindItsCopyToClipboard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRegWinFindItsCopyToClipboard");
      this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.CommandAttachmentAdd1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAttachmentAdd");
      this.CommandAttachmentEdit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAttachmentEdit");
      this.CommandAttachmentRemove1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAttachmentRemove");
      this.Separator17 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
      this.uiPanelExplorer = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelExplorerContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.treeExplorer = new System.Windows.Forms.TreeView();
      this.uiPanelAppspaceEditor = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelAppspaceEditorContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
      this.uiPanelConnectorEditor = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelConnectorEditorContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.scriptEditorControl1 = new RenneVo.ScriptEditor.ScriptEditorControl();
      this.uiPanelRegWinGrid = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelRegWinGridContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.gridRegWin = new Janus.Windows.GridEX.GridEX();
      this.uiPanelConnectorGrid = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelConnectorGridContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.gridConnector = new Janus.Windows.GridEX.GridEX();
      this.uiPanelRegWinEditor = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelRegWinEditorContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
      this.uiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.uiPanelConnectors = new Janus.Windows.UI.Dock.UIPanel();
      this.uiPanelConnectorsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
      this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
      this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
      this.panel3 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMainMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarToolbar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuMarker)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuRegWin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuSnippet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuConnector)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuAppspace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuXModel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuClickIt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuShortcuts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuFindIt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
      this.TopRebar1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelExplorer)).BeginInit();
      this.uiPanelExplorer.SuspendLayout();
      this.uiPanelExplorerContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelAppspaceEditor)).BeginInit();
      this.uiPanelAppspaceEditor.SuspendLayout();
      this.uiPanelAppspaceEditorContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelConnectorEditor)).BeginInit();
      this.uiPanelConnectorEditor.SuspendLayout();
      this.uiPanelConnectorEditorContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
      this.uiGroupBox3.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelRegWinGrid)).BeginInit();
      this.uiPanelRegWinGrid.SuspendLayout();
      this.uiPanelRegWinGridContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridRegWin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelConnectorGrid)).BeginInit();
      this.uiPanelConnectorGrid.SuspendLayout();
      this.uiPanelConnectorGridContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridConnector)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelRegWinEditor)).BeginInit();
      this.uiPanelRegWinEditor.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelConnectors)).BeginInit();
      this.SuspendLayout();
      // 
      // uiCommandManager1
      // 
      this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.BottomRebar = this.BottomRebar1;
      this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
      this.uiCommandBarMainMenu,
      this.uiCommandBarToolbar});
      this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandFile,
      this.CommandFileNew,
      this.CommandFileOpen,
      this.CommandFileExit,
      this.CommandFileSave,
      this.CommandFileSaveAs,
      this.CommandRegWin,
      this.CommandRegWinList,
      this.CommandRegWinNew,
      this.CommandRegWinEdit,
      this.CommandRegWinDelete,
      this.CommandRegWinMarkers,
      this.CommandRegWinMarkersNew,
      this.CommandRegWinMarkersDelete,
      this.CommandRegWinMarkersEdit,
      this.CommandRegWinSnippets,
      this.CommandRegWinSnippetsNew,
      this.CommandRegWinSnippetsEdit,
      this.CommandRegWinSnippetsDelete,
      this.CommandFileClose,
      this.CommandConnector,
      this.CommandConnectorList,
      this.CommandConnectorNew,
      this.CommandConnectorDelete,
      this.CommandConnectorEdit,
      this.CommandHelp,
      this.CommandHelpAbout,
      this.CommandHelpHelp,
      this.CommandFileRecent,
      this.CommandConnectorPrint,
      this.CommandConnectorClone,
      this.CommandRegWinSnippetsHilight,
      this.CommandSwitchGridView,
      this.CommandRegWinClone,
      this.CommandRegWinTablesNew,
      this.CommandRegWinTablesEdit,
      this.CommandRegWinTablesDelete,
      this.CommandRegWinTablesExpand,
      this.CommandRegWinTablesUnexpand,
      this.CommandRegWinMarkersHilight,
      this.CommandRegWinMarkersEnable,
      this.CommandRegWinMarkersCompare,
      this.CommandRegWinSnippetsCompare,
      this.CommandRegWinTablesCompare,
      this.CommandHelpSupportForum,
      this.CommandRegWinMarkersCopyToClipboard,
      this.CommandRegWinSnippetsCopyToClipboard,
      this.CommandRegWinRefresh,
      this.CommandRegWinCreateXModel,
      this.CommandRegWinMarkersMoveUp,
      this.CommandRegWinMarkersMoveDown,
      this.CommandRegWinSnippetsMoveUp,
      this.CommandRegWinSnippetsMoveDown,
      this.CommandControlShiftD,
      this.CommandControlShiftU,
      this.CommandTools,
      this.CommandToolsScrapeTest,
      this.CommandRegWinClickItsNew,
      this.CommandRegWinClickItsEdit,
      this.CommandRegWinClickItsDelete,
      this.CommandRegWinClickItsMoveUp,
      this.CommandRegWinClickItsMoveDown,
      this.CommandRegWinClickItsHilight,
      this.CommandRegWinClickItsCompare,
      this.CommandRegWinClickItsCopyToClipboard,
      this.CommandHelpUserManual,
      this.CommandRegWinImport,
      this.CommandRegWinShortcutsEdit,
      this.CommandRegWinShortcutsDelete,
      this.CommandRegWinShortcutsMoveUp,
      this.CommandRegWinShortcutsMoveDown,
      this.CommandRegWinShortcutsHilight,
      this.CommandRegWinShortcutsCompare,
      this.CommandRegWinShortcutsCopyPathToClipboard,
      this.CommandRegWinShortcutsNew,
      this.CommandRegWinSnippetsTest,
      this.CommandRegWinClickItsTestClick,
      this.CommandConnectorDeleteUnused,
      this.CommandRegWinFindItsNew,
      this.CommandRegWinFindItsEdit,
      this.CommandRegWinFindItsDelete,
      this.CommandRegWinFindItsTest,
      this.CommandRegWinFindItsMoveUp,
      this.CommandRegWinFindItsMoveDown,
      this.CommandRegWinFindItsHilight,
      this.CommandRegWinFindItsCompare,
      this.CommandRegWinFindItsCopyToClipboard,
      this.CommandRegWinFindItsCreateSnippet,
      this.CommandRegWinFindItsCreateClickIt});
      this.uiCommandManager1.ContainerControl = this;
      this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
      this.uiContextMenuMarker,
      this.uiContextMenuRegWin,
      this.uiContextMenuSnippet,
      this.uiContextMenuConnector,
      this.uiContextMenuAppspace,
      this.uiContextMenuXModel,
      this.uiContextMenuTable,
      this.uiContextMenuClickIt,
      this.uiContextMenuShortcuts,
      this.uiContextMenuFindIt});
      this.uiCommandManager1.EditContextMenu.Key = "";
      this.uiCommandManager1.Id = new System.Guid("057b852b-d2be-4490-86d1-441d50f0801d");
      this.uiCommandManager1.LeftRebar = this.LeftRebar1;
      this.uiCommandManager1.LockCommandBars = true;
      this.uiCommandManager1.RightRebar = this.RightRebar1;
      this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.TopRebar = this.TopRebar1;
      this.uiCommandManager1.UseThemes = false;
      this.uiCommandManager1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandClick);
      this.uiCommandManager1.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandPopup);
      // 
      // BottomRebar1
      // 
      this.BottomRebar1.CommandManager = this.uiCommandManager1;
      this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
      this.BottomRebar1.Name = "BottomRebar1";
      this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
      // 
      // uiCommandBarMainMenu
      // 
      this.uiCommandBarMainMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MainMenu;
      this.uiCommandBarMainMenu.CommandManager = this.uiCommandManager1;
      this.uiCommandBarMainMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandFile1,
      this.CommandTools1,
      this.CommandHelp1});
      this.uiCommandBarMainMenu.Font = new System.Drawing.Font("Tahoma", 9F);
      this.uiCommandBarMainMenu.FormatStyle.BackColor = System.Drawing.SystemColors.Control;
      this.uiCommandBarMainMenu.FormatStyle.BackColorGradient = System.Drawing.SystemColors.Control;
      this.uiCommandBarMainMenu.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
      this.uiCommandBarMainMenu.Key = "MainMenu";
      this.uiCommandBarMainMenu.Location = new System.Drawing.Point(0, 0);
      this.uiCommandBarMainMenu.Margin = new System.Windows.Forms.Padding(2);
      this.uiCommandBarMainMenu.Name = "uiCommandBarMainMenu";
      this.uiCommandBarMainMenu.RowIndex = 0;
      this.uiCommandBarMainMenu.Size = new System.Drawing.Size(861, 22);
      this.uiCommandBarMainMenu.Text = "MainMenu";
      this.uiCommandBarMainMenu.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBarMainMenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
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
      // uiCommandBarToolbar
      // 
      this.uiCommandBarToolbar.CommandManager = this.uiCommandManager1;
      this.uiCommandBarToolbar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandFileNew3,
      this.CommandFileOpen2,
      this.CommandFileSave2,
      this.CommandRegWinNew3,
      this.CommandRegWinMarkersNew3,
      this.CommandRegWinSnippetsNew3,
      this.CommandConnectorNew3});
      this.uiCommandBarToolbar.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
      this.uiCommandBarToolbar.FullRow = true;
      this.uiCommandBarToolbar.Key = "Toolbar";
      this.uiCommandBarToolbar.Location = new System.Drawing.Point(0, 22);
      this.uiCommandBarToolbar.Margin = new System.Windows.Forms.Padding(2);
      this.uiCommandBarToolbar.Name = "uiCommandBarToolbar";
      this.uiCommandBarToolbar.RowIndex = 1;
      this.uiCommandBarToolbar.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBarToolbar.Size = new System.Drawing.Size(861, 26);
      this.uiCommandBarToolbar.Text = "Toolbar";
      this.uiCommandBarToolbar.Visible = false;
      this.uiCommandBarToolbar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.uiCommandBarToolbar.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
      // 
      // CommandFileNew3
      // 
      this.CommandFileNew3.Key = "CommandFileNew";
      this.CommandFileNew3.Name = "CommandFileNew3";
      // 
      // CommandFileOpen2
      // 
      this.CommandFileOpen2.Key = "CommandFileOpen";
      this.CommandFileOpen2.Name = "CommandFileOpen2";
      // 
      // CommandFileSave2
      // 
      this.CommandFileSave2.Key = "CommandFileSave";
      this.CommandFileSave2.Name = "CommandFileSave2";
      // 
      // CommandRegWinNew3
      // 
      this.CommandRegWinNew3.Key = "CommandRegWinNew";
      this.CommandRegWinNew3.Name = "CommandRegWinNew3";
      this.CommandRegWinNew3.ToolTipText = "New RegWin";
      // 
      // CommandRegWinMarkersNew3
      // 
      this.CommandRegWinMarkersNew3.Key = "CommandRegWinMarkersNew";
      this.CommandRegWinMarkersNew3.Name = "CommandRegWinMarkersNew3";
      // 
      // CommandRegWinSnippetsNew3
      // 
      this.CommandRegWinSnippetsNew3.Key = "CommandRegWinSnippetsNew";
      this.CommandRegWinSnippetsNew3.Name = "CommandRegWinSnippetsNew3";
      // 
      // CommandConnectorNew3
      // 
      this.CommandConnectorNew3.Key = "CommandConnectorNew";
      this.CommandConnectorNew3.Name = "CommandConnectorNew3";
      // 
      // CommandFile
      // 
      this.CommandFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandFileNew1,
      this.CommandFileOpen1,
      this.Separator1,
      this.CommandFileSave1,
      this.CommandFileSaveAs1,
      this.Separator3,
      this.CommandFileClose1,
      this.Separator14,
      this.CommandFileRecent1,
      this.Separator2,
      this.CommandFileExit1});
      this.CommandFile.Key = "CommandFile";
      this.CommandFile.Name = "CommandFile";
      this.CommandFile.Text = "&File";
      // 
      // CommandFileNew1
      // 
      this.CommandFileNew1.Key = "CommandFileNew";
      this.CommandFileNew1.Name = "CommandFileNew1";
      // 
      // CommandFileOpen1
      // 
      this.CommandFileOpen1.Key = "CommandFileOpen";
      this.CommandFileOpen1.Name = "CommandFileOpen1";
      // 
      // Separator1
      // 
      this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator1.Key = "Separator";
      this.Separator1.Name = "Separator1";
      // 
      // CommandFileSave1
      // 
      this.CommandFileSave1.Key = "CommandFileSave";
      this.CommandFileSave1.Name = "CommandFileSave1";
      // 
      // CommandFileSaveAs1
      // 
      this.CommandFileSaveAs1.Key = "CommandFileSaveAs";
      this.CommandFileSaveAs1.Name = "CommandFileSaveAs1";
      // 
      // Separator3
      // 
      this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator3.Key = "Separator";
      this.Separator3.Name = "Separator3";
      // 
      // CommandFileClose1
      // 
      this.CommandFileClose1.Key = "CommandFileClose";
      this.CommandFileClose1.Name = "CommandFileClose1";
      // 
      // Separator14
      // 
      this.Separator14.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator14.Key = "Separator";
      this.Separator14.Name = "Separator14";
      // 
      // CommandFileRecent1
      // 
      this.CommandFileRecent1.Key = "CommandFileRecent";
      this.CommandFileRecent1.Name = "CommandFileRecent1";
      // 
      // Separator2
      // 
      this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator2.Key = "Separator";
      this.Separator2.Name = "Separator2";
      // 
      // CommandFileExit1
      // 
      this.CommandFileExit1.Key = "CommandFileExit";
      this.CommandFileExit1.Name = "CommandFileExit1";
      // 
      // CommandFileNew
      // 
      this.CommandFileNew.Key = "CommandFileNew";
      this.CommandFileNew.Name = "CommandFileNew";
      this.CommandFileNew.Text = "&New";
      this.CommandFileNew.ToolTipText = "Create a new appspace";
      // 
      // CommandFileOpen
      // 
      this.CommandFileOpen.Key = "CommandFileOpen";
      this.CommandFileOpen.Name = "CommandFileOpen";
      this.CommandFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
      this.CommandFileOpen.Text = "&Open...";
      this.CommandFileOpen.ToolTipText = "Open and existing appspace";
      // 
      // CommandFileExit
      // 
      this.CommandFileExit.Key = "CommandFileExit";
      this.CommandFileExit.Name = "CommandFileExit";
      this.CommandFileExit.Text = "E&xit";
      // 
      // CommandFileSave
      // 
      this.CommandFileSave.Key = "CommandFileSave";
      this.CommandFileSave.Name = "CommandFileSave";
      this.CommandFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
      this.CommandFileSave.Text = "&Save";
      this.CommandFileSave.ToolTipText = "Save this appspace";
      // 
      // CommandFileSaveAs
      // 
      this.CommandFileSaveAs.Key = "CommandFileSaveAs";
      this.CommandFileSaveAs.Name = "CommandFileSaveAs";
      this.CommandFileSaveAs.Text = "Save &As...";
      // 
      // CommandRegWin
      // 
      this.CommandRegWin.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinList1,
      this.Separator16,
      this.CommandRegWinNew1,
      this.CommandRegWinEdit1,
      this.CommandRegWinDelete1,
      this.Separator5,
      this.CommandRegWinMarkers1,
      this.CommandRegWinSnippets1});
      this.CommandRegWin.Key = "CommandRegWin";
      this.CommandRegWin.Name = "CommandRegWin";
      this.CommandRegWin.Text = "&RegWin";
      // 
      // CommandRegWinList1
      // 
      this.CommandRegWinList1.Key = "CommandRegWinList";
      this.CommandRegWinList1.Name = "CommandRegWinList1";
      this.CommandRegWinList1.Text = "&List";
      // 
      // Separator16
      // 
      this.Separator16.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator16.Key = "Separator";
      this.Separator16.Name = "Separator16";
      // 
      // CommandRegWinNew1
      // 
      this.CommandRegWinNew1.Key = "CommandRegWinNew";
      this.CommandRegWinNew1.Name = "CommandRegWinNew1";
      // 
      // CommandRegWinEdit1
      // 
      this.CommandRegWinEdit1.Key = "CommandRegWinEdit";
      this.CommandRegWinEdit1.Name = "CommandRegWinEdit1";
      // 
      // CommandRegWinDelete1
      // 
      this.CommandRegWinDelete1.Key = "CommandRegWinDelete";
      this.CommandRegWinDelete1.Name = "CommandRegWinDelete1";
      // 
      // Separator5
      // 
      this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator5.Key = "Separator";
      this.Separator5.Name = "Separator5";
      // 
      // CommandRegWinMarkers1
      // 
      this.CommandRegWinMarkers1.Key = "CommandRegWinMarkers";
      this.CommandRegWinMarkers1.Name = "CommandRegWinMarkers1";
      // 
      // CommandRegWinSnippets1
      // 
      this.CommandRegWinSnippets1.Key = "CommandRegWinSnippets";
      this.CommandRegWinSnippets1.Name = "CommandRegWinSnippets1";
      // 
      // CommandRegWinList
      // 
      this.CommandRegWinList.Key = "CommandRegWinList";
      this.CommandRegWinList.Name = "CommandRegWinList";
      this.CommandRegWinList.Text = "List";
      // 
      // CommandRegWinNew
      // 
      this.CommandRegWinNew.Key = "CommandRegWinNew";
      this.CommandRegWinNew.Name = "CommandRegWinNew";
      this.CommandRegWinNew.Text = "&New";
      // 
      // CommandRegWinEdit
      // 
      this.CommandRegWinEdit.Key = "CommandRegWinEdit";
      this.CommandRegWinEdit.Name = "CommandRegWinEdit";
      this.CommandRegWinEdit.Text = "&Edit";
      // 
      // CommandRegWinDelete
      // 
      this.CommandRegWinDelete.Key = "CommandRegWinDelete";
      this.CommandRegWinDelete.Name = "CommandRegWinDelete";
      this.CommandRegWinDelete.Text = "&Delete";
      // 
      // CommandRegWinMarkers
      // 
      this.CommandRegWinMarkers.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinMarkersNew1,
      this.CommandRegWinMarkersEdit1,
      this.CommandRegWinMarkersDelete1,
      this.Separator11,
      this.Separator26});
      this.CommandRegWinMarkers.Key = "CommandRegWinMarkers";
      this.CommandRegWinMarkers.Name = "CommandRegWinMarkers";
      this.CommandRegWinMarkers.Text = "Markers";
      // 
      // CommandRegWinMarkersNew1
      // 
      this.CommandRegWinMarkersNew1.Key = "CommandRegWinMarkersNew";
      this.CommandRegWinMarkersNew1.Name = "CommandRegWinMarkersNew1";
      // 
      // CommandRegWinMarkersEdit1
      // 
      this.CommandRegWinMarkersEdit1.Key = "CommandRegWinMarkersEdit";
      this.CommandRegWinMarkersEdit1.Name = "CommandRegWinMarkersEdit1";
      // 
      // CommandRegWinMarkersDelete1
      // 
      this.CommandRegWinMarkersDelete1.Key = "CommandRegWinMarkersDelete";
      this.CommandRegWinMarkersDelete1.Name = "CommandRegWinMarkersDelete1";
      // 
      // Separator11
      // 
      this.Separator11.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator11.Key = "Separator";
      this.Separator11.Name = "Separator11";
      // 
      // Separator26
      // 
      this.Separator26.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator26.Key = "Separator";
      this.Separator26.Name = "Separator26";
      // 
      // CommandRegWinMarkersNew
      // 
      this.CommandRegWinMarkersNew.Key = "CommandRegWinMarkersNew";
      this.CommandRegWinMarkersNew.Name = "CommandRegWinMarkersNew";
      this.CommandRegWinMarkersNew.Text = "&New";
      this.CommandRegWinMarkersNew.ToolTipText = "New Marker";
      // 
      // CommandRegWinMarkersDelete
      // 
      this.CommandRegWinMarkersDelete.Key = "CommandRegWinMarkersDelete";
      this.CommandRegWinMarkersDelete.Name = "CommandRegWinMarkersDelete";
      this.CommandRegWinMarkersDelete.Text = "&Delete";
      // 
      // CommandRegWinMarkersEdit
      // 
      this.CommandRegWinMarkersEdit.Key = "CommandRegWinMarkersEdit";
      this.CommandRegWinMarkersEdit.Name = "CommandRegWinMarkersEdit";
      this.CommandRegWinMarkersEdit.Text = "&Edit";
      // 
      // CommandRegWinSnippets
      // 
      this.CommandRegWinSnippets.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinSnippetsNew1,
      this.CommandRegWinSnippetsEdit1,
      this.CommandRegWinSnippetsDelete1,
      this.Separator4});
      this.CommandRegWinSnippets.Key = "CommandRegWinSnippets";
      this.CommandRegWinSnippets.Name = "CommandRegWinSnippets";
      this.CommandRegWinSnippets.Text = "&Snippets";
      // 
      // CommandRegWinSnippetsNew1
      // 
      this.CommandRegWinSnippetsNew1.Key = "CommandRegWinSnippetsNew";
      this.CommandRegWinSnippetsNew1.Name = "CommandRegWinSnippetsNew1";
      // 
      // CommandRegWinSnippetsEdit1
      // 
      this.CommandRegWinSnippetsEdit1.Key = "CommandRegWinSnippetsEdit";
      this.CommandRegWinSnippetsEdit1.Name = "CommandRegWinSnippetsEdit1";
      // 
      // CommandRegWinSnippetsDelete1
      // 
      this.CommandRegWinSnippetsDelete1.Key = "CommandRegWinSnippetsDelete";
      this.CommandRegWinSnippetsDelete1.Name = "CommandRegWinSnippetsDelete1";
      // 
      // Separator4
      // 
      this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator4.Key = "Separator";
      this.Separator4.Name = "Separator4";
      // 
      // CommandRegWinSnippetsNew
      // 
      this.CommandRegWinSnippetsNew.Key = "CommandRegWinSnippetsNew";
      this.CommandRegWinSnippetsNew.Name = "CommandRegWinSnippetsNew";
      this.CommandRegWinSnippetsNew.Text = "&New";
      this.CommandRegWinSnippetsNew.ToolTipText = "New Snippet";
      // 
      // CommandRegWinSnippetsEdit
      // 
      this.CommandRegWinSnippetsEdit.Key = "CommandRegWinSnippetsEdit";
      this.CommandRegWinSnippetsEdit.Name = "CommandRegWinSnippetsEdit";
      this.CommandRegWinSnippetsEdit.Text = "&Edit";
      // 
      // CommandRegWinSnippetsDelete
      // 
      this.CommandRegWinSnippetsDelete.Key = "CommandRegWinSnippetsDelete";
      this.CommandRegWinSnippetsDelete.Name = "CommandRegWinSnippetsDelete";
      this.CommandRegWinSnippetsDelete.Text = "&Delete";
      // 
      // CommandFileClose
      // 
      this.CommandFileClose.Key = "CommandFileClose";
      this.CommandFileClose.Name = "CommandFileClose";
      this.CommandFileClose.Text = "&Close";
      // 
      // CommandConnector
      // 
      this.CommandConnector.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandConnectorList1,
      this.Separator15,
      this.CommandConnectorNew1,
      this.CommandConnectorEdit1,
      this.CommandConnectorDelete1,
      this.Separator7,
      this.Separator8,
      this.Separator13});
      this.CommandConnector.Key = "CommandConnector";
      this.CommandConnector.Name = "CommandConnector";
      this.CommandConnector.Text = "&Connector";
      // 
      // CommandConnectorList1
      // 
      this.CommandConnectorList1.Key = "CommandConnectorList";
      this.CommandConnectorList1.Name = "CommandConnectorList1";
      // 
      // Separator15
      // 
      this.Separator15.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator15.Key = "Separator";
      this.Separator15.Name = "Separator15";
      // 
      // CommandConnectorNew1
      // 
      this.CommandConnectorNew1.Key = "CommandConnectorNew";
      this.CommandConnectorNew1.Name = "CommandConnectorNew1";
      // 
      // CommandConnectorEdit1
      // 
      this.CommandConnectorEdit1.Key = "CommandConnectorEdit";
      this.CommandConnectorEdit1.Name = "CommandConnectorEdit1";
      // 
      // CommandConnectorDelete1
      // 
      this.CommandConnectorDelete1.Key = "CommandConnectorDelete";
      this.CommandConnectorDelete1.Name = "CommandConnectorDelete1";
      // 
      // Separator7
      // 
      this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator7.Key = "Separator";
      this.Separator7.Name = "Separator7";
      // 
      // Separator8
      // 
      this.Separator8.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator8.Key = "Separator";
      this.Separator8.Name = "Separator8";
      // 
      // Separator13
      // 
      this.Separator13.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator13.Key = "Separator";
      this.Separator13.Name = "Separator13";
      // 
      // CommandConnectorList
      // 
      this.CommandConnectorList.Key = "CommandConnectorList";
      this.CommandConnectorList.Name = "CommandConnectorList";
      this.CommandConnectorList.Text = "&List";
      // 
      // CommandConnectorNew
      // 
      this.CommandConnectorNew.Key = "CommandConnectorNew";
      this.CommandConnectorNew.Name = "CommandConnectorNew";
      this.CommandConnectorNew.Text = "&New";
      this.CommandConnectorNew.ToolTipText = "New Connector";
      // 
      // CommandConnectorDelete
      // 
      this.CommandConnectorDelete.Key = "CommandConnectorDelete";
      this.CommandConnectorDelete.Name = "CommandConnectorDelete";
      this.CommandConnectorDelete.Text = "&Delete this Connector";
      // 
      // CommandConnectorEdit
      // 
      this.CommandConnectorEdit.Key = "CommandConnectorEdit";
      this.CommandConnectorEdit.Name = "CommandConnectorEdit";
      this.CommandConnectorEdit.Text = "&Edit";
      // 
      // CommandHelp
      // 
      this.CommandHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandHelpHelp1,
      this.Separator23,
      this.CommandHelpAbout1});
      this.CommandHelp.Key = "CommandHelp";
      this.CommandHelp.Name = "CommandHelp";
      this.CommandHelp.Text = "&Help";
      // 
      // CommandHelpHelp1
      // 
      this.CommandHelpHelp1.Key = "CommandHelpHelp";
      this.CommandHelpHelp1.Name = "CommandHelpHelp1";
      // 
      // Separator23
      // 
      this.Separator23.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator23.Key = "Separator";
      this.Separator23.Name = "Separator23";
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
      this.CommandHelpAbout.Text = "&About Appspace Editor...";
      // 
      // CommandHelpHelp
      // 
      this.CommandHelpHelp.Key = "CommandHelpHelp";
      this.CommandHelpHelp.Name = "CommandHelpHelp";
      this.CommandHelpHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
      this.CommandHelpHelp.Text = "&Help";
      // 
      // CommandFileRecent
      // 
      this.CommandFileRecent.Key = "CommandFileRecent";
      this.CommandFileRecent.Name = "CommandFileRecent";
      this.CommandFileRecent.Text = "&Recent";
      // 
      // CommandConnectorPrint
      // 
      this.CommandConnectorPrint.Key = "CommandConnectorPrint";
      this.CommandConnectorPrint.Name = "CommandConnectorPrint";
      this.CommandConnectorPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
      this.CommandConnectorPrint.Text = "&Print";
      // 
      // CommandConnectorClone
      // 
      this.CommandConnectorClone.Key = "CommandConnectorClone";
      this.CommandConnectorClone.Name = "CommandConnectorClone";
      this.CommandConnectorClone.Text = "C&lone";
      // 
      // CommandRegWinSnippetsHilight
      // 
      this.CommandRegWinSnippetsHilight.Key = "CommandRegWinSnippetsHilight";
      this.CommandRegWinSnippetsHilight.Name = "CommandRegWinSnippetsHilight";
      this.CommandRegWinSnippetsHilight.Text = "&Hilight";
      // 
      // CommandSwitchGridView
      // 
      this.CommandSwitchGridView.Key = "CommandSwitchGridView";
      this.CommandSwitchGridView.Name = "CommandSwitchGridView";
      this.CommandSwitchGridView.Text = "Switch to Other View";
      // 
      // CommandRegWinClone
      // 
      this.CommandRegWinClone.Key = "CommandRegWinClone";
      this.CommandRegWinClone.Name = "CommandRegWinClone";
      this.CommandRegWinClone.Text = "&Clone";
      // 
      // CommandRegWinTablesNew
      // 
      this.CommandRegWinTablesNew.Key = "CommandRegWinTablesNew";
      this.CommandRegWinTablesNew.Name = "CommandRegWinTablesNew";
      this.CommandRegWinTablesNew.Text = "&New";
      // 
      // CommandRegWinTablesEdit
      // 
      this.CommandRegWinTablesEdit.Key = "CommandRegWinTablesEdit";
      this.CommandRegWinTablesEdit.Name = "CommandRegWinTablesEdit";
      this.CommandRegWinTablesEdit.Text = "&Edit";
      // 
      // CommandRegWinTablesDelete
      // 
      this.CommandRegWinTablesDelete.Key = "CommandRegWinTablesDelete";
      this.CommandRegWinTablesDelete.Name = "CommandRegWinTablesDelete";
      this.CommandRegWinTablesDelete.Text = "&Delete";
      // 
      // CommandRegWinTablesExpand
      // 
      this.CommandRegWinTablesExpand.Key = "CommandRegWinTablesExpand";
      this.CommandRegWinTablesExpand.Name = "CommandRegWinTablesExpand";
      this.CommandRegWinTablesExpand.Text = "E&xpand";
      // 
      // CommandRegWinTablesUnexpand
      // 
      this.CommandRegWinTablesUnexpand.Key = "CommandRegWinTablesUnexpand";
      this.CommandRegWinTablesUnexpand.Name = "CommandRegWinTablesUnexpand";
      this.CommandRegWinTablesUnexpand.Text = "&Unexpand";
      // 
      // CommandRegWinMarkersHilight
      // 
      this.CommandRegWinMarkersHilight.Key = "CommandRegWinMarkersHilight";
      this.CommandRegWinMarkersHilight.Name = "CommandRegWinMarkersHilight";
      this.CommandRegWinMarkersHilight.Text = "&Hilight";
      // 
      // CommandRegWinMarkersEnable
      // 
      this.CommandRegWinMarkersEnable.Key = "CommandRegWinMarkersEnable";
      this.CommandRegWinMarkersEnable.Name = "CommandRegWinMarkersEnable";
      this.CommandRegWinMarkersEnable.Text = "&Enable";
      // 
      // CommandRegWinMarkersCompare
      // 
      this.CommandRegWinMarkersCompare.Key = "CommandRegWinMarkersCompare";
      this.CommandRegWinMarkersCompare.Name = "CommandRegWinMarkersCompare";
      this.CommandRegWinMarkersCompare.Text = "&Compare Path";
      // 
      // CommandRegWinSnippetsCompare
      // 
      this.CommandRegWinSnippetsCompare.Key = "CommandRegWinSnippetsCompare";
      this.CommandRegWinSnippetsCompare.Name = "CommandRegWinSnippetsCompare";
      this.CommandRegWinSnippetsCompare.Text = "&Compare Path";
      // 
      // CommandRegWinTablesCompare
      // 
      this.CommandRegWinTablesCompare.Key = "CommandRegWinTablesCompare";
      this.CommandRegWinTablesCompare.Name = "CommandRegWinTablesCompare";
      this.CommandRegWinTablesCompare.Text = "&Compare Path";
      // 
      // CommandHelpSupportForum
      // 
      this.CommandHelpSupportForum.Key = "CommandHelpSupportForum";
      this.CommandHelpSupportForum.Name = "CommandHelpSupportForum";
      this.CommandHelpSupportForum.Text = "Support &Forum";
      // 
      // CommandRegWinMarkersCopyToClipboard
      // 
      this.CommandRegWinMarkersCopyToClipboard.Key = "CommandRegWinMarkersCopyToClipboard";
      this.CommandRegWinMarkersCopyToClipboard.Name = "CommandRegWinMarkersCopyToClipboard";
      this.CommandRegWinMarkersCopyToClipboard.Text = "Copy path to Clip&board";
      // 
      // CommandRegWinSnippetsCopyToClipboard
      // 
      this.CommandRegWinSnippetsCopyToClipboard.Key = "CommandRegWinSnippetsCopyToClipboard";
      this.CommandRegWinSnippetsCopyToClipboard.Name = "CommandRegWinSnippetsCopyToClipboard";
      this.CommandRegWinSnippetsCopyToClipboard.Text = "Copy path to Clip&board";
      // 
      // CommandRegWinRefresh
      // 
      this.CommandRegWinRefresh.Key = "CommandRegWinRefresh";
      this.CommandRegWinRefresh.Name = "CommandRegWinRefresh";
      this.CommandRegWinRefresh.Text = "&Refresh (Clear Cache and Reread)";
      // 
      // CommandRegWinCreateXModel
      // 
      this.CommandRegWinCreateXModel.Key = "CommandRegWinCreateXModel";
      this.CommandRegWinCreateXModel.Name = "CommandRegWinCreateXModel";
      this.CommandRegWinCreateXModel.Text = "Create &XModel from snippets...";
      // 
      // CommandRegWinMarkersMoveUp
      // 
      this.CommandRegWinMarkersMoveUp.Key = "CommandRegWinMarkersMoveUp";
      this.CommandRegWinMarkersMoveUp.Name = "CommandRegWinMarkersMoveUp";
      this.CommandRegWinMarkersMoveUp.Text = "Move &Up (Ctrl-Shift-U)";
      // 
      // CommandRegWinMarkersMoveDown
      // 
      this.CommandRegWinMarkersMoveDown.Key = "CommandRegWinMarkersMoveDown";
      this.CommandRegWinMarkersMoveDown.Name = "CommandRegWinMarkersMoveDown";
      this.CommandRegWinMarkersMoveDown.Text = "Move &Down (Ctrl-Shift-D)";
      // 
      // CommandRegWinSnippetsMoveUp
      // 
      this.CommandRegWinSnippetsMoveUp.Key = "CommandRegWinSnippetsMoveUp";
      this.CommandRegWinSnippetsMoveUp.Name = "CommandRegWinSnippetsMoveUp";
      this.CommandRegWinSnippetsMoveUp.Text = "Move &Up (Ctrl-Shift-U)";
      // 
      // CommandRegWinSnippetsMoveDown
      // 
      this.CommandRegWinSnippetsMoveDown.Key = "CommandRegWinSnippetsMoveDown";
      this.CommandRegWinSnippetsMoveDown.Name = "CommandRegWinSnippetsMoveDown";
      this.CommandRegWinSnippetsMoveDown.Text = "Move &Down (Ctrl-Shift-D)";
      // 
      // CommandControlShiftD
      // 
      this.CommandControlShiftD.Key = "CommandControlShiftD";
      this.CommandControlShiftD.Name = "CommandControlShiftD";
      this.CommandControlShiftD.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftD;
      // 
      // CommandControlShiftU
      // 
      this.CommandControlShiftU.Key = "CommandControlShiftU";
      this.CommandControlShiftU.Name = "CommandControlShiftU";
      this.CommandControlShiftU.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftU;
      // 
      // CommandTools
      // 
      this.CommandTools.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandToolsScrapeTest1});
      this.CommandTools.Key = "CommandTools";
      this.CommandTools.Name = "CommandTools";
      this.CommandTools.Text = "&Tools";
      this.CommandTools.Visible = Janus.Windows.UI.InheritableBoolean.False;
      this.CommandTools.Popup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandTools_Popup);
      // 
      // CommandToolsScrapeTest1
      // 
      this.CommandToolsScrapeTest1.Key = "CommandToolsScrapeTest";
      this.CommandToolsScrapeTest1.Name = "CommandToolsScrapeTest1";
      // 
      // CommandToolsScrapeTest
      // 
      this.CommandToolsScrapeTest.Key = "CommandToolsScrapeTest";
      this.CommandToolsScrapeTest.Name = "CommandToolsScrapeTest";
      this.CommandToolsScrapeTest.Text = "&Scrape Test";
      // 
      // CommandRegWinClickItsNew
      // 
      this.CommandRegWinClickItsNew.Key = "CommandRegWinClickItsNew";
      this.CommandRegWinClickItsNew.Name = "CommandRegWinClickItsNew";
      this.CommandRegWinClickItsNew.Text = "&New";
      // 
      // CommandRegWinClickItsEdit
      // 
      this.CommandRegWinClickItsEdit.Key = "CommandRegWinClickItsEdit";
      this.CommandRegWinClickItsEdit.Name = "CommandRegWinClickItsEdit";
      this.CommandRegWinClickItsEdit.Text = "&Edit";
      // 
      // CommandRegWinClickItsDelete
      // 
      this.CommandRegWinClickItsDelete.Key = "CommandRegWinClickItsDelete";
      this.CommandRegWinClickItsDelete.Name = "CommandRegWinClickItsDelete";
      this.CommandRegWinClickItsDelete.Text = "&Delete";
      // 
      // CommandRegWinClickItsMoveUp
      // 
      this.CommandRegWinClickItsMoveUp.Key = "CommandRegWinClickItsMoveUp";
      this.CommandRegWinClickItsMoveUp.Name = "CommandRegWinClickItsMoveUp";
      this.CommandRegWinClickItsMoveUp.Text = "Move &Up (Ctrl+Shift+U)";
      // 
      // CommandRegWinClickItsMoveDown
      // 
      this.CommandRegWinClickItsMoveDown.Key = "CommandRegWinClickItsMoveDown";
      this.CommandRegWinClickItsMoveDown.Name = "CommandRegWinClickItsMoveDown";
      this.CommandRegWinClickItsMoveDown.Text = "Move &Down (Ctrl+Shift+D)";
      // 
      // CommandRegWinClickItsHilight
      // 
      this.CommandRegWinClickItsHilight.Key = "CommandRegWinClickItsHilight";
      this.CommandRegWinClickItsHilight.Name = "CommandRegWinClickItsHilight";
      this.CommandRegWinClickItsHilight.Text = "&Hilight";
      // 
      // CommandRegWinClickItsCompare
      // 
      this.CommandRegWinClickItsCompare.Key = "CommandRegWinClickItsCompare";
      this.CommandRegWinClickItsCompare.Name = "CommandRegWinClickItsCompare";
      this.CommandRegWinClickItsCompare.Text = "&Compare Path...";
      // 
      // CommandRegWinClickItsCopyToClipboard
      // 
      this.CommandRegWinClickItsCopyToClipboard.Key = "CommandRegWinClickItsCopyToClipboard";
      this.CommandRegWinClickItsCopyToClipboard.Name = "CommandRegWinClickItsCopyToClipboard";
      this.CommandRegWinClickItsCopyToClipboard.Text = "Copy Path To Clip&board";
      // 
      // CommandHelpUserManual
      // 
      this.CommandHelpUserManual.Key = "CommandHelpUserManual";
      this.CommandHelpUserManual.Name = "CommandHelpUserManual";
      this.CommandHelpUserManual.Text = "User Manual (PDF)";
      // 
      // CommandRegWinImport
      // 
      this.CommandRegWinImport.Key = "CommandRegWinImport";
      this.CommandRegWinImport.Name = "CommandRegWinImport";
      this.CommandRegWinImport.Text = "&Import...";
      // 
      // CommandRegWinShortcutsEdit
      // 
      this.CommandRegWinShortcutsEdit.Key = "CommandRegWinShortcutsEdit";
      this.CommandRegWinShortcutsEdit.Name = "CommandRegWinShortcutsEdit";
      this.CommandRegWinShortcutsEdit.Text = "&Edit";
      // 
      // CommandRegWinShortcutsDelete
      // 
      this.CommandRegWinShortcutsDelete.Key = "CommandRegWinShortcutsDelete";
      this.CommandRegWinShortcutsDelete.Name = "CommandRegWinShortcutsDelete";
      this.CommandRegWinShortcutsDelete.Text = "&Delete";
      // 
      // CommandRegWinShortcutsMoveUp
      // 
      this.CommandRegWinShortcutsMoveUp.Key = "CommandRegWinShortcutsMoveUp";
      this.CommandRegWinShortcutsMoveUp.Name = "CommandRegWinShortcutsMoveUp";
      this.CommandRegWinShortcutsMoveUp.Text = "Move &Up (Ctrl+Shift+U)";
      // 
      // CommandRegWinShortcutsMoveDown
      // 
      this.CommandRegWinShortcutsMoveDown.Key = "CommandRegWinShortcutsMoveDown";
      this.CommandRegWinShortcutsMoveDown.Name = "CommandRegWinShortcutsMoveDown";
      this.CommandRegWinShortcutsMoveDown.Text = "Move &Down (Ctrl+Shift+D)";
      // 
      // CommandRegWinShortcutsHilight
      // 
      this.CommandRegWinShortcutsHilight.Key = "CommandRegWinShortcutsHilight";
      this.CommandRegWinShortcutsHilight.Name = "CommandRegWinShortcutsHilight";
      this.CommandRegWinShortcutsHilight.Text = "&Hilight";
      // 
      // CommandRegWinShortcutsCompare
      // 
      this.CommandRegWinShortcutsCompare.Key = "CommandRegWinShortcutsCompare";
      this.CommandRegWinShortcutsCompare.Name = "CommandRegWinShortcutsCompare";
      this.CommandRegWinShortcutsCompare.Text = "&Compare Path...";
      // 
      // CommandRegWinShortcutsCopyPathToClipboard
      // 
      this.CommandRegWinShortcutsCopyPathToClipboard.Key = "CommandRegWinShortcutsCopyPathToClipboard";
      this.CommandRegWinShortcutsCopyPathToClipboard.Name = "CommandRegWinShortcutsCopyPathToClipboard";
      this.CommandRegWinShortcutsCopyPathToClipboard.Text = "Copy Path to Clip&board";
      // 
      // CommandRegWinShortcutsNew
      // 
      this.CommandRegWinShortcutsNew.Key = "CommandRegWinShortcutsNew";
      this.CommandRegWinShortcutsNew.Name = "CommandRegWinShortcutsNew";
      this.CommandRegWinShortcutsNew.Text = "&New";
      // 
      // CommandRegWinSnippetsTest
      // 
      this.CommandRegWinSnippetsTest.Key = "CommandRegWinSnippetsTest";
      this.CommandRegWinSnippetsTest.Name = "CommandRegWinSnippetsTest";
      this.CommandRegWinSnippetsTest.Text = "&Test...";
      // 
      // CommandRegWinClickItsTestClick
      // 
      this.CommandRegWinClickItsTestClick.Key = "CommandRegWinClickItsTestClick";
      this.CommandRegWinClickItsTestClick.Name = "CommandRegWinClickItsTestClick";
      this.CommandRegWinClickItsTestClick.Text = "&Test Click";
      // 
      // CommandConnectorDeleteUnused
      // 
      this.CommandConnectorDeleteUnused.Key = "CommandConnectorDeleteUnused";
      this.CommandConnectorDeleteUnused.Name = "CommandConnectorDeleteUnused";
      this.CommandConnectorDeleteUnused.Text = "Delete All &Unused Connectors";
      // 
      // CommandRegWinFindItsNew
      // 
      this.CommandRegWinFindItsNew.Key = "CommandRegWinFindItsNew";
      this.CommandRegWinFindItsNew.Name = "CommandRegWinFindItsNew";
      this.CommandRegWinFindItsNew.Text = "&New";
      // 
      // CommandRegWinFindItsEdit
      // 
      this.CommandRegWinFindItsEdit.Key = "CommandRegWinFindItsEdit";
      this.CommandRegWinFindItsEdit.Name = "CommandRegWinFindItsEdit";
      this.CommandRegWinFindItsEdit.Text = "&Edit";
      // 
      // CommandRegWinFindItsDelete
      // 
      this.CommandRegWinFindItsDelete.Key = "CommandRegWinFindItsDelete";
      this.CommandRegWinFindItsDelete.Name = "CommandRegWinFindItsDelete";
      this.CommandRegWinFindItsDelete.Text = "&Delete";
      // 
      // CommandRegWinFindItsTest
      // 
      this.CommandRegWinFindItsTest.Key = "CommandRegWinFindItsTest";
      this.CommandRegWinFindItsTest.Name = "CommandRegWinFindItsTest";
      this.CommandRegWinFindItsTest.Text = "&Test";
      // 
      // CommandRegWinFindItsMoveUp
      // 
      this.CommandRegWinFindItsMoveUp.Key = "CommandRegWinFindItsMoveUp";
      this.CommandRegWinFindItsMoveUp.Name = "CommandRegWinFindItsMoveUp";
      this.CommandRegWinFindItsMoveUp.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftU;
      this.CommandRegWinFindItsMoveUp.Text = "Move &Up (Ctrl+Shift+U)";
      // 
      // CommandRegWinFindItsMoveDown
      // 
      this.CommandRegWinFindItsMoveDown.Key = "CommandRegWinFindItsMoveDown";
      this.CommandRegWinFindItsMoveDown.Name = "CommandRegWinFindItsMoveDown";
      this.CommandRegWinFindItsMoveDown.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftD;
      this.CommandRegWinFindItsMoveDown.Text = "Move &Down (Ctrl+Shift+Down)";
      // 
      // CommandRegWinFindItsHilight
      // 
      this.CommandRegWinFindItsHilight.Key = "CommandRegWinFindItsHilight";
      this.CommandRegWinFindItsHilight.Name = "CommandRegWinFindItsHilight";
      this.CommandRegWinFindItsHilight.Text = "&Hilight";
      // 
      // CommandRegWinFindItsCompare
      // 
      this.CommandRegWinFindItsCompare.Key = "CommandRegWinFindItsCompare";
      this.CommandRegWinFindItsCompare.Name = "CommandRegWinFindItsCompare";
      this.CommandRegWinFindItsCompare.Text = "&Compare Path...";
      // 
      // CommandRegWinFindItsCopyToClipboard
      // 
      this.CommandRegWinFindItsCopyToClipboard.Key = "CommandRegWinFindItsCopyToClipboard";
      this.CommandRegWinFindItsCopyToClipboard.Name = "CommandRegWinFindItsCopyToClipboard";
      this.CommandRegWinFindItsCopyToClipboard.Text = "Copy Path To Clip&board";
      // 
      // CommandRegWinFindItsCreateSnippet
      // 
      this.CommandRegWinFindItsCreateSnippet.Key = "CommandRegWinFindItsCreateSnippet";
      this.CommandRegWinFindItsCreateSnippet.Name = "CommandRegWinFindItsCreateSnippet";
      this.CommandRegWinFindItsCreateSnippet.Text = "Create &Snippet from this";
      // 
      // CommandRegWinFindItsCreateClickIt
      // 
      this.CommandRegWinFindItsCreateClickIt.Key = "CommandRegWinFindItsCreateClickIt";
      this.CommandRegWinFindItsCreateClickIt.Name = "CommandRegWinFindItsCreateClickIt";
      this.CommandRegWinFindItsCreateClickIt.Text = "Create C&lickIt from this";
      // 
      // uiContextMenuMarker
      // 
      this.uiContextMenuMarker.CommandManager = this.uiCommandManager1;
      this.uiContextMenuMarker.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinMarkersNew2,
      this.CommandRegWinMarkersEdit2,
      this.CommandRegWinMarkersDelete2,
      this.Separator12,
      this.CommandRegWinMarkersMoveUp1,
      this.CommandRegWinMarkersMoveDown1,
      this.Separator25,
      this.CommandRegWinMarkersHilight1,
      this.CommandRegWinMarkersEnable1,
      this.CommandRegWinMarkersCompare1,
      this.CommandRegWinMarkersCopyToClipboard1});
      this.uiContextMenuMarker.Key = "ContextMenuMarker";
      this.uiContextMenuMarker.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
      this.uiContextMenuMarker.Popup += new System.EventHandler(this.uiContextMenuMarker_Popup);
      // 
      // CommandRegWinMarkersNew2
      // 
      this.CommandRegWinMarkersNew2.Key = "CommandRegWinMarkersNew";
      this.CommandRegWinMarkersNew2.Name = "CommandRegWinMarkersNew2";
      // 
      // CommandRegWinMarkersEdit2
      // 
      this.CommandRegWinMarkersEdit2.Key = "CommandRegWinMarkersEdit";
      this.CommandRegWinMarkersEdit2.Name = "CommandRegWinMarkersEdit2";
      // 
      // CommandRegWinMarkersDelete2
      // 
      this.CommandRegWinMarkersDelete2.Key = "CommandRegWinMarkersDelete";
      this.CommandRegWinMarkersDelete2.Name = "CommandRegWinMarkersDelete2";
      // 
      // Separator12
      // 
      this.Separator12.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator12.Key = "Separator";
      this.Separator12.Name = "Separator12";
      // 
      // CommandRegWinMarkersMoveUp1
      // 
      this.CommandRegWinMarkersMoveUp1.Key = "CommandRegWinMarkersMoveUp";
      this.CommandRegWinMarkersMoveUp1.Name = "CommandRegWinMarkersMoveUp1";
      // 
      // CommandRegWinMarkersMoveDown1
      // 
      this.CommandRegWinMarkersMoveDown1.Key = "CommandRegWinMarkersMoveDown";
      this.CommandRegWinMarkersMoveDown1.Name = "CommandRegWinMarkersMoveDown1";
      // 
      // Separator25
      // 
      this.Separator25.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator25.Key = "Separator";
      this.Separator25.Name = "Separator25";
      // 
      // CommandRegWinMarkersHilight1
      // 
      this.CommandRegWinMarkersHilight1.Key = "CommandRegWinMarkersHilight";
      this.CommandRegWinMarkersHilight1.Name = "CommandRegWinMarkersHilight1";
      // 
      // CommandRegWinMarkersEnable1
      // 
      this.CommandRegWinMarkersEnable1.Key = "CommandRegWinMarkersEnable";
      this.CommandRegWinMarkersEnable1.Name = "CommandRegWinMarkersEnable1";
      // 
      // CommandRegWinMarkersCompare1
      // 
      this.CommandRegWinMarkersCompare1.Key = "CommandRegWinMarkersCompare";
      this.CommandRegWinMarkersCompare1.Name = "CommandRegWinMarkersCompare1";
      // 
      // CommandRegWinMarkersCopyToClipboard1
      // 
      this.CommandRegWinMarkersCopyToClipboard1.Key = "CommandRegWinMarkersCopyToClipboard";
      this.CommandRegWinMarkersCopyToClipboard1.Name = "CommandRegWinMarkersCopyToClipboard1";
      // 
      // uiContextMenuRegWin
      // 
      this.uiContextMenuRegWin.CommandManager = this.uiCommandManager1;
      this.uiContextMenuRegWin.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinNew2,
      this.CommandRegWinEdit2,
      this.CommandRegWinDelete2,
      this.Separator27,
      this.CommandRegWinCreateXModel1,
      this.CommandRegWinClone1,
      this.CommandRegWinImport1});
      this.uiContextMenuRegWin.Key = "ContextMenuRegWin";
      this.uiContextMenuRegWin.Popup += new System.EventHandler(this.uiContextMenuRegWin_Popup);
      // 
      // CommandRegWinNew2
      // 
      this.CommandRegWinNew2.Key = "CommandRegWinNew";
      this.CommandRegWinNew2.Name = "CommandRegWinNew2";
      // 
      // CommandRegWinEdit2
      // 
      this.CommandRegWinEdit2.Key = "CommandRegWinEdit";
      this.CommandRegWinEdit2.Name = "CommandRegWinEdit2";
      // 
      // CommandRegWinDelete2
      // 
      this.CommandRegWinDelete2.Key = "CommandRegWinDelete";
      this.CommandRegWinDelete2.Name = "CommandRegWinDelete2";
      // 
      // Separator27
      // 
      this.Separator27.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator27.Key = "Separator";
      this.Separator27.Name = "Separator27";
      // 
      // CommandRegWinCreateXModel1
      // 
      this.CommandRegWinCreateXModel1.Key = "CommandRegWinCreateXModel";
      this.CommandRegWinCreateXModel1.Name = "CommandRegWinCreateXModel1";
      // 
      // CommandRegWinClone1
      // 
      this.CommandRegWinClone1.Key = "CommandRegWinClone";
      this.CommandRegWinClone1.Name = "CommandRegWinClone1";
      // 
      // CommandRegWinImport1
      // 
      this.CommandRegWinImport1.Key = "CommandRegWinImport";
      this.CommandRegWinImport1.Name = "CommandRegWinImport1";
      // 
      // uiContextMenuSnippet
      // 
      this.uiContextMenuSnippet.CommandManager = this.uiCommandManager1;
      this.uiContextMenuSnippet.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinSnippetsNew2,
      this.CommandRegWinSnippetsEdit2,
      this.CommandRegWinSnippetsDelete2,
      this.Separator6,
      this.CommandRegWinSnippetsTest1,
      this.Separator28,
      this.CommandRegWinSnippetsMoveUp1,
      this.CommandRegWinSnippetsMoveDown1,
      this.Separator22,
      this.CommandRegWinSnippetsHilight1,
      this.CommandRegWinSnippetsCompare1,
      this.CommandRegWinSnippetsCopyToClipboard1});
      this.uiContextMenuSnippet.Key = "ContextMenuSnippet";
      this.uiContextMenuSnippet.Popup += new System.EventHandler(this.uiContextMenuSnippet_Popup);
      // 
      // CommandRegWinSnippetsNew2
      // 
      this.CommandRegWinSnippetsNew2.Key = "CommandRegWinSnippetsNew";
      this.CommandRegWinSnippetsNew2.Name = "CommandRegWinSnippetsNew2";
      // 
      // CommandRegWinSnippetsEdit2
      // 
      this.CommandRegWinSnippetsEdit2.Key = "CommandRegWinSnippetsEdit";
      this.CommandRegWinSnippetsEdit2.Name = "CommandRegWinSnippetsEdit2";
      // 
      // CommandRegWinSnippetsDelete2
      // 
      this.CommandRegWinSnippetsDelete2.Key = "CommandRegWinSnippetsDelete";
      this.CommandRegWinSnippetsDelete2.Name = "CommandRegWinSnippetsDelete2";
      // 
      // Separator6
      // 
      this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator6.Key = "Separator";
      this.Separator6.Name = "Separator6";
      // 
      // CommandRegWinSnippetsTest1
      // 
      this.CommandRegWinSnippetsTest1.Key = "CommandRegWinSnippetsTest";
      this.CommandRegWinSnippetsTest1.Name = "CommandRegWinSnippetsTest1";
      // 
      // Separator28
      // 
      this.Separator28.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator28.Key = "Separator";
      this.Separator28.Name = "Separator28";
      // 
      // CommandRegWinSnippetsMoveUp1
      // 
      this.CommandRegWinSnippetsMoveUp1.Key = "CommandRegWinSnippetsMoveUp";
      this.CommandRegWinSnippetsMoveUp1.Name = "CommandRegWinSnippetsMoveUp1";
      // 
      // CommandRegWinSnippetsMoveDown1
      // 
      this.CommandRegWinSnippetsMoveDown1.Key = "CommandRegWinSnippetsMoveDown";
      this.CommandRegWinSnippetsMoveDown1.Name = "CommandRegWinSnippetsMoveDown1";
      // 
      // Separator22
      // 
      this.Separator22.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator22.Key = "Separator";
      this.Separator22.Name = "Separator22";
      // 
      // CommandRegWinSnippetsHilight1
      // 
      this.CommandRegWinSnippetsHilight1.Key = "CommandRegWinSnippetsHilight";
      this.CommandRegWinSnippetsHilight1.Name = "CommandRegWinSnippetsHilight1";
      // 
      // CommandRegWinSnippetsCompare1
      // 
      this.CommandRegWinSnippetsCompare1.Key = "CommandRegWinSnippetsCompare";
      this.CommandRegWinSnippetsCompare1.Name = "CommandRegWinSnippetsCompare1";
      // 
      // CommandRegWinSnippetsCopyToClipboard1
      // 
      this.CommandRegWinSnippetsCopyToClipboard1.Key = "CommandRegWinSnippetsCopyToClipboard";
      this.CommandRegWinSnippetsCopyToClipboard1.Name = "CommandRegWinSnippetsCopyToClipboard1";
      // 
      // uiContextMenuConnector
      // 
      this.uiContextMenuConnector.CommandManager = this.uiCommandManager1;
      this.uiContextMenuConnector.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandConnectorNew2,
      this.CommandConnectorEdit2,
      this.CommandConnectorClone1,
      this.CommandConnectorDelete2,
      this.CommandConnectorDeleteUnused1,
      this.Separator10});
      this.uiContextMenuConnector.Key = "ContextMenuConnector";
      this.uiContextMenuConnector.Popup += new System.EventHandler(this.uiContextMenuConnector_Popup);
      // 
      // CommandConnectorNew2
      // 
      this.CommandConnectorNew2.Key = "CommandConnectorNew";
      this.CommandConnectorNew2.Name = "CommandConnectorNew2";
      // 
      // CommandConnectorEdit2
      // 
      this.CommandConnectorEdit2.Key = "CommandConnectorEdit";
      this.CommandConnectorEdit2.Name = "CommandConnectorEdit2";
      // 
      // CommandConnectorClone1
      // 
      this.CommandConnectorClone1.Key = "CommandConnectorClone";
      this.CommandConnectorClone1.Name = "CommandConnectorClone1";
      // 
      // CommandConnectorDelete2
      // 
      this.CommandConnectorDelete2.Key = "CommandConnectorDelete";
      this.CommandConnectorDelete2.Name = "CommandConnectorDelete2";
      // 
      // CommandConnectorDeleteUnused1
      // 
      this.CommandConnectorDeleteUnused1.Key = "CommandConnectorDeleteUnused";
      this.CommandConnectorDeleteUnused1.Name = "CommandConnectorDeleteUnused1";
      // 
      // Separator10
      // 
      this.Separator10.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator10.Key = "Separator";
      this.Separator10.Name = "Separator10";
      // 
      // uiContextMenuAppspace
      // 
      this.uiContextMenuAppspace.CommandManager = this.uiCommandManager1;
      this.uiContextMenuAppspace.Key = "ContextMenuAppspace";
      // 
      // uiContextMenuXModel
      // 
      this.uiContextMenuXModel.CommandManager = this.uiCommandManager1;
      this.uiContextMenuXModel.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.Separator18});
      this.uiContextMenuXModel.Key = "ContextMenuXModel";
      // 
      // Separator18
      // 
      this.Separator18.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator18.Key = "Separator";
      this.Separator18.Name = "Separator18";
      // 
      // uiContextMenuTable
      // 
      this.uiContextMenuTable.CommandManager = this.uiCommandManager1;
      this.uiContextMenuTable.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinTablesNew1,
      this.CommandRegWinTablesEdit1,
      this.CommandRegWinTablesDelete1,
      this.Separator24,
      this.CommandRegWinTableExpand1,
      this.CommandTableRegWinUnexpand1,
      this.CommandRegWinTablesCompare1});
      this.uiContextMenuTable.Key = "ContextMenuTable";
      // 
      // CommandRegWinTablesNew1
      // 
      this.CommandRegWinTablesNew1.Key = "CommandRegWinTablesNew";
      this.CommandRegWinTablesNew1.Name = "CommandRegWinTablesNew1";
      // 
      // CommandRegWinTablesEdit1
      // 
      this.CommandRegWinTablesEdit1.Key = "CommandRegWinTablesEdit";
      this.CommandRegWinTablesEdit1.Name = "CommandRegWinTablesEdit1";
      // 
      // CommandRegWinTablesDelete1
      // 
      this.CommandRegWinTablesDelete1.Key = "CommandRegWinTablesDelete";
      this.CommandRegWinTablesDelete1.Name = "CommandRegWinTablesDelete1";
      // 
      // Separator24
      // 
      this.Separator24.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator24.Key = "Separator";
      this.Separator24.Name = "Separator24";
      // 
      // CommandRegWinTableExpand1
      // 
      this.CommandRegWinTableExpand1.Key = "CommandRegWinTablesExpand";
      this.CommandRegWinTableExpand1.Name = "CommandRegWinTableExpand1";
      this.CommandRegWinTableExpand1.Text = "E&xpand";
      // 
      // CommandTableRegWinUnexpand1
      // 
      this.CommandTableRegWinUnexpand1.Key = "CommandRegWinTablesUnexpand";
      this.CommandTableRegWinUnexpand1.Name = "CommandTableRegWinUnexpand1";
      // 
      // CommandRegWinTablesCompare1
      // 
      this.CommandRegWinTablesCompare1.Key = "CommandRegWinTablesCompare";
      this.CommandRegWinTablesCompare1.Name = "CommandRegWinTablesCompare1";
      this.CommandRegWinTablesCompare1.Text = "&Compare Path";
      // 
      // uiContextMenuClickIt
      // 
      this.uiContextMenuClickIt.CommandManager = this.uiCommandManager1;
      this.uiContextMenuClickIt.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinClickItsNew1,
      this.CommandRegWinClickItsEdit1,
      this.CommandRegWinClickItsDelete1,
      this.Separator9,
      this.CommandRegWinClickItsTestClick1,
      this.Separator29,
      this.CommandRegWinClickItsMoveUp1,
      this.CommandRegWinClickItsMoveDown1,
      this.Separator21,
      this.CommandRegWinClickItsHilight1,
      this.CommandRegWinClickItsCompare1,
      this.CommandRegWinsClickItsCopyToClipboard1});
      this.uiContextMenuClickIt.Key = "ContextMenuClickIt";
      this.uiContextMenuClickIt.Popup += new System.EventHandler(this.uiContextMenuClickIt_Popup);
      // 
      // CommandRegWinClickItsNew1
      // 
      this.CommandRegWinClickItsNew1.Key = "CommandRegWinClickItsNew";
      this.CommandRegWinClickItsNew1.Name = "CommandRegWinClickItsNew1";
      // 
      // CommandRegWinClickItsEdit1
      // 
      this.CommandRegWinClickItsEdit1.Key = "CommandRegWinClickItsEdit";
      this.CommandRegWinClickItsEdit1.Name = "CommandRegWinClickItsEdit1";
      // 
      // CommandRegWinClickItsDelete1
      // 
      this.CommandRegWinClickItsDelete1.Key = "CommandRegWinClickItsDelete";
      this.CommandRegWinClickItsDelete1.Name = "CommandRegWinClickItsDelete1";
      // 
      // Separator9
      // 
      this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator9.Key = "Separator";
      this.Separator9.Name = "Separator9";
      // 
      // CommandRegWinClickItsTestClick1
      // 
      this.CommandRegWinClickItsTestClick1.Key = "CommandRegWinClickItsTestClick";
      this.CommandRegWinClickItsTestClick1.Name = "CommandRegWinClickItsTestClick1";
      // 
      // Separator29
      // 
      this.Separator29.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator29.Key = "Separator";
      this.Separator29.Name = "Separator29";
      // 
      // CommandRegWinClickItsMoveUp1
      // 
      this.CommandRegWinClickItsMoveUp1.Key = "CommandRegWinClickItsMoveUp";
      this.CommandRegWinClickItsMoveUp1.Name = "CommandRegWinClickItsMoveUp1";
      // 
      // CommandRegWinClickItsMoveDown1
      // 
      this.CommandRegWinClickItsMoveDown1.Key = "CommandRegWinClickItsMoveDown";
      this.CommandRegWinClickItsMoveDown1.Name = "CommandRegWinClickItsMoveDown1";
      // 
      // Separator21
      // 
      this.Separator21.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator21.Key = "Separator";
      this.Separator21.Name = "Separator21";
      // 
      // CommandRegWinClickItsHilight1
      // 
      this.CommandRegWinClickItsHilight1.Key = "CommandRegWinClickItsHilight";
      this.CommandRegWinClickItsHilight1.Name = "CommandRegWinClickItsHilight1";
      // 
      // CommandRegWinClickItsCompare1
      // 
      this.CommandRegWinClickItsCompare1.Key = "CommandRegWinClickItsCompare";
      this.CommandRegWinClickItsCompare1.Name = "CommandRegWinClickItsCompare1";
      // 
      // CommandRegWinsClickItsCopyToClipboard1
      // 
      this.CommandRegWinsClickItsCopyToClipboard1.Key = "CommandRegWinClickItsCopyToClipboard";
      this.CommandRegWinsClickItsCopyToClipboard1.Name = "CommandRegWinsClickItsCopyToClipboard1";
      // 
      // uiContextMenuShortcuts
      // 
      this.uiContextMenuShortcuts.CommandManager = this.uiCommandManager1;
      this.uiContextMenuShortcuts.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinShortcutsNew1,
      this.CommandRegWinShortcutsEdit1,
      this.CommandRegWinShortcutsDelete1,
      this.Separator19,
      this.CommandRegWinShortcutsMoveUp1,
      this.CommandRegWinShortcutsMoveDown1,
      this.Separator20,
      this.CommandRegWinShortcutsHilight1,
      this.CommandRegWinShortcutsCompare1,
      this.CommandRegWinShortcutsCopyPathToClipboard1});
      this.uiContextMenuShortcuts.Key = "ContextMenuShortcuts";
      this.uiContextMenuShortcuts.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiContextMenuShortcuts_CommandPopup);
      // 
      // CommandRegWinShortcutsNew1
      // 
      this.CommandRegWinShortcutsNew1.Key = "CommandRegWinShortcutsNew";
      this.CommandRegWinShortcutsNew1.Name = "CommandRegWinShortcutsNew1";
      // 
      // CommandRegWinShortcutsEdit1
      // 
      this.CommandRegWinShortcutsEdit1.Key = "CommandRegWinShortcutsEdit";
      this.CommandRegWinShortcutsEdit1.Name = "CommandRegWinShortcutsEdit1";
      // 
      // CommandRegWinShortcutsDelete1
      // 
      this.CommandRegWinShortcutsDelete1.Key = "CommandRegWinShortcutsDelete";
      this.CommandRegWinShortcutsDelete1.Name = "CommandRegWinShortcutsDelete1";
      // 
      // Separator19
      // 
      this.Separator19.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator19.Key = "Separator";
      this.Separator19.Name = "Separator19";
      // 
      // CommandRegWinShortcutsMoveUp1
      // 
      this.CommandRegWinShortcutsMoveUp1.Key = "CommandRegWinShortcutsMoveUp";
      this.CommandRegWinShortcutsMoveUp1.Name = "CommandRegWinShortcutsMoveUp1";
      // 
      // CommandRegWinShortcutsMoveDown1
      // 
      this.CommandRegWinShortcutsMoveDown1.Key = "CommandRegWinShortcutsMoveDown";
      this.CommandRegWinShortcutsMoveDown1.Name = "CommandRegWinShortcutsMoveDown1";
      // 
      // Separator20
      // 
      this.Separator20.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator20.Key = "Separator";
      this.Separator20.Name = "Separator20";
      // 
      // CommandRegWinShortcutsHilight1
      // 
      this.CommandRegWinShortcutsHilight1.Key = "CommandRegWinShortcutsHilight";
      this.CommandRegWinShortcutsHilight1.Name = "CommandRegWinShortcutsHilight1";
      // 
      // CommandRegWinShortcutsCompare1
      // 
      this.CommandRegWinShortcutsCompare1.Key = "CommandRegWinShortcutsCompare";
      this.CommandRegWinShortcutsCompare1.Name = "CommandRegWinShortcutsCompare1";
      // 
      // CommandRegWinShortcutsCopyPathToClipboard1
      // 
      this.CommandRegWinShortcutsCopyPathToClipboard1.Key = "CommandRegWinShortcutsCopyPathToClipboard";
      this.CommandRegWinShortcutsCopyPathToClipboard1.Name = "CommandRegWinShortcutsCopyPathToClipboard1";
      // 
      // uiContextMenuFindIt
      // 
      this.uiContextMenuFindIt.CommandManager = this.uiCommandManager1;
      this.uiContextMenuFindIt.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
      this.CommandRegWinFindItsNew1,
      this.CommandRegWinFindItsEdit1,
      this.CommandRegWinFindItsDelete1,
      this.Separator30,
      this.CommandRegWinFindItsTest1,
      this.Separator31,
      this.CommandRegWinFindItsMoveUp1,
      this.CommandRegWinFindItsMoveDown1,
      this.Separator32,
      this.CommandRegWinFindItsHilight1,
      this.CommandRegWinFindItsCreateSnippet1,
      this.CommandRegWinFindItsCreateClickIt1,
      this.CommandRegWinFindItsCompare1,
      this.CommandRegWinFindItsCopyToClipboard1});
      this.uiContextMenuFindIt.Key = "ContextMenuFindIt";
      this.uiContextMenuFindIt.Popup += new System.EventHandler(this.uiContextMenuFindIt_Popup);
      // 
      // CommandRegWinFindItsNew1
      // 
      this.CommandRegWinFindItsNew1.Key = "CommandRegWinFindItsNew";
      this.CommandRegWinFindItsNew1.Name = "CommandRegWinFindItsNew1";
      // 
      // CommandRegWinFindItsEdit1
      // 
      this.CommandRegWinFindItsEdit1.Key = "CommandRegWinFindItsEdit";
      this.CommandRegWinFindItsEdit1.Name = "CommandRegWinFindItsEdit1";
      // 
      // CommandRegWinFindItsDelete1
      // 
      this.CommandRegWinFindItsDelete1.Key = "CommandRegWinFindItsDelete";
      this.CommandRegWinFindItsDelete1.Name = "CommandRegWinFindItsDelete1";
      // 
      // Separator30
      // 
      this.Separator30.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator30.Key = "Separator";
      this.Separator30.Name = "Separator30";
      // 
      // CommandRegWinFindItsTest1
      // 
      this.CommandRegWinFindItsTest1.Key = "CommandRegWinFindItsTest";
      this.CommandRegWinFindItsTest1.Name = "CommandRegWinFindItsTest1";
      // 
      // Separator31
      // 
      this.Separator31.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator31.Key = "Separator";
      this.Separator31.Name = "Separator31";
      // 
      // CommandRegWinFindItsMoveUp1
      // 
      this.CommandRegWinFindItsMoveUp1.Key = "CommandRegWinFindItsMoveUp";
      this.CommandRegWinFindItsMoveUp1.Name = "CommandRegWinFindItsMoveUp1";
      // 
      // CommandRegWinFindItsMoveDown1
      // 
      this.CommandRegWinFindItsMoveDown1.Key = "CommandRegWinFindItsMoveDown";
      this.CommandRegWinFindItsMoveDown1.Name = "CommandRegWinFindItsMoveDown1";
      // 
      // Separator32
      // 
      this.Separator32.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator32.Key = "Separator";
      this.Separator32.Name = "Separator32";
      // 
      // CommandRegWinFindItsHilight1
      // 
      this.CommandRegWinFindItsHilight1.Key = "CommandRegWinFindItsHilight";
      this.CommandRegWinFindItsHilight1.Name = "CommandRegWinFindItsHilight1";
      // 
      // CommandRegWinFindItsCreateSnippet1
      // 
      this.CommandRegWinFindItsCreateSnippet1.Key = "CommandRegWinFindItsCreateSnippet";
      this.CommandRegWinFindItsCreateSnippet1.Name = "CommandRegWinFindItsCreateSnippet1";
      // 
      // CommandRegWinFindItsCreateClickIt1
      // 
      this.CommandRegWinFindItsCreateClickIt1.Key = "CommandRegWinFindItsCreateClickIt";
      this.CommandRegWinFindItsCreateClickIt1.Name = "CommandRegWinFindItsCreateClickIt1";
      // 
      // CommandRegWinFindItsCompare1
      // 
      this.CommandRegWinFindItsCompare1.Key = "CommandRegWinFindItsCompare";
      this.CommandRegWinFindItsCompare1.Name = "CommandRegWinFindItsCompare1";
      // 
      // CommandRegWinFindItsCopyToClipboard1
      // 
      this.CommandRegWinFindItsCopyToClipboard1.Key = "CommandRegWinFindItsCopyToClipboard";
      this.CommandRegWinFindItsCopyToClipboard1.Name = "CommandRegWinFindItsCopyToClipboard1";
      // 
      // LeftRebar1
      // 
      this.LeftRebar1.CommandManager = this.uiCommandManager1;
      this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
      this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
      this.LeftRebar1.Name = "LeftRebar1";
      this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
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
      this.uiCommandBarMainMenu,
      this.uiCommandBarToolbar});
      this.TopRebar1.CommandManager = this.uiCommandManager1;
      this.TopRebar1.Controls.Add(this.uiCommandBarMainMenu);
      this.TopRebar1.Controls.Add(this.uiCommandBarToolbar);
      this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.TopRebar1.Location = new System.Drawing.Point(0, 0);
      this.TopRebar1.Margin = new System.Windows.Forms.Padding(2);
      this.TopRebar1.Name = "TopRebar1";
      this.TopRebar1.Size = new System.Drawing.Size(861, 48);
      // 
      // CommandAttachmentAdd1
      // 
      this.CommandAttachmentAdd1.Key = "CommandAttachmentAdd";
      this.CommandAttachmentAdd1.Name = "CommandAttachmentAdd1";
      // 
      // CommandAttachmentEdit1
      // 
      this.CommandAttachmentEdit1.Key = "CommandAttachmentEdit";
      this.CommandAttachmentEdit1.Name = "CommandAttachmentEdit1";
      // 
      // CommandAttachmentRemove1
      // 
      this.CommandAttachmentRemove1.Key = "CommandAttachmentRemove";
      this.CommandAttachmentRemove1.Name = "CommandAttachmentRemove1";
      // 
      // Separator17
      // 
      this.Separator17.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator17.Key = "Separator";
      this.Separator17.Name = "Separator17";
      // 
      // uiPanelManager1
      // 
      this.uiPanelManager1.AllowPanelDrag = false;
      this.uiPanelManager1.AllowPanelDrop = false;
      this.uiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(247)))));
      this.uiPanelManager1.ContainerControl = this;
      this.uiPanelManager1.UseThemes = false;
      this.uiPanelManager1.PanelClosedChanged += new Janus.Windows.UI.Dock.PanelActionEventHandler(this.uiPanelManager1_PanelClosedChanged);
      this.uiPanelExplorer.Id = new System.Guid("481c44bb-f0cc-4415-a9ce-c1b26b1b5271");
      this.uiPanelManager1.Panels.Add(this.uiPanelExplorer);
      this.uiPanelAppspaceEditor.Id = new System.Guid("557258c8-68cf-40a5-851c-35b953d2707d");
      this.uiPanelManager1.Panels.Add(this.uiPanelAppspaceEditor);
      this.uiPanelConnectorEditor.Id = new System.Guid("39cc4d0e-42a8-4069-a484-5c0ef6da1aa5");
      this.uiPanelManager1.Panels.Add(this.uiPanelConnectorEditor);
      this.uiPanelRegWinGrid.Id = new System.Guid("58132c55-52cf-47cc-bf0c-b4b1771f8a84");
      this.uiPanelManager1.Panels.Add(this.uiPanelRegWinGrid);
      this.uiPanelConnectorGrid.Id = new System.Guid("055dbc42-1890-43dd-9cf5-cfc809fb2fa3");
      this.uiPanelManager1.Panels.Add(this.uiPanelConnectorGrid);
      this.uiPanelRegWinEditor.Id = new System.Guid("b0689bdf-efc0-42e4-9488-d8cfc93bac89");
      this.uiPanelManager1.Panels.Add(this.uiPanelRegWinEditor);
      this.uiPanelManager1.BeginPanelInfo();
      this.uiPanelManager1.AddDockPanelInfo(new System.Guid("481c44bb-f0cc-4415-a9ce-c1b26b1b5271"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(255, 466), true);
      this.uiPanelManager1.AddDockPanelInfo(new System.Guid("557258c8-68cf-40a5-851c-35b953d2707d"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(0, 466), true);
      this.uiPanelManager1.AddDockPanelInfo(new System.Guid("39cc4d0e-42a8-4069-a484-5c0ef6da1aa5"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(61, 466), true);
      this.uiPanelManager1.AddDockPanelInfo(new System.Guid("58132c55-52cf-47cc-bf0c-b4b1771f8a84"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(100, 466), true);
      this.uiPanelManager1.AddDockPanelInfo(new System.Guid("055dbc42-1890-43dd-9cf5-cfc809fb2fa3"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(75, 466), true);
      this.uiPanelManager1.AddDockPanelInfo(new System.Guid("b0689bdf-efc0-42e4-9488-d8cfc93bac89"), Janus.Windows.UI.Dock.PanelDockStyle.Bottom, new System.Drawing.Size(981, 427), true);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4c36e723-77f9-4016-b699-6635f47d49f1"), Janus.Windows.UI.Dock.PanelGroupStyle.Default, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8c1ad1b0-78a4-4394-a9a0-3f895cd449b6"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("1080c751-60e1-4559-b1f5-f0c8f3b2ac21"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("158a7b9c-0c50-47ca-b754-379ee4b932e2"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8b9e1b16-a4f9-472a-bd81-60b1deade2ab"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4a81d49f-7ddf-49bb-a4c0-68b9c1691df6"), Janus.Windows.UI.Dock.PanelGroupStyle.Group, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("171681c0-030c-4615-bc64-5404613a6668"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("a2aae471-1772-4638-a60f-5d90c8868d1e"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("3c0dbf5a-b399-4f6f-b7a8-78b0c5d0e7fe"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("13b428ef-c302-4c36-a214-abd400725c9f"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("557258c8-68cf-40a5-851c-35b953d2707d"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("1e229e40-267f-4c97-8d8e-e9fb6c93de28"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("fd05c889-f048-4699-b59c-dc88de39dd1c"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("922e681b-a9d8-40c3-85c8-b01fdbe238aa"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("39cc4d0e-42a8-4069-a484-5c0ef6da1aa5"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("fb60c1dd-1e1c-41b0-8c4b-d1852e8a2d6f"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("481c44bb-f0cc-4415-a9ce-c1b26b1b5271"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("b0689bdf-efc0-42e4-9488-d8cfc93bac89"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("58132c55-52cf-47cc-bf0c-b4b1771f8a84"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("7f0fbce4-08f9-42fc-8b9a-7524d1aea610"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("055dbc42-1890-43dd-9cf5-cfc809fb2fa3"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8e2570cf-4151-4ff6-91b7-c2cacb015c81"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4e70bc8d-d50f-447e-8f2e-99b7ec4014fb"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
      this.uiPanelManager1.EndPanelInfo();
      // 
      // uiPanelExplorer
      // 
      this.uiPanelExplorer.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelExplorer.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelExplorer.InnerContainer = this.uiPanelExplorerContainer;
      this.uiPanelExplorer.Location = new System.Drawing.Point(3, 54);
      this.uiPanelExplorer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelExplorer.Name = "uiPanelExplorer";
      this.uiPanelExplorer.Size = new System.Drawing.Size(255, 466);
      this.uiPanelExplorer.TabIndex = 4;
      this.uiPanelExplorer.Text = "Explorer";
      // 
      // uiPanelExplorerContainer
      // 
      this.uiPanelExplorerContainer.Controls.Add(this.treeExplorer);
      this.uiPanelExplorerContainer.Location = new System.Drawing.Point(1, 23);
      this.uiPanelExplorerContainer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelExplorerContainer.Name = "uiPanelExplorerContainer";
      this.uiPanelExplorerContainer.Size = new System.Drawing.Size(249, 442);
      this.uiPanelExplorerContainer.TabIndex = 0;
      // 
      // treeExplorer
      // 
      this.treeExplorer.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.treeExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeExplorer.HideSelection = false;
      this.treeExplorer.Indent = 22;
      this.treeExplorer.ItemHeight = 22;
      this.treeExplorer.Location = new System.Drawing.Point(0, 0);
      this.treeExplorer.Margin = new System.Windows.Forms.Padding(2);
      this.treeExplorer.Name = "treeExplorer";
      this.treeExplorer.Size = new System.Drawing.Size(249, 442);
      this.treeExplorer.TabIndex = 0;
      this.treeExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeExplorer_AfterSelect);
      this.treeExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeExplorer_MouseDown);
      // 
      // uiPanelAppspaceEditor
      // 
      this.uiPanelAppspaceEditor.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelAppspaceEditor.BackColor = System.Drawing.SystemColors.ControlLight;
      this.uiPanelAppspaceEditor.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelAppspaceEditor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.uiPanelAppspaceEditor.InnerContainer = this.uiPanelAppspaceEditorContainer;
      this.uiPanelAppspaceEditor.Location = new System.Drawing.Point(258, 54);
      this.uiPanelAppspaceEditor.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelAppspaceEditor.Name = "uiPanelAppspaceEditor";
      this.uiPanelAppspaceEditor.Size = new System.Drawing.Size(0, 466);
      this.uiPanelAppspaceEditor.TabIndex = 4;
      this.uiPanelAppspaceEditor.Text = "Appspace Editor";
      // 
      // uiPanelAppspaceEditorContainer
      // 
      this.uiPanelAppspaceEditorContainer.BackColor = System.Drawing.SystemColors.ControlLight;
      this.uiPanelAppspaceEditorContainer.Controls.Add(this.uiGroupBox1);
      this.uiPanelAppspaceEditorContainer.Location = new System.Drawing.Point(1, 23);
      this.uiPanelAppspaceEditorContainer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelAppspaceEditorContainer.Name = "uiPanelAppspaceEditorContainer";
      this.uiPanelAppspaceEditorContainer.Size = new System.Drawing.Size(0, 442);
      this.uiPanelAppspaceEditorContainer.TabIndex = 0;
      // 
      // uiGroupBox1
      // 
      this.uiGroupBox1.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
      this.uiGroupBox1.Margin = new System.Windows.Forms.Padding(2);
      this.uiGroupBox1.Name = "uiGroupBox1";
      this.uiGroupBox1.Size = new System.Drawing.Size(0, 442);
      this.uiGroupBox1.TabIndex = 0;
      this.uiGroupBox1.UseThemes = false;
      this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // uiPanelConnectorEditor
      // 
      this.uiPanelConnectorEditor.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelConnectorEditor.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelConnectorEditor.InnerContainer = this.uiPanelConnectorEditorContainer;
      this.uiPanelConnectorEditor.Location = new System.Drawing.Point(258, 54);
      this.uiPanelConnectorEditor.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelConnectorEditor.Name = "uiPanelConnectorEditor";
      this.uiPanelConnectorEditor.Size = new System.Drawing.Size(61, 466);
      this.uiPanelConnectorEditor.TabIndex = 4;
      this.uiPanelConnectorEditor.Text = "Connector Editor";
      // 
      // uiPanelConnectorEditorContainer
      // 
      this.uiPanelConnectorEditorContainer.Controls.Add(this.uiGroupBox3);
      this.uiPanelConnectorEditorContainer.Location = new System.Drawing.Point(1, 23);
      this.uiPanelConnectorEditorContainer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelConnectorEditorContainer.Name = "uiPanelConnectorEditorContainer";
      this.uiPanelConnectorEditorContainer.Size = new System.Drawing.Size(55, 442);
      this.uiPanelConnectorEditorContainer.TabIndex = 0;
      // 
      // uiGroupBox3
      // 
      this.uiGroupBox3.BackColor = System.Drawing.SystemColors.ControlLight;
      this.uiGroupBox3.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      this.uiGroupBox3.Controls.Add(this.panel1);
      this.uiGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uiGroupBox3.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      this.uiGroupBox3.Location = new System.Drawing.Point(0, 0);
      this.uiGroupBox3.Margin = new System.Windows.Forms.Padding(2);
      this.uiGroupBox3.Name = "uiGroupBox3";
      this.uiGroupBox3.Size = new System.Drawing.Size(55, 442);
      this.uiGroupBox3.TabIndex = 9;
      this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.scriptEditorControl1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(55, 442);
      this.panel1.TabIndex = 0;
      // 
      // scriptEditorControl1
      // 
      this.scriptEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.scriptEditorControl1.Font = new System.Drawing.Font("Tahoma", 8F);
      this.scriptEditorControl1.IsModified = false;
      this.scriptEditorControl1.Location = new System.Drawing.Point(0, 0);
      this.scriptEditorControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.scriptEditorControl1.Name = "scriptEditorControl1";
      this.scriptEditorControl1.ReadOnly = false;
      this.scriptEditorControl1.Size = new System.Drawing.Size(55, 442);
      this.scriptEditorControl1.TabIndex = 0;
      this.scriptEditorControl1.CompileComplete += new System.EventHandler(this.scriptEditorControl1_CompileComplete);
      // 
      // uiPanelRegWinGrid
      // 
      this.uiPanelRegWinGrid.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelRegWinGrid.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelRegWinGrid.InnerContainer = this.uiPanelRegWinGridContainer;
      this.uiPanelRegWinGrid.Location = new System.Drawing.Point(319, 54);
      this.uiPanelRegWinGrid.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelRegWinGrid.Name = "uiPanelRegWinGrid";
      this.uiPanelRegWinGrid.Size = new System.Drawing.Size(100, 466);
      this.uiPanelRegWinGrid.TabIndex = 4;
      this.uiPanelRegWinGrid.Text = "RegWins";
      // 
      // uiPanelRegWinGridContainer
      // 
      this.uiPanelRegWinGridContainer.Controls.Add(this.gridRegWin);
      this.uiPanelRegWinGridContainer.Location = new System.Drawing.Point(1, 23);
      this.uiPanelRegWinGridContainer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelRegWinGridContainer.Name = "uiPanelRegWinGridContainer";
      this.uiPanelRegWinGridContainer.Size = new System.Drawing.Size(94, 442);
      this.uiPanelRegWinGridContainer.TabIndex = 0;
      // 
      // gridRegWin
      // 
      this.gridRegWin.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
      this.gridRegWin.CellToolTip = Janus.Windows.GridEX.CellToolTip.Explicit;
      this.gridRegWin.ColumnAutoResize = true;
      gridRegWin_DesignTimeLayout.LayoutString = resources.GetString("gridRegWin_DesignTimeLayout.LayoutString");
      this.gridRegWin.DesignTimeLayout = gridRegWin_DesignTimeLayout;
      this.gridRegWin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridRegWin.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
      this.gridRegWin.EmptyRows = true;
      this.gridRegWin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gridRegWin.GroupByBoxVisible = false;
      this.gridRegWin.Location = new System.Drawing.Point(0, 0);
      this.gridRegWin.Margin = new System.Windows.Forms.Padding(2);
      this.gridRegWin.Name = "gridRegWin";
      this.gridRegWin.SelectedFormatStyle.BackColor = System.Drawing.Color.White;
      this.gridRegWin.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridRegWin.Size = new System.Drawing.Size(94, 442);
      this.gridRegWin.TabIndex = 0;
      this.gridRegWin.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
      this.gridRegWin.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
      this.gridRegWin.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridRegWin_RowDoubleClick);
      this.gridRegWin.SelectionChanged += new System.EventHandler(this.gridRegWin_SelectionChanged);
      this.gridRegWin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridRegWin_MouseDown);
      // 
      // uiPanelConnectorGrid
      // 
      this.uiPanelConnectorGrid.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelConnectorGrid.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelConnectorGrid.InnerContainer = this.uiPanelConnectorGridContainer;
      this.uiPanelConnectorGrid.Location = new System.Drawing.Point(419, 54);
      this.uiPanelConnectorGrid.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelConnectorGrid.Name = "uiPanelConnectorGrid";
      this.uiPanelConnectorGrid.Size = new System.Drawing.Size(75, 466);
      this.uiPanelConnectorGrid.TabIndex = 4;
      this.uiPanelConnectorGrid.Text = "Connectors";
      // 
      // uiPanelConnectorGridContainer
      // 
      this.uiPanelConnectorGridContainer.Controls.Add(this.gridConnector);
      this.uiPanelConnectorGridContainer.Location = new System.Drawing.Point(1, 23);
      this.uiPanelConnectorGridContainer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelConnectorGridContainer.Name = "uiPanelConnectorGridContainer";
      this.uiPanelConnectorGridContainer.Size = new System.Drawing.Size(69, 442);
      this.uiPanelConnectorGridContainer.TabIndex = 0;
      // 
      // gridConnector
      // 
      this.gridConnector.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
      this.gridConnector.CellToolTip = Janus.Windows.GridEX.CellToolTip.Explicit;
      this.gridConnector.ColumnAutoResize = true;
      gridConnector_DesignTimeLayout.LayoutString = resources.GetString("gridConnector_DesignTimeLayout.LayoutString");
      this.gridConnector.DesignTimeLayout = gridConnector_DesignTimeLayout;
      this.gridConnector.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridConnector.EmptyRows = true;
      this.gridConnector.GroupByBoxVisible = false;
      this.gridConnector.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
      this.gridConnector.Location = new System.Drawing.Point(0, 0);
      this.gridConnector.Margin = new System.Windows.Forms.Padding(2);
      this.gridConnector.Name = "gridConnector";
      this.gridConnector.SelectedFormatStyle.BackColor = System.Drawing.SystemColors.Window;
      this.gridConnector.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridConnector.Size = new System.Drawing.Size(69, 442);
      this.gridConnector.TabIndex = 0;
      this.gridConnector.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
      this.gridConnector.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
      this.gridConnector.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridConnector_RowDoubleClick);
      this.gridConnector.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridConnector_LoadingRow);
      this.gridConnector.SelectionChanged += new System.EventHandler(this.gridConnector_SelectionChanged);
      // 
      // uiPanelRegWinEditor
      // 
      this.uiPanelRegWinEditor.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelRegWinEditor.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
      this.uiPanelRegWinEditor.Closed = true;
      this.uiPanelRegWinEditor.InnerContainer = this.uiPanelRegWinEditorContainer;
      this.uiPanelRegWinEditor.Location = new System.Drawing.Point(36, 51);
      this.uiPanelRegWinEditor.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelRegWinEditor.Name = "uiPanelRegWinEditor";
      this.uiPanelRegWinEditor.Size = new System.Drawing.Size(981, 427);
      this.uiPanelRegWinEditor.TabIndex = 4;
      this.uiPanelRegWinEditor.Text = "RegWin Editor";
      // 
      // uiPanelRegWinEditorContainer
      // 
      this.uiPanelRegWinEditorContainer.Location = new System.Drawing.Point(0, 0);
      this.uiPanelRegWinEditorContainer.Margin = new System.Windows.Forms.Padding(2);
      this.uiPanelRegWinEditorContainer.Name = "uiPanelRegWinEditorContainer";
      this.uiPanelRegWinEditorContainer.Size = new System.Drawing.Size(785, 342);
      this.uiPanelRegWinEditorContainer.TabIndex = 0;
      // 
      // uiGroupBox2
      // 
      this.uiGroupBox2.BackColor = System.Drawing.SystemColors.ControlLight;
      this.uiGroupBox2.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      this.uiGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uiGroupBox2.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      this.uiGroupBox2.Location = new System.Drawing.Point(0, 0);
      this.uiGroupBox2.Name = "uiGroupBox2";
      this.uiGroupBox2.Size = new System.Drawing.Size(185, 327);
      this.uiGroupBox2.TabIndex = 8;
      this.uiGroupBox2.UseThemes = false;
      this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // uiGroupBox4
      // 
      this.uiGroupBox4.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      this.uiGroupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uiGroupBox4.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      this.uiGroupBox4.Location = new System.Drawing.Point(0, 0);
      this.uiGroupBox4.Name = "uiGroupBox4";
      this.uiGroupBox4.Size = new System.Drawing.Size(180, 135);
      this.uiGroupBox4.TabIndex = 0;
      this.uiGroupBox4.UseThemes = false;
      this.uiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // panel2
      // 
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(200, 100);
      this.panel2.TabIndex = 0;
      // 
      // uiPanelConnectors
      // 
      this.uiPanelConnectors.Location = new System.Drawing.Point(0, 0);
      this.uiPanelConnectors.Name = "uiPanelConnectors";
      this.uiPanelConnectors.Size = new System.Drawing.Size(200, 200);
      this.uiPanelConnectors.TabIndex = 0;
      // 
      // uiPanelConnectorsContainer
      // 
      this.uiPanelConnectorsContainer.Location = new System.Drawing.Point(0, 0);
      this.uiPanelConnectorsContainer.Name = "uiPanelConnectorsContainer";
      this.uiPanelConnectorsContainer.Size = new System.Drawing.Size(0, 0);
      this.uiPanelConnectorsContainer.TabIndex = 0;
      // 
      // uiStatusBar1
      // 
      this.uiStatusBar1.Location = new System.Drawing.Point(0, 523);
      this.uiStatusBar1.Margin = new System.Windows.Forms.Padding(2);
      this.uiStatusBar1.Name = "uiStatusBar1";
      this.uiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
      this.uiStatusBar1.Size = new System.Drawing.Size(861, 22);
      this.uiStatusBar1.TabIndex = 6;
      this.uiStatusBar1.UseThemes = false;
      // 
      // panel3
      // 
      this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel3.Location = new System.Drawing.Point(0, 48);
      this.panel3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(861, 3);
      this.panel3.TabIndex = 7;
      // 
      // AppspaceEditorForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(861, 545);
      this.Controls.Add(this.uiPanelRegWinEditor);
      this.Controls.Add(this.uiPanelConnectorGrid);
      this.Controls.Add(this.uiPanelRegWinGrid);
      this.Controls.Add(this.uiPanelConnectorEditor);
      this.Controls.Add(this.uiPanelAppspaceEditor);
      this.Controls.Add(this.uiPanelExplorer);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.TopRebar1);
      this.Controls.Add(this.uiStatusBar1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(2);
      this.Name = "AppspaceEditorForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "XXXXXX Appspace Editor";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.AppspaceEditorForm_Closing);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppspaceEditorForm_FormClosing);
      this.Load += new System.EventHandler(this.AppspaceEditorForm_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AppspaceEditorForm_HelpRequested);
      this.Resize += new System.EventHandler(this.AppspaceEditorForm_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMainMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarToolbar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuMarker)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuRegWin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuSnippet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuConnector)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuAppspace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuXModel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuClickIt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuShortcuts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuFindIt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
      this.TopRebar1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelExplorer)).EndInit();
      this.uiPanelExplorer.ResumeLayout(false);
      this.uiPanelExplorerContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelAppspaceEditor)).EndInit();
      this.uiPanelAppspaceEditor.ResumeLayout(false);
      this.uiPanelAppspaceEditorContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelConnectorEditor)).EndInit();
      this.uiPanelConnectorEditor.ResumeLayout(false);
      this.uiPanelConnectorEditorContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
      this.uiGroupBox3.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelRegWinGrid)).EndInit();
      this.uiPanelRegWinGrid.ResumeLayout(false);
      this.uiPanelRegWinGridContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridRegWin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelConnectorGrid)).EndInit();
      this.uiPanelConnectorGrid.ResumeLayout(false);
      this.uiPanelConnectorGridContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridConnector)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelRegWinEditor)).EndInit();
      this.uiPanelRegWinEditor.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiPanelConnectors)).EndInit();
      this.ResumeLayout(false);

		}
	}
}
