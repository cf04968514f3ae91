/*
 * Hosts the editor's entry point and the command layer of the main form, which edits an appspace's
 * RegWins and Connectors. Each command-bar click goes through one dispatcher that maps a command
 * key to a handler. Most handlers make sure the right tab of regWinControl1 is showing, forward to
 * one of its list controls, then refresh the menu state. Opening a file runs FileOpen, then
 * CurrentAsset, then the CurrentAppspace setter, which rebuilds the tree, the grids and the
 * connector links. The setter also creates the folder nodes that AddToTree fills, so AddToTree
 * depends on an appspace having been loaded first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

using RenneVo.Core;
using RenneVo.Core.FindIts;
using RenneVo.Core.Scripting;
using RenneVo.AccessibleObject;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
    /// APPSPACE EDITOR PROJECT ORGANIZATION
    /// 
    /// Windows: APPLICATION, RegWins (2X, Connectors, ConnectorControl2), CALLBACK SUPPORT
    /// Windows: SNIPPET SUPPORT  (Snippet, ClickIt, FindIt, Marker, MagicButton, Shortcut)
    /// </summary>
	public partial class AppspaceEditorForm : System.Windows.Forms.Form, IConnectorManager
	{
        /// <summary>
        /// Starts the editor, allowing one copy per login session. If another process with the same
        /// name runs in this session, Main returns before any window is created. A copy in a
        /// different session does not block start-up, because only session IDs are compared.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception thrown during start-up or by the message loop ends up in the catch
            // below and is shown in the exception dialog, instead of ending the process without a
            // message.
            try 
            {
                // Is the editor already running?  If so, just return
                foreach (Process p in Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName))
                {
                    // The current process is fetched on every pass, but only its Id is used, to
                    // skip this process in the list of processes sharing its name.
                    Process curProc = Process.GetCurrentProcess();

                    // The name match also returns this process itself, so its own Id is excluded.
                    // Otherwise the editor would always find itself and quit.
                    if (p.Id != curProc.Id)
                    {
                        // The other process's session ID is compared with this process's session
                        // ID. Only a match inside the same session ends start-up.
                        int sessionid = Utility.GetSessionID(p);
                        if (sessionid == Utility.GetSessionID())
                        {
                            // Appspace Editor already running in this session
                            return;
                        }
                    }
                }

                // Visual styles and text-rendering defaults must be set before the first form is
                // constructed. The form is created on the next line, after both settings.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The form is built before the message loop starts. The DoEvents call that follows
                // lets pending messages run, so the form can take its position before
                // Application.Run shows it.
                AppspaceEditorForm form = new AppspaceEditorForm();
                // Stop to allow form to position before message loop displays anything
                Application.DoEvents();

                // Runs the message loop until the form closes. An exception that escapes the loop
                // is caught below.
                Application.Run(form);
            } 
            catch (Exception ex) 
            {
                // Start-up and message-loop failures are shown in the editor's exception dialog.
                ExceptionForm.ShowException(ex);
            }
        }





        //*****************************************************************
        //*****************************************************************


        #region ERROR HANDLING

        // ********************************************
        //
        // ClearErrors
        //
        // ********************************************
        private void ClearErrors()
        {
            // Empties the error display of the header control and of the RegWin control. The
            // CurrentAppspace setter calls this first, so errors from the previous appspace never
            // remain on screen for the new one.
            this.appspaceHeaderControl1.Clear();
            this.regWinControl1.Clear();
        }

        #endregion



        //*****************************************************************
        //*****************************************************************



        #region APPLICATION

        // ********************************************
        //
        // CurrentAppspace
        //
        // ********************************************
        public Appspace CurrentAppspace
        {
            // Holds the appspace being edited. Assigning it drives the whole load: the setter
            // rebuilds the editor's state from the value, and assigning null returns the editor to
            // its empty state.
            get { return _currentAppspace; }
            set
            {
                // Old errors are cleared before any state changes, on both the null path and the
                // load path.
                ClearErrors();

                // The field is stored before the title is refreshed, so SetTitlebarText sees the
                // new appspace.
                _currentAppspace = value;
                this.SetTitlebarText();
                CommandState = CommandState.Appspace;

                // Null ends the load here. It disables appspace commands, detaches the connector
                // manager, empties the tree and shows no panel. The current RegWin, marker,
                // snippet and connector are left untouched on this path.
                if (value == null)
                {
                    CommandState = CommandState.NoAppspace;
                    this.regWinControl1.ConnectorManager = null;
                    this.treeExplorer.Nodes.Clear();
                    this.ShowPanel(null);
                    return;
                }

                // Tweak the appspace description
                if (_currentAppspace.Description != null)
                    _currentAppspace.Description = _currentAppspace.Description.Replace("\n", "\r\n");

                // Enable Commands
                CommandState = CommandState.Appspace;

                // Connect Connector Manager
                regWinControl1.ConnectorManager = this;

                // Setup RegWin and inner tab pages
                regWinControl1.Appspace = _currentAppspace;
                // The inner tab is reset to "Window" and the current RegWin, marker, snippet and
                // connector are cleared. Assigning CurrentConnector null still runs its auto-save
                // for the outgoing connector before dropping it.
                regWinControl1.CurrentTabPage = "Window";
                CurrentRegWin = null;
                CurrentMarker = null;
                CurrentSnippet = null;
                CurrentConnector = null;

                // Refill tree
                treeExplorer.Nodes.Clear();
                // A single "Loading..." node is shown, and DoEvents paints it before the slower
                // rebuild starts. The BeginUpdate block then clears it again.
                treeExplorer.Nodes.Add("Loading...");
                Application.DoEvents();
                // Painting of the tree is suspended while the nodes are rebuilt. The matching
                // EndUpdate comes after the block, and only then does the tree redraw.
                treeExplorer.BeginUpdate();
                {
                    treeExplorer.Nodes.Clear();
                    // The root node is tied to the appspace editor panel and carries no data
                    // object. Selecting it later shows that panel.
                    ExplorerTreeNode roottn = new ExplorerTreeNode("Appspace", this.uiPanelAppspaceEditor, null);
                    treeExplorer.Nodes.Add(roottn);

                    // The RegWin folder node is kept in a field so AddToTree can append RegWin
                    // nodes to it later, for example during import or clone. Passing false to
                    // AddToTree keeps the selection from jumping while the tree fills.
                    _folderNodeRegWin = new ExplorerTreeNode("RegWins", this.uiPanelRegWinGrid, null);
                    roottn.Nodes.Add(_folderNodeRegWin);
                    foreach (RegWin r in CurrentAppspace.RegWins)
                        AddToTree(r, false);

                    // Connector nodes go under their own folder node, which is also stored for
                    // AddToTree and for ConnectorDeleteUnused, which moves to this folder
                    // afterwards.
                    _folderNodeConnector = new ExplorerTreeNode("Connectors", this.uiPanelConnectorGrid, null);
                    roottn.Nodes.Add(_folderNodeConnector);
                    foreach (Connector r in CurrentAppspace.Connectors)
                        AddToTree(r, false);

                    // Fire selection event off - this simulates a User doing it
                    treeExplorer.SelectedNode = treeExplorer.Nodes[0] as ExplorerTreeNode;
                    
                    // Header
                    appspaceHeaderControl1.Appspace = value;

                    // Grids
                    gridRegWin.SetDataBinding(new BindableRegWinWrapper(value.RegWins).BindableList, null);
                    // Both grids are bound to wrapper lists built over the appspace's RegWins and
                    // Connectors collections. Only the connector grid has its columns auto-sized
                    // here.
                    gridConnector.SetDataBinding(new BindableConnectorWrapper(value.Connectors).BindableList, null);
                    gridConnector.AutoSizeColumns();

                    // First regwin
                    CurrentRegWin = (_currentAppspace.RegWins.Count == 0) ? null : _currentAppspace.RegWins[0];

                    // Open tree explorer window
                    this.uiPanelExplorer.Closed = false;

                    // Resolve all connectors and validate
                    foreach (RegWin rw in CurrentAppspace.RegWins)
                    {
                        // Snippets
                        foreach (Snippet sn in rw.Snippets)
                        {
                            // Each snippet must link to its connector. A failed link opens a
                            // message naming the RegWin and snippet IDs, for example
                            // "Snippet/Connector error: Main.S1", and the loading carries on.
                            if (!sn.ResolveConnector())
                                MessageBox.Show("Snippet/Connector error: " + rw.ID + "." + sn.ID, "Snippet error");
                        }

                        // ClickIts
                        foreach (ClickIt ci in rw.ClickIts)
                        {
                            if (!ci.ResolveConnector())
                                MessageBox.Show("ClickIt/Connector error: " + rw.ID + "." + ci.ID, "ClickIt error");
                        }

                        // Markers
                        foreach (Marker m in rw.Markers)
                        {
                            // Markers link their connector through their node validator. As with
                            // snippets, a failure only opens a message box and the loading
                            // continues.
                            if (!m.NodeValidator.ResolveConnector())
                                MessageBox.Show("Marker/Connector error: " + rw.ID + "." + m.ID, "Marker error");
                        }

                        // MagicButton
                        foreach (MagicButtonLocation loc in rw.MagicButtonConfig.Locations)
                        {
                            // Only care about explicit connectors
                            if (loc.Anchor == ButtonLib.ButtonAnchorLocations.None)
                            {
                                // Only MagicButton locations whose anchor is None have their
                                // connector linked. Anchored locations are skipped, so they never
                                // produce a message here.
                                if (!loc.ResolveConnector())
                                    MessageBox.Show("MagicButton/Connector error: " + rw.ID);
                            }
                        }
                   }

                    // Expand tree
                    treeExplorer.ExpandAll();
                }
                // Ends the update that BeginUpdate started, so the tree redraws once with every
                // node, already expanded by ExpandAll.
                treeExplorer.EndUpdate();
                // Restores the normal cursor. FileOpen switches to the wait cursor before it
                // assigns this property, and this line switches it back once loading succeeds.
                this.Cursor = Cursors.Default;
                // Lets pending paint messages run so the rebuilt tree and grids show at once.
                Application.DoEvents();
            }
        }

        #endregion


        //*****************************************************************
        //*****************************************************************


        #region CONNECTORS

        // ********************************************
        //
        // Connector
        //
        // ********************************************
		private Connector CurrentConnector
		{
			// Holds the connector that is open in the script editor panel.
			get { return _currentConnector; }
			set 
			{
                // Auto Save Previous Connector
                this.AutoSaveConnector();

                // AutoSaveConnector runs just before this assignment, while the field still holds
                // the outgoing connector. Swapping these two lines would auto-save the new
                // connector instead of the old one.
                _currentConnector = value;

                // Null only clears the selection. No validator is attached and the script editor
                // is left as it was.
                if (value == null)
                    return;

                // Enable Script Validator Reference
                _currentConnector.SetNameValidator(new Connector.NameValidatorDelegate(ConnectorNameValidator));

                // Create ScriptControl for Connectors Only
                this.scriptEditorControl1.SetScript(value);
                // The connector gets the form's name check through ConnectorNameValidator before
                // the script editor loads it. The panel is then refreshed to show the new script.
                this.uiPanelConnectorEditor.Refresh();

            }
		}

        // ********************************************
        //
        // AddToTree
        //
        // ********************************************
        void AddToTree(object o, bool select)
        {
            // Adds a node for a RegWin or a Connector under its folder node and can select it. Any
            // other object type adds no node, and tn stays null.
            ExplorerTreeNode tn = null;

            // Test RegWin
            if (o is RegWin)
            {
                // A RegWin node is labelled with its ID and opens the RegWin editor panel. The
                // RegWin is attached as the node's data.
                tn = new ExplorerTreeNode(((RegWin)o).ID, this.uiPanelRegWinEditor, o);
                this._folderNodeRegWin.Nodes.Add(tn);
                this._folderNodeRegWin.Expand();

            }
            // Test Connector
            else if (o is Connector)
            {
                Connector sn = (Connector)o;
                // An invalid connector keeps its ID but gets a marker appended. For example,
                // connector "Lookup" that fails IsValid shows as "Lookup(Invalid)". The label is
                // fixed when the node is made.
                tn = new ExplorerTreeNode(((Connector)o).ID + (!sn.IsValid ? "(Invalid)" : ""), this.uiPanelConnectorEditor, o);
                this._folderNodeConnector.Nodes.Add(tn);
                this._folderNodeConnector.Expand();
            }

            // Bring into view
            if (select)
            {
                // When selecting, the RegWin folder is expanded and scrolled into view if it was
                // collapsed. This happens for connector nodes too.
                if (!this._folderNodeRegWin.IsExpanded)
                {
                    this._folderNodeRegWin.Expand();
                    this._folderNodeRegWin.EnsureVisible();
                }

                // Moves the tree selection to the new node through GoToNode.
                GoToNode(tn);
            }
        }

        #endregion


        //*****************************************************************
        //*****************************************************************


        #region COMMANDS

        // ********************************************
        //
        // uiCommandManager1_CommandClick
        //
        // ********************************************
        private void uiCommandManager1_CommandClick(object sender, CommandEventArgs e)
        {
            // One handler serves every command-bar click. An exception from any handler is caught
            // here and shown in the exception dialog, so a failed command never ends the message
            // loop.
            try
            {
                // Command keys are compared as exact strings. A key with no matching case does
                // nothing.
                switch (e.Command.Key)
                {
                    case "CommandControlShiftD":
                        ControlShiftD();
                        break;
                    case "CommandControlShiftU":
                        ControlShiftU();
                        break;
                    case "CommandHelpAbout":
                        HelpAbout();
                        break;
                    case "CommandHelpHelp":
                        AppspaceEditorHelp();
                        break;
                    case "CommandHelpLoadMyCRM":
                        HelpLoadMyCRM();
                        break;
                    case "CommandToolsScrapeTest":
                        ToolsScrapeTest();
                        break;
                    case "CommandFileNew":
                        FileNew();
                        break;
                    case "CommandFileExit":
                        FileExit();
                        break;
                    case "CommandRegWinList":
                        RegWinList();
                        break;
                    case "CommandRegWinNew":
                        RegWinNew();
                        break;
                    case "CommandRegWinEdit":
                        RegWinEdit();
                        break;
                    case "CommandRegWinClone":
                        RegWinClone();
                        break;
                    case "CommandRegWinImport":
                        RegWinImport();
                        break;
                    case "CommandRegWinCreateXModel":
                        RegWinCreateXModel();
                        break;
                    case "CommandRegWinMarkersNew":
                        RegWinMarkersNew();
                        break;
                    case "CommandRegWinMarkersEdit":
                        RegWinMarkersEdit();
                        break;
                    case "CommandRegWinMarkersDelete":
                        RegWinMarkersDelete();
                        break;
                    case "CommandRegWinMarkersEnable":
                        RegWinMarkersEnable();
                        break;
                    case "CommandRegWinMarkersHilight":
                        RegWinMarkersHilight();
                        break;
                    case "CommandRegWinMarkersCompare":
                        RegWinMarkersCompare();
                        break;
                    case "CommandRegWinSnippetsCompare":
                        RegWinSnippetsCompare();
                        break;
                    case "CommandGlobalMoveUp":
                        GlobalMoveUp();
                        break;
                    case "CommandGlobalMoveDown":
                        GlobalMoveDown();
                        break;
                    case "CommandRegWinMarkersMoveUp":
                        RegWinMarkersMoveUp();
                        break;
                    case "CommandRegWinMarkersMoveDown":
                        RegWinMarkersMoveDown();
                        break;
                    case "CommandRegWinMarkersCopyToClipboard":
                        RegWinMarkersCopyToClipboard();
                        break;
                    case "CommandRegWinSnippetsCopyToClipboard":
                        RegWinSnippetsCopyToClipboard();
                        break;
                    case "CommandRegWinSnippetsNew":
                        RegWinSnippetsNew();
                        break;
                    case "CommandRegWinSnippetsEdit":
                        RegWinSnippetsEdit();
                        break;
                    case "CommandRegWinSnippetsDelete":
                        RegWinSnippetsDelete();
                        break;
                    case "CommandRegWinSnippetsMoveUp":
                        RegWinSnippetsMoveUp();
                        break;
                    case "CommandRegWinSnippetsMoveDown":
                        RegWinSnippetsMoveDown();
                        break;
                    case "CommandRegWinSnippetsHilight":
                        RegWinSnippetsHilight();
                        break;
                    case "CommandRegWinClickItsCompare":
                        RegWinClickItsCompare();
                        break;
                    case "CommandRegWinClickItsCopyToClipboard":
                        RegWinClickItsCopyToClipboard();
                        break;
                    case "CommandRegWinClickItsNew":
                        RegWinClickItsNew();
                        break;
                    case "CommandRegWinClickItsEdit":
                        RegWinClickItsEdit();
                        break;
                    case "CommandRegWinClickItsDelete":
                        RegWinClickItsDelete();
                        break;
                    case "CommandRegWinClickItsMoveUp":
                        RegWinClickItsMoveUp();
                        break;
                    case "CommandRegWinClickItsMoveDown":
                        RegWinClickItsMoveDown();
                        break;
                    case "CommandRegWinClickItsHilight":
                        RegWinClickItsHilight();
                        break;
                    case "CommandRegWinClickItsTestClick":
                        RegWinClickItsTestClick();
                        break;
                    case "CommandRegWinSnippetsTest":
                        RegWinSnippetsTest();
                        break;
                    case "CommandRegWinShortcutsCompare":
                        RegWinShortcutsCompare();
                        break;
                    case "CommandRegWinShortcutsCopyToClipboard":
                        RegWinShortcutsCopyToClipboard();
                        break;
                    case "CommandRegWinShortcutsNew":
                        RegWinShortcutsNew();
                        break;
                    case "CommandRegWinShortcutsEdit":
                        RegWinShortcutsEdit();
                        break;
                    case "CommandRegWinShortcutsDelete":
                        RegWinShortcutsDelete();
                        break;
                    case "CommandRegWinShortcutsMoveUp":
                        RegWinShortcutsMoveUp();
                        break;
                    case "CommandRegWinShortcutsMoveDown":
                        RegWinShortcutsMoveDown();
                        break;
                    case "CommandRegWinShortcutsHilight":
                        RegWinShortcutsHilight();
                        break;
                    case "CommandRegWinFindItsCompare":
                        RegWinFindItsCompare();
                        break;
                    case "CommandRegWinFindItsCopyToClipboard":
                        RegWinFindItsCopyToClipboard();
                        break;
                    case "CommandRegWinFindItsNew":
                        RegWinFindItsNew();
                        break;
                    case "CommandRegWinFindItsEdit":
                        RegWinFindItsEdit();
                        break;
                    case "CommandRegWinFindItsDelete":
                        RegWinFindItsDelete();
                        break;
                    case "CommandRegWinFindItsMoveUp":
                        RegWinFindItsMoveUp();
                        break;
                    case "CommandRegWinFindItsMoveDown":
                        RegWinFindItsMoveDown();
                        break;
                    case "CommandRegWinFindItsHilight":
                        RegWinFindItsHilight();
                        break;
                    case "CommandRegWinFindItsTest":
                        RegWinFindItsTest();
                        break;
                    case "CommandRegWinFindItsCreateSnippet":
                        RegWinFindItsCreateSnippet();
                        break;
                    case "CommandRegWinFindItsCreateClickIt":
                        RegWinFindItsCreateClickIt();
                        break;
                    case "CommandFileSave":
                        FileSave();
                        break;
                    case "CommandFileSaveAs":
                        FileSaveAs();
                        break;
                    case "CommandFileOpen":
                        FileOpen();
                        break;
                    case "CommandFileClose":
                        FileClose();
                        break;
                    case "CommandRegWinDelete":
                        RegWinDelete();
                        break;
                    case "CommandConnectorList":
                        ConnectorList();
                        break;
                    case "CommandConnectorNew":
                        ConnectorNew();
                        break;
                    case "CommandConnectorEdit":
                        ConnectorEdit();
                        break;
                    case "CommandConnectorDelete":
                        ConnectorDelete();
                        break;
                    case "CommandConnectorDeleteUnused":
                        ConnectorDeleteUnused();
                        break;
                    case "CommandConnectorClone":
                        ConnectorClone();
                        break;
                    case "CommandConnectorImport":
                        RegWinImport();
                        break;
                    // The four recent-file slots share one path. The file location is read from
                    // the command's Tag, and the opened file is added to the recent list again. An
                    // empty Tag does nothing.
                    case "CommandFileRecentMRU1":
                    case "CommandFileRecentMRU2":
                    case "CommandFileRecentMRU3":
                    case "CommandFileRecentMRU4":
                        // Open the recent file held in the tag
                        if (e.Command != null && e.Command.Tag != null)
                            FileOpen(e.Command.Tag.ToString(), true);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Shows the failure of any dispatched handler in the shared exception dialog.
                ExceptionForm.ShowException(ex);
            }
        }

        #endregion


        //*****************************************************************
        //*****************************************************************


        #region REGWIN:FINDITS

        void RegWinFindItsTest()
        {
            // All forms are hidden while the FindIt test runs and restored afterwards. If View
            // throws, the forms are still restored and the exception reaches the command handler's catch.
            Utility.VisibilityRestorer restorer = Utility.ChangeAllFormsVisibility(null, false);
            try
            {
                // Tests the current FindIt against its own package while all forms are hidden.
                FindItTestForm.View(_currentFindIt.Package, _currentFindIt);
            }
            finally
            {
                restorer.Restore();
            }
        }

        void RegWinFindItsCreateSnippet()
        {
            // The FindIt control builds a snippet from its selected FindIt. Only on success does
            // the editor refresh the menu, switch to the Snippets tab and select the last snippet
            // in that list.
            if (regWinControl1.RwFindItControl.CreateSnippetFromSelected())
            {
                this.SetMenuEnabledState();
                // Setting the tab page makes the snippet list visible before SelectLastSnippet
                // acts on it.
                regWinControl1.CurrentTabPage = "Snippets";
                regWinControl1.RwSnippetControl.SelectLastSnippet();
            }
        }

        void RegWinFindItsCreateClickIt()
        {
            // Same flow as the snippet case: a ClickIt is built from the selected FindIt, and on
            // success the ClickIts tab opens with its last entry selected.
            if (regWinControl1.RwFindItControl.CreateClickItFromSelected())
            {
                this.SetMenuEnabledState();
                regWinControl1.CurrentTabPage = "ClickIts";
                regWinControl1.RwClickItControl.SelectLastClickIt();
            }
        }

        void RegWinFindItsHilight()
        {
            // The FindIts tab is shown first, so highlighting acts on the visible list's
            // selection. The tab is set only when a different tab is active.
            if (regWinControl1.CurrentTabPage != "FindIts")
                regWinControl1.CurrentTabPage = "FindIts";

            regWinControl1.RwFindItControl.HilightSelected();
        }

        void RegWinFindItsMoveDown()
        {
            // After a move the menu is refreshed, so the enabled state of the commands matches the
            // list after the change.
            regWinControl1.RwFindItControl.MoveSelectedDown();
            this.SetMenuEnabledState();
        }

        void RegWinFindItsMoveUp()
        {
            regWinControl1.RwFindItControl.MoveSelectedUp();
            this.SetMenuEnabledState();
        }

        void RegWinFindItsDelete()
        {
            // Removal goes to the FindIt control with the FindIts tab showing. Any prompt or
            // selection check is left to that control.
            if (regWinControl1.CurrentTabPage != "FindIts")
                regWinControl1.CurrentTabPage = "FindIts";

            regWinControl1.RwFindItControl.RemoveSelected();
        }

        void RegWinFindItsEdit()
        {
            // Like delete and highlight, editing first makes the FindIts tab the active page.
            if (regWinControl1.CurrentTabPage != "FindIts")
                regWinControl1.CurrentTabPage = "FindIts";

            regWinControl1.RwFindItControl.EditSelected();
        }

        void RegWinFindItsNew()
        {
            // New FindIts are added through the FindIt control after its tab is made active.
            if (regWinControl1.CurrentTabPage != "FindIts")
                regWinControl1.CurrentTabPage = "FindIts";

            regWinControl1.RwFindItControl.Add();
        }

        void RegWinFindItsCopyToClipboard()
        {
            // Copies the selected FindIt's path. No tab switch is made, so it acts on whatever the
            // FindIt control has selected.
            regWinControl1.RwFindItControl.CopySelectedPathToClipboard();
        }

        void RegWinFindItsCompare()
        {
            if (regWinControl1.CurrentTabPage != "FindIts")
                regWinControl1.CurrentTabPage = "FindIts";

            // Path comparison of the selected FindIt runs with the FindIts tab active.
            regWinControl1.RwFindItControl.ComparePathSelected();
        }

        #endregion


        //*****************************************************************
        //*****************************************************************


        #region CONNECTORS

        // ********************************************
        //
        // ConnectorDeleteUnused
        //
        // ********************************************
        void ConnectorDeleteUnused()
        {
            // Do we have any Connectors selected at all
            if (this.gridConnector.SelectedItems.Count == 0)
                return;

            // Build list of - Unused
            // 3 passes...ugly, but effective
            List<Connector> list = new List<Connector>();
            
            // Iterate thru each Connect in system
            foreach (Connector con in this.CurrentAppspace.Connectors)
            {
                // A connector counts as used when any snippet, marker or ClickIt in the appspace
                // refers to its ID. For example, connectors A and B with one snippet on A and no
                // other references give a delete list of only B. The selection in the connector
                // grid must not be empty, but it does not limit which connectors are checked.
                bool usedFlag = false;

                // Check each Snippet
                foreach (Snippet sn in CurrentAppspace.GetAllSnippets())
                {
                    // Snippets are matched through their linked Connector object's ID. The first
                    // match marks the connector as used and stops this scan.
                    if (sn.Connector.ID == con.ID)
                    {
                        usedFlag = true;
                        break;
                    }
                }

                
                // Search Marker connectors
                foreach (Marker m in CurrentAppspace.GetAllMarkers())
                {
                    // Markers are matched by the connector ID stored in their node validator.
                    if (m.NodeValidator.ConnectorID == con.ID)
                    {
                        usedFlag = true;
                        break;
                    }
                }

                // ClickIts
                foreach (ClickIt ci in CurrentAppspace.GetAllClickIts())
                {
                    if (ci.ConnectorID == con.ID)
                    {
                        usedFlag = true;
                        break;
                    }
                }
                
                // Add to delete list
                if (!usedFlag)
                    list.Add(con);
            }

            // No connectors WITHOUT a holder - skedaddle
            if (list.Count == 0)
            {
                // With no unused connector, a message says so and nothing changes.
                MessageBox.Show(this, "There are no unused Connectors", "Delete Connectors", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Compose names list and ask to proceed
            string s = "Connectors to remove:\n\n";
            // The prompt lists one connector ID per line under a heading, so the user sees exactly
            // which connectors will go.
            foreach (Connector con in list)
                s += con.ID + "\n";

            // OK to delete
            DialogResult res = MessageBox.Show(s, "Delete Connectors", MessageBoxButtons.YesNoCancel);
            // Only Yes deletes. No, Cancel and closing the dialog all leave the connectors in
            // place.
            if (res != System.Windows.Forms.DialogResult.Yes)
                return;

            // Delete the orphaned Connectors
            foreach (Connector con in list)
            {
                // Each unused connector is looked up in the grid first. If one has no grid row,
                // the method returns right away, and connectors after it in the list are neither
                // removed nor resized in the grid.
                if (this.gridConnector.GetRow(con) == null)
                    return;

                // Remove From Appspace List
                CurrentAppspace.Connectors.Remove(con);

                // Recreate the tree
                RemoveFromTree(con);
            }

            // Autofit the grid
            gridConnector.AutoSizeColumns();
            // After the deletions the grid columns are refitted and the tree moves to the
            // Connectors folder node.
            GoToNode(this._folderNodeConnector);

        }

        #endregion




        //*****************************************************************
        //*****************************************************************




        #region HELP

        // ********************************************
        //
        // ToolsScrapeTest
        //
        // ********************************************
        void ToolsScrapeTest()
        {
            // The scrape test form opens only when ScreenScrape reports it is installed. Otherwise
            // a slide-up message reports the missing component.
            if (ScreenScrape.IsInstalled)
                TCXTestForm.Test();
            else
                SlideUpMessageBox.ShowMessageRight("TCX is not installed");
        }

        #endregion



        //*****************************************************************
        //*****************************************************************




        #region CLIPBOARD SUPPORT

        void ControlShiftD()
        {
            // These shortcuts move the selected item only on the Markers or Snippets tab. On every
            // other tab they do nothing.
            if (regWinControl1.CurrentTabPage == "Markers")
                RegWinMarkersMoveDown();
            else if (regWinControl1.CurrentTabPage == "Snippets")
                RegWinSnippetsMoveDown();
        }

        void ControlShiftU()
        {
            if (regWinControl1.CurrentTabPage == "Markers")
                RegWinMarkersMoveUp();
            else if (regWinControl1.CurrentTabPage == "Snippets")
                RegWinSnippetsMoveUp();
        }

        void RegWinCreateXModel()
        {
            // Does nothing when no RegWin is current. Otherwise CreateXModelForm receives the
            // RegWin and this form.
            if (this.CurrentRegWin != null)
                CreateXModelForm.Create(this.CurrentRegWin, this);
        }        

        void RegWinMarkersCopyToClipboard()
        {
            this.regWinControl1.RwMarkerControl.CopySelectedPathToClipboard();
        }

        void RegWinSnippetsCopyToClipboard()
        {
            this.regWinControl1.RwSnippetControl.CopySelectedPathToClipboard();
        }

        void RegWinClickItsCopyToClipboard()
        {
            this.regWinControl1.RwClickItControl.CopySelectedPathToClipboard();
        }

        void RegWinShortcutsCopyToClipboard()
        {
            this.regWinControl1.RwShortcutControl.CopySelectedPathToClipboard();
        }

        #endregion

        #region REGWIN

        // ********************************************
        //
        // RegWinImport
        //
        // ********************************************
        void RegWinImport()
        {
            try
            {
                // Ask user for appspace
                AppspaceAsset asset = AssetManager.Current.SelectAppspaceAsset("Import from RegWin");
                // A null asset means the user cancelled the appspace selection, so nothing is
                // imported.
                if (asset == null)
                    return;

                // Get the selected appspace
                Appspace appspaceSource = asset.Appspace;

                // Import RegWins
                RegWin[] regWins;
                Connector[] connectors;
                // The import dialog fills both arrays only when it returns true. A false return
                // skips all changes.
                if (AppspaceImportForm.Import(this, appspaceSource, out regWins, out connectors))
                {
                    // Add RegWins (check ID conflicts)
                    foreach (RegWin rw in regWins)
                    {
                        // An imported RegWin whose ID already exists gets the first free number
                        // appended. For example, with "Main" and "Main1" present, importing "Main"
                        // tries 1, which is taken, then 2, which is free, and becomes "Main2". If
                        // 1 through 998 are all taken, the loop ends with cnt at 999 and that
                        // suffix is used.
                        bool conflict = this.CurrentAppspace.RegWins.ContainsKey(rw.ID);
                        int cnt = 1;
                        if (conflict)
                        {
                            // The counter runs only for conflicting IDs, and it stops at the first
                            // suffix that is not a key in RegWins.
                            for (; cnt < 999; cnt++)
                            {
                                if (!this.CurrentAppspace.RegWins.ContainsKey(rw.ID + cnt))
                                    break;
                            }
                        }

                        // Add the regwin
                        this.CurrentAppspace.RegWins.Add(rw);
 
                        // Update references (appspace key changed)
                        rw.UpdateReferences(appspaceSource.Key, CurrentAppspace.Key);
 
                        // Change any appended ID because of conflict
                        if (conflict)
                            rw.ID = rw.ID + cnt;

                        // Add to tree
                        AddToTree(rw, false);
                    }

                    // Rebind the Grid
                    this.gridRegWin.Refetch();

                    // Add Connectors (ignore connector conflicts)
                    string errors = "";
                    // Connectors whose ID already exists are not imported and are listed in the
                    // error text. Valid connectors with new IDs go through AddConnector, and
                    // invalid ones are skipped without any message.
                    foreach (Connector con in connectors)
                    {
                        if (this.CurrentAppspace.Connectors.ContainsKey(con.ID))
                            errors += con.ID + "\n";
                        else if(con.IsValid)
                            this.AddConnector(con);
                    }
                    // The conflict list is shown only when at least one connector was skipped for
                    // an ID clash.
                    if (!String.IsNullOrEmpty(errors))
                        MessageBox.Show(this, "The following connectors have NOT been imported due to\nnaming conflicts with existing Connectors.\n\n" 
                            + errors + "\n\nImported RegWins will reference the exising Connectors.",
                             "Connector Duplication");
                }
            }
            catch (Exception ex)
            {
                // Any failure during selection, dialog or merge shows only its message, titled
                // "Import Error". RegWins added before the failure stay in the appspace.
                MessageBox.Show(ex.Message, "Import Error");
            }
        }

        // ********************************************
        //
        // RegWinClone
        //
        // ********************************************
        void RegWinClone()
        {
            // Clone from tab (not treetnode)
            RegWin cloneRegWin = (RegWin)regWinControl1.RwMarkerControl.RegWin.Clone();
            // The copy comes from the RegWin shown in the marker tab, not from the tree selection.
            // It is enabled even if the source was disabled, and "_CLONE" is added to its ID, so
            // "Login" becomes "Login_CLONE".
            cloneRegWin.Disabled = false;
            cloneRegWin.ID += "_CLONE";

            // New Selected
            AddToTree(cloneRegWin, true);

            // Show Window Tab
            gridRegWin.Refetch();
            // The clone becomes the current RegWin once its node is selected and the RegWin grid
            // is refetched, and the Window tab is opened on it.
            this.CurrentRegWin = cloneRegWin;
            regWinControl1.CurrentTabPage = "Window";
        }

        #endregion

        #region GLOBAL PROPERTY SUPPORT

        void GlobalMoveUp()
        {
            // Move commands act only on the Snippets or Markers tab. The active tab decides which
            // list moves, so the order of the two checks does not change the result.
            if (regWinControl1.CurrentTabPage == "Snippets")
                RegWinSnippetsMoveUp();
            else if (regWinControl1.CurrentTabPage == "Markers")
                RegWinMarkersMoveUp();
        }

        void GlobalMoveDown()
        {
            if (regWinControl1.CurrentTabPage == "Snippets")
                RegWinSnippetsMoveDown();
            else if (regWinControl1.CurrentTabPage == "Markers")
                RegWinMarkersMoveDown();
        }

        #endregion

        #region ABOUT

        // ********************************************
        //
        // HelpAbout
        //
        // ********************************************
        void HelpAbout()
        {
            // The About dialog is modal and owned by this form.
            HelpAboutForm form = new HelpAboutForm();
            form.ShowDialog(this);
        }

        // ********************************************
        //
        // HelpLoadMyCRM
        //
        // ********************************************
        static void HelpLoadMyCRM()
        {
            try
            {
                // The application to start.
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                // The sample program is started from the Samples folder under the editor's
                // start-up directory. If it is missing or fails to start, a slide-up message shows
                // the exception text.
                psi.FileName = System.IO.Path.Combine(Application.StartupPath, "Samples", "RenneVo.MyCRM.exe");
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception ex)
            {
                SlideUpMessageBox.ShowMessageRight("Could not load MyCRM application.\n\n" + ex.Message);
            }
        }


        #endregion

        #region EXIT


        // ********************************************
        //
        // FileExit
        //
        // ********************************************
        void FileExit()
        {
            // Closes the main form, which ends the message loop that Main started.
            this.Close();
        }

        #endregion



        #region REGWIN:MARKERS

        // ********************************************
        //
        // RegWinMarkersMoveDown
        //
        // ********************************************
        void RegWinMarkersMoveDown()
        {
            // Moves the selected marker down one place, then refreshes the menu state for the new
            // position.
            regWinControl1.RwMarkerControl.MoveSelectedDown();

            this.SetMenuEnabledState();
        }

        // ********************************************
        //
        // RegWinMarkersMoveUp
        //
        // ********************************************
        void RegWinMarkersMoveUp()
        {
            regWinControl1.RwMarkerControl.MoveSelectedUp();
            this.SetMenuEnabledState();
        }

        #endregion





        //*****************************************************************
        //*****************************************************************




        #region SNIPPETS

        // ********************************************
        //
        // RegWinSnippetsMoveDown
        //
        // ********************************************
        void RegWinSnippetsMoveDown()
        {
            // Snippet, ClickIt and shortcut moves follow one pattern: move the selection in that
            // list's control, then refresh the menu state.
            regWinControl1.RwSnippetControl.MoveSelectedDown();
            this.SetMenuEnabledState();
        }

        void RegWinClickItsMoveDown()
        {
            regWinControl1.RwClickItControl.MoveSelectedDown();
            this.SetMenuEnabledState();
        }

        void RegWinShortcutsMoveDown()
        {
            regWinControl1.RwShortcutControl.MoveSelectedDown();
            this.SetMenuEnabledState();
        }

        /// <summary>
        /// Highlighting forwards to the matching list control. Unlike the FindIt version, these do
        /// not switch tabs first.
        /// </summary>
        void RegWinSnippetsHilight()
        {
            regWinControl1.RwSnippetControl.HilightSelected();
        }

        void RegWinClickItsHilight()
        {
            regWinControl1.RwClickItControl.HilightSelected();
        }

        void RegWinShortcutsHilight()
        {
            regWinControl1.RwShortcutControl.HilightSelected();
        }

        // ********************************************
        //
        // RegWinSnippetsMoveUp
        //
        // ********************************************
        void RegWinSnippetsMoveUp()
        {
            regWinControl1.RwSnippetControl.MoveSelectedUp();
            this.SetMenuEnabledState();
        }
        void RegWinClickItsMoveUp()
        {
            regWinControl1.RwClickItControl.MoveSelectedUp();
            this.SetMenuEnabledState();
        }
        void RegWinShortcutsMoveUp()
        {
            regWinControl1.RwShortcutControl.MoveSelectedUp();
            this.SetMenuEnabledState();
        }

        #endregion
        #region CONNECTORS


        // ********************************************
        //
        // ConnectorExport
        //
        // ********************************************
        void ConnectorExport()
        {
        }

        #endregion


        #region IConnectorManager

        /// <summary>
        /// The RegWin control calls this through the connector manager interface. A null connector,
        /// or one that AddConnector rejects, leaves the current connector unchanged.
        /// </summary>
        public void ConnectorAdd(Connector c)
        {
            // Set current
            if (c != null && this.AddConnector(c))
                CurrentConnector = c;
        }

        public void ConnectorRemove(Connector c)
        {
            // Makes c the current connector, which auto-saves the previous one, before
            // ConnectorDelete runs.
            CurrentConnector = c;
            ConnectorDelete();
        }

        public Connector ConnectorImport()
        {
            throw new Exception("Woops");
        }

        public Connector ConnectorImport(string fileName)
        {
            // A null file name returns null at once, with no message.
            if (fileName == null)
                return null;

            // Load the Connector
            Connector connector = null;
            try
            {
                // The connector is deserialized from the file. Any failure shows the inner
                // exception's message when there is one, otherwise the outer message, and returns
                // null.
                connector = (Connector)DeserializeFromFile(fileName, typeof(Connector));
            }
            catch (Exception ex)
            {
                SlideUpMessageBox.ShowMessage(string.Format("Connector cannot be loaded... it may be invalid.\n\n{0}", ex.InnerException != null ? ex.InnerException.Message : ex.Message),
                    MessageBoxButtons.OK, "Error", null, null, true, 40);

                return null;
            }

            // Inject
            if (connector != null)
            {
                // Ensure we have the latest
                connector.Compile();

                // Add Connector
                if (this.AddConnector(connector))
                {
                    CurrentConnector = connector;

                    // The loaded connector is compiled, then added. Only when AddConnector accepts
                    // it does it become current and get returned. A rejected connector returns
                    // null.
                    return connector;
                }
            }

            return null;
        }

        public bool IsDirty
        {
            get
            {
                // Without a current asset the editor never reports unsaved changes.
                return (this.CurrentAsset != null && this.CurrentAsset.IsDirty());
            }
        }

        /// <summary>
        /// This returns true when the caller should abort. If the user chooses Yes, the operation
        /// is aborted when the save fails. The save command is chosen from the current asset, as the
        /// File menu's popup does. Cancel and closing the dialog both abort. The default button is Cancel.
        /// </summary>
        public bool DirtyCheckCancellation()
        {
            if (IsDirty)
            {
                switch (MessageBox.Show(this, "This appspace has been modified.  Do you want to save it?", "Save appspace modifications", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
                {
                    case DialogResult.Yes:
                        if (!CurrentAsset.ReadOnly)
                            return !FileSave();
                        else
                            return !FileSaveAs();
                    case DialogResult.No:
                        return false;
                    case DialogResult.Cancel:
                        return true;
                    default:
                        return true;
                }
            }

            // With nothing to save, no prompt appears and the caller is allowed to go on.
            return false;
        }

        public ConnectorCollection GlobalConnectors
        {
            get
            {
                // Returns null while no appspace is loaded, otherwise the loaded appspace's own
                // connector collection.
                if (this.CurrentAppspace == null)
                    return null;

                return this.CurrentAppspace.Connectors;
            }
        }

        #endregion



        //*****************************************************************
        //*****************************************************************


        #region MRU


        // ********************************************
        //
        // FileOpen
        //
        // ********************************************
        void FileOpen()
        {
            // The parameterless form opens the selection dialog and records the chosen file in the
            // recent list.
            FileOpen(null, true);
        }
        void FileOpen(String url, bool addToMRU)
        {
            // Unsaved changes are checked first. If the user cancels, or a chosen save fails, the
            // open stops before any asset is replaced.
            if (DirtyCheckCancellation())
                return;

            // A null location means the user picks the file from the asset dialog. Otherwise the
            // given location is loaded directly, as with the recent-file commands.
            if (url == null)
            {
                try
                {
                    // Select the file
                    AppspaceAsset asset = AssetManager.Current.SelectAppspaceAsset("Open Appspace");
                    if (asset == null)
                        return;

                    // CurrentAsset is replaced before the appspace is checked. If loading fails
                    // below, the editor is reset to the no-appspace state with no current asset.
                    CurrentAsset = asset;
               }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Appspace File not found");
                    return;
                }
            }
            else
            {
                try
                {
                    // URL provided...get the file
                    AppspaceAsset asset = AssetManager.Current.GetAppspaceAsset(url);
                    // A null asset for a given location returns without changing the current asset
                    // or the recent list.
                    if (asset == null)
                        return;

                    CurrentAsset = asset;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Appspace File not found");

                    // A location that fails to load is removed from the recent list before
                    // returning.
                    _mru.Remove(url);
                    return;
                }
            }

            // Anything that throws while the appspace is read or applied is handled by the catch
            // below.
            try
            {
                // Empty the Tree
                treeExplorer.Nodes.Clear();
                // The placeholder node is painted before the wait cursor appears. The
                // CurrentAppspace setter clears the placeholder and restores the cursor when it
                // finishes.
                treeExplorer.Nodes.Add("Loading...");
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;

                // Get the appspace
                Appspace appspace = CurrentAsset.Appspace;
                // Appspaces from the block editor still load, after a warning.
                if (appspace.IsBlocks)
                {
                    MessageBox.Show("This appspace was created using the Block Editor, any modifications may prevent further use in the block editor", "Block File Warning");
                }

                // Check for valid before continue
                if (!appspace.IsValid())
                {
                    // An invalid appspace is reported but still loaded. When its mappings are the
                    // cause, each invalid mapping is listed as "ID = ..., URI = ..." and removed
                    // before the assignment below.
                    MessageBox.Show("This appspace is invalid due to the following conditions: \n" + appspace.GetValidationMessage(false), "Appspace Load Failure");
                    
                    if (!appspace.MappingsValid)
                    {
                        StringBuilder sb = new StringBuilder("The following Mappings will be removed:\n");
                        foreach (Mapping map in appspace.GetInvalidMappings())
                            sb.AppendLine(string.Format("\nID = {0}, URI = {1}\n", map.ID, map.URI));
                        
                        MessageBox.Show(sb.ToString(), "Appspace Load Failure");
                        // Invalid mappings are removed only after the user has seen the list.
                        appspace.RemoveInvalidMappings();
                    }
                }

                // Parse it
                CurrentAppspace = appspace;
            }
            catch (Exception ex)
            {
                // On failure the cursor is reset here, because the setter never reached its own
                // reset. Clearing CurrentAppspace and then CurrentAsset returns the editor to its
                // empty state.
                this.Cursor = Cursors.Default;
                MessageBox.Show(string.Format("Appspace cannot be loaded... it may be invalid.\n\n{0}", ex.InnerException != null ? ex.InnerException.Message : null), "Invalid Appspace", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                CurrentAppspace = null;
                CurrentAsset = null;
                return;
            }

            // Add to MRU list
            if (addToMRU && CurrentAsset.URL != null)
                _mru.Add(CurrentAsset.URL);

            // The title is refreshed again once the location has been added to the recent list.
            SetTitlebarText();
        }

        #endregion
    }
}
