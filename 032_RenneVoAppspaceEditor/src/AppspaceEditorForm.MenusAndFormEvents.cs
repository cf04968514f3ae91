/*
 * Handles the editor form's menu popups, grid events and open/close lifecycle. Each popup handler
 * recomputes its commands' enabled or visible state just before the menu opens, reading selection
 * flags from regWinControl1 and the current region window, asset or connector grid. The snippet,
 * click-it and find-it menus first call _currentRegWin.Scan(), then the shared
 * SetMenuEnabledState, then override their Test command with an extra IsAvailable check. On
 * closing, a dirty check can cancel; otherwise the recent-file list is saved, the autosave file is
 * handled and AssetManager.Current is closed. Test commands hide every form, run the test, then
 * restore visibility.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
	public partial class AppspaceEditorForm : System.Windows.Forms.Form, IConnectorManager
    {
        /// <summary>
        /// Repaints the control hosted in the region-window editor panel whenever the form is
        /// resized, so it is redrawn at the new size.
        /// </summary>
        private void AppspaceEditorForm_Resize(object sender, System.EventArgs e)
        {
            Control c = uiPanelRegWinEditor.Controls[0];
            if (c != null)
            {
                c.Refresh();
            }
        }

        /// <summary>
        /// Marker commands have no handler of their own; SetMenuEnabledState recomputes them
        /// together with every other command group.
        /// </summary>
        private void uiContextMenuMarker_Popup(object sender, System.EventArgs e)
        {
            SetMenuEnabledState();
        }

        /// <summary>
        /// Edit needs both a selected snippet row and a menu opened over a GridEX, since
        /// SourceControl is the control the menu was raised from. Delete, Clone and CreateXModel
        /// need a current region window, while New and Import are always on. Some commands are set
        /// through the InheritableBoolean Enabled property and others through the bool IsEnabled.
        /// </summary>
        private void uiContextMenuRegWin_Popup(object sender, System.EventArgs e)
        {
            CommandRegWinEdit.Enabled = regWinControl1.IsSnippetRowSelected && uiContextMenuRegWin.SourceControl is GridEX
                                            ? InheritableBoolean.True
                                            : InheritableBoolean.False;
            CommandRegWinNew.Enabled = InheritableBoolean.True;
            CommandRegWinDelete.IsEnabled = CurrentRegWin != null;
            CommandRegWinClone.IsEnabled = CurrentRegWin != null;
            CommandRegWinCreateXModel.IsEnabled = CurrentRegWin != null;
            CommandRegWinImport.IsEnabled = true;
        }
        
        /// <summary>
        /// Shared by several popup handlers, this recomputes the snippet, marker, click-it, find-it
        /// and shortcut command groups from regWinControl1's state. In each group New is always
        /// enabled. Most commands need a selected row of their own kind, and Move Up/Down follow
        /// the control's own per-kind flags, so a selected first row can still have Move Up
        /// disabled.
        /// </summary>
        private void SetMenuEnabledState()
        {
            // Processes all queued window messages before any selection flag below is read, so
            // handlers run here can still change those flags.
            Application.DoEvents();

            CommandRegWinSnippetsNew.Enabled = InheritableBoolean.True;
            CommandRegWinSnippetsEdit.Enabled = regWinControl1.IsSnippetRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinSnippetsDelete.Enabled = regWinControl1.IsSnippetRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinSnippetsMoveUp.Enabled = regWinControl1.IsSelectedSnippetMoveUpPossible
                                                      ? InheritableBoolean.True
                                                      : InheritableBoolean.False;
            CommandRegWinSnippetsMoveDown.Enabled = regWinControl1.IsSelectedSnippetMoveDownPossible
                                                        ? InheritableBoolean.True
                                                        : InheritableBoolean.False;
            // CurrentSnippet is read only when a snippet row is selected, because && stops at the
            // first false operand. Compare is then also refused for a complex snippet.
            CommandRegWinSnippetsCompare.Enabled = (regWinControl1.IsSnippetRowSelected && !CurrentSnippet.IsComplex)
                                                       ? InheritableBoolean.True
                                                       : InheritableBoolean.False;
            CommandRegWinSnippetsHilight.Enabled = regWinControl1.IsSnippetRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinSnippetsCopyToClipboard.Enabled = regWinControl1.IsSnippetRowSelected
                                                               ? InheritableBoolean.True
                                                               : InheritableBoolean.False;
            CommandRegWinSnippetsTest.Enabled = regWinControl1.IsSnippetRowSelected ? InheritableBoolean.True : InheritableBoolean.False;

            CommandRegWinMarkersNew.Enabled = InheritableBoolean.True;
            CommandRegWinMarkersEdit.Enabled = regWinControl1.IsMarkerRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinMarkersDelete.Enabled = regWinControl1.IsMarkerRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinMarkersCompare.Enabled = regWinControl1.IsMarkerRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinMarkersHilight.Enabled = regWinControl1.IsMarkerRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinMarkersEnable.Enabled = regWinControl1.IsMarkerRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinMarkersCopyToClipboard.Enabled = regWinControl1.IsMarkerRowSelected
                                                              ? InheritableBoolean.True
                                                              : InheritableBoolean.False;
            CommandRegWinMarkersMoveUp.Enabled = regWinControl1.IsSelectedMarkerMoveUpPossible
                                                     ? InheritableBoolean.True
                                                     : InheritableBoolean.False;
            CommandRegWinMarkersMoveDown.Enabled = regWinControl1.IsSelectedMarkerMoveDownPossible
                                                       ? InheritableBoolean.True
                                                       : InheritableBoolean.False;
            // The caption flips to match the marker: a skipped marker offers "En&able", any other
            // "Dis&able". The ampersand makes 'a' the access key in both captions.
            CommandRegWinMarkersEnable.Text = regWinControl1.IsSelectedMarkerSkipped ? "En&able" : "Dis&able";

            CommandRegWinClickItsNew.Enabled = InheritableBoolean.True;
            CommandRegWinClickItsEdit.Enabled = regWinControl1.IsClickItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinClickItsDelete.Enabled = regWinControl1.IsClickItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinClickItsMoveUp.Enabled = regWinControl1.IsSelectedClickItMoveUpPossible
                                                      ? InheritableBoolean.True
                                                      : InheritableBoolean.False;
            CommandRegWinClickItsMoveDown.Enabled = regWinControl1.IsSelectedClickItMoveDownPossible
                                                        ? InheritableBoolean.True
                                                        : InheritableBoolean.False;
            CommandRegWinClickItsCompare.Enabled = regWinControl1.IsClickItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinClickItsHilight.Enabled = regWinControl1.IsClickItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinClickItsCopyToClipboard.Enabled = regWinControl1.IsClickItRowSelected
                                                               ? InheritableBoolean.True
                                                               : InheritableBoolean.False;
            CommandRegWinClickItsTestClick.Enabled = regWinControl1.IsClickItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;


            CommandRegWinFindItsNew.Enabled = InheritableBoolean.True;
            CommandRegWinFindItsEdit.Enabled = regWinControl1.IsFindItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinFindItsDelete.Enabled = regWinControl1.IsFindItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinFindItsMoveUp.Enabled = regWinControl1.IsSelectedFindItMoveUpPossible
                                                      ? InheritableBoolean.True
                                                      : InheritableBoolean.False;
            CommandRegWinFindItsMoveDown.Enabled = regWinControl1.IsSelectedFindItMoveDownPossible
                                                        ? InheritableBoolean.True
                                                        : InheritableBoolean.False;
            CommandRegWinFindItsCompare.Enabled = regWinControl1.IsFindItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinFindItsHilight.Enabled = regWinControl1.IsFindItRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinFindItsCopyToClipboard.Enabled = regWinControl1.IsFindItRowSelected
                                                               ? InheritableBoolean.True
                                                               : InheritableBoolean.False;
            // The find-it Test needs the control's IsFinditTestPossible flag as well as a
            // selection. The find-it popup handler adds a third condition after this method runs.
            CommandRegWinFindItsTest.Enabled = regWinControl1.IsFindItRowSelected && regWinControl1.IsFinditTestPossible ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinFindItsCreateSnippet.Enabled = regWinControl1.IsFindItRowSelected
                                                            ? InheritableBoolean.True
                                                            : InheritableBoolean.False;
            CommandRegWinFindItsCreateClickIt.Enabled = regWinControl1.IsFindItRowSelected
                                                            ? InheritableBoolean.True
                                                            : InheritableBoolean.False;

            CommandRegWinShortcutsNew.Enabled = InheritableBoolean.True;
            CommandRegWinShortcutsEdit.Enabled = regWinControl1.IsShortcutRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinShortcutsDelete.Enabled = regWinControl1.IsShortcutRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinShortcutsMoveUp.Enabled = regWinControl1.IsSelectedShortcutMoveUpPossible
                                                      ? InheritableBoolean.True
                                                      : InheritableBoolean.False;
            CommandRegWinShortcutsMoveDown.Enabled = regWinControl1.IsSelectedShortcutMoveDownPossible
                                                        ? InheritableBoolean.True
                                                        : InheritableBoolean.False;
            CommandRegWinShortcutsCompare.Enabled = regWinControl1.IsShortcutRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinShortcutsHilight.Enabled = regWinControl1.IsShortcutRowSelected ? InheritableBoolean.True : InheritableBoolean.False;
            CommandRegWinShortcutsCopyPathToClipboard.Enabled = regWinControl1.IsShortcutRowSelected
                                                               ? InheritableBoolean.True
                                                               : InheritableBoolean.False;
        }

        /// <summary>
        /// Scan comes first so that IsAvailable is current. The override of Test must follow
        /// SetMenuEnabledState, because that method sets the same command from the selection alone
        /// and would otherwise replace the extra availability check.
        /// </summary>
        private void uiContextMenuSnippet_Popup(object sender, System.EventArgs e)
        {
            _currentRegWin.Scan();
            SetMenuEnabledState();
            CommandRegWinSnippetsTest.IsEnabled = regWinControl1.IsSnippetRowSelected && _currentRegWin.IsAvailable;
        }

        /// <summary>
        /// The connector menu toggles visibility rather than enabled state, keyed on CommandState.
        /// New shows only for the list state. Edit, Delete and Clone need a selected grid item in
        /// the item state, and DeleteUnused needs a selection in the list state.
        /// </summary>
        private void uiContextMenuConnector_Popup(object sender, System.EventArgs e)
        {
            CommandConnectorNew.Visible = CommandState == CommandState.ConnectorList ? InheritableBoolean.True : InheritableBoolean.False;
            CommandConnectorEdit.Visible = gridConnector.SelectedItems.Count > 0 && CommandState == CommandState.ConnectorItem ? InheritableBoolean.True : InheritableBoolean.False;
            CommandConnectorDelete.Visible = gridConnector.SelectedItems.Count > 0 && CommandState == CommandState.ConnectorItem ? InheritableBoolean.True : InheritableBoolean.False;
            CommandConnectorClone.Visible = gridConnector.SelectedItems.Count > 0 && CommandState == CommandState.ConnectorItem ? InheritableBoolean.True : InheritableBoolean.False;
            CommandConnectorDeleteUnused.Visible = gridConnector.SelectedItems.Count > 0 && CommandState == CommandState.ConnectorList ? InheritableBoolean.True : InheritableBoolean.False;
        }


		/// <summary>
		/// Only the File menu is handled. Its items are refreshed every time it opens.
		/// </summary>
		private void uiCommandManager1_CommandPopup(object sender, CommandEventArgs e)
		{
			object cmd = e.Command;
            if (cmd == CommandFile)
            {
                // With no asset loaded, readOnly defaults to true, so Save is disabled both for a
                // missing asset and for a read-only one. Save As needs only an asset.
                var readOnly = CurrentAsset != null ? CurrentAsset.ReadOnly : true;
                CommandFileClose.IsEnabled = CurrentAsset != null;
                CommandFileSave.IsEnabled = CurrentAsset != null && !readOnly;
                CommandFileSaveAs.IsEnabled = CurrentAsset != null;

                // display most recently used files
                CommandFileRecent.Commands.Clear();
                // Recent entries reuse preallocated commands from _mruCommands by position, so the
                // list from _mru.GetList() must not hold more entries than _mruCommands, or the
                // index runs past its end. Example: three URLs fill slots 0, 1 and 2.
                var index = 0;
                foreach (string url in _mru.GetList())
                {
                    var commandFileRecent = _mruCommands[index++];
                    // The menu text shows only the base name, while Tag and the tooltip keep the
                    // full URL.
                    commandFileRecent.Text = Utility.GetBaseURLName(url);
                    commandFileRecent.Tag = url;
                    commandFileRecent.ToolTipText = url;
                    CommandFileRecent.Commands.Add(commandFileRecent);
                }
            }
        }

        private void AppspaceEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Decides what happens to the autosave backup when the form closes. It runs from
        /// FormClosing only after the dirty check has allowed the close.
        /// </summary>
        private void AutoAppspaceSaveShutdown()
        {
            // The backup path is fixed under the per-user application data folder. The same path
            // is checked and deleted below.
            var autoName = Application.UserAppDataPath + @"\AutoSave.appspace";

            // if we are here because of the current error, dump out the memory version
            if (ExceptionForm.IsShutdownInProgress)
            {
                // Calls the autosave timer handler directly, once, and returns early, so the
                // backup file is kept rather than deleted.
                AutoAppspaceTimerTickHandler( this, EventArgs.Empty );
                return;
            }

            // if we're here because the user deliberately closed, then kill the backup file
            if (File.Exists(autoName))
                File.Delete(autoName);
        }

        /// <summary>
        /// Fills the UsageCount cell for each connector row as the grid loads it. The count is the
        /// number of snippets in CurrentAppspace whose Connector compares equal with == to this
        /// row's connector. Example: of 5 snippets, 2 pointing at this connector give "2". Every
        /// loaded row scans all snippets again.
        /// </summary>
        private void gridConnector_LoadingRow(object sender, RowLoadEventArgs e)
        {
            var count = 0;
            var connector = (Connector)e.Row.DataRow;
            foreach (var snippet in CurrentAppspace.GetAllSnippets())
                if (snippet.Connector == connector)
                    count++;
            e.Row.Cells[ "UsageCount" ].Text = count.ToString();
        }

        /// <summary>
        /// Only a click on the record header changes CurrentRegWin. It becomes the data of the
        /// grid's current row, or null when nothing is selected.
        /// </summary>
        private void gridRegWin_MouseDown(object sender, MouseEventArgs e)
        {
            if (gridRegWin.HitTest( e.X, e.Y ) == GridArea.RecordHeader )
            {
                if (gridRegWin.SelectedItems.Count > 0)
                    CurrentRegWin = (RegWin) gridRegWin.GetRow().DataRow;
                else CurrentRegWin = null;
            }
        }

        /// <summary>
        /// ScreenScrape.IsInstalled is checked each time the Tools menu opens, so ScrapeTest shows
        /// only while it reports true.
        /// </summary>
        private void CommandTools_Popup(object sender, CommandEventArgs e)
        {
            CommandToolsScrapeTest.IsVisible = ScreenScrape.IsInstalled;
        }


        /// <summary>
        /// DirtyCheckCancellation decides whether closing is cancelled. If it isn't, the MRU list
        /// is saved, the autosave file is kept or deleted, and the asset manager is closed, in that
        /// order.
        /// </summary>
        private void AppspaceEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = DirtyCheckCancellation();
            if (!e.Cancel)
            {
                // Any exception in these steps is swallowed so the form still closes. A failure in
                // one step skips the steps after it.
                try
                {
                    _mru.Save();
                    AutoAppspaceSaveShutdown();
                    AssetManager.Current.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void AppspaceEditorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the event handled keeps the help request from passing on to parent controls.
            hlpevent.Handled = true;
            AppspaceEditorHelp();
        }

        private void AppspaceEditorHelp()
        {
            // Opens the URL supplied by the asset manager with no parent control.
            Help.ShowHelp(null, AssetManager.Current.AppspaceEditorHelpURL);
        }

        /// <summary>
        /// After a script compiles, the connector shown in the tree is brought back in line with
        /// it.
        /// </summary>
        private void scriptEditorControl1_CompileComplete(object sender, System.EventArgs e)
        {
            ResynchConnectorInTree();
        }

        /// <summary>
        /// Follows the snippet popup pattern. Scan, then the shared recompute, then Test Click also
        /// needs the region window to be available.
        /// </summary>
        private void uiContextMenuClickIt_Popup(object sender, System.EventArgs e)
        {
            _currentRegWin.Scan();
            SetMenuEnabledState();
            CommandRegWinClickItsTestClick.IsEnabled = regWinControl1.IsClickItRowSelected && _currentRegWin.IsAvailable;
        }

        /// <summary>
        /// Hides all forms while the click-it test runs against the current region window, then
        /// restores their visibility through the restorer returned by ChangeAllFormsVisibility.
        /// </summary>
        private void RegWinClickItsTestClick()
        {
            var restorer = Utility.ChangeAllFormsVisibility(null, false);
            ConnectorTestForm.TestClickIt(_currentClickIt, _currentRegWin, false, 20);
            restorer.Restore();
        }

        /// <summary>
        /// Same hide, test, restore sequence as the click-it test, applied to the current snippet.
        /// </summary>
        private void RegWinSnippetsTest()
        {
            var restorer = Utility.ChangeAllFormsVisibility(null, false);
            ConnectorTestForm.TestSnippet(_currentSnippet, _currentRegWin, false, 20);
            restorer.Restore(); 
        }

        /// <summary>
        /// The shortcuts menu has no extra condition, so the shared recompute covers it.
        /// </summary>
        private void uiContextMenuShortcuts_CommandPopup(object sender, CommandEventArgs e)
        {
            SetMenuEnabledState();
        }

        /// <summary>
        /// All form initialisation is deferred to Init, which runs when the form loads.
        /// </summary>
        private void AppspaceEditorForm_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Find-it Test needs all three conditions: a selected find-it row, the control's test
        /// flag, and an available region window after the fresh Scan.
        /// </summary>
        private void uiContextMenuFindIt_Popup(object sender, EventArgs e)
        {
            _currentRegWin.Scan();
            SetMenuEnabledState();
            CommandRegWinFindItsTest.IsEnabled = regWinControl1.IsFindItRowSelected && regWinControl1.IsFinditTestPossible && _currentRegWin.IsAvailable;
        }
    }
}
