/*
 * Part of the appspace editor form. It launches an external sample editor, and it finds every
 * Snippet (and, when testing, every ClickIt) in the current appspace's RegWins that uses
 * CurrentConnector. A single match is acted on directly; several matches are offered as a context
 * menu under the clicked toolbar button. Acting on a match means scanning its bound RegWin and,
 * only if it is then available, either running it through ConnectorTestForm while this form is
 * hidden, or making that RegWin current, selecting the snippet's grid row and calling
 * RegWinSnippetsEdit. The auto-save part offers to recover a fixed file and runs a timer that
 * saves the open appspace every configured number of minutes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using RenneVo.Core;
using RenneVo.DMS;
using RenneVo.Extensibility;
using RenneVo.ScriptEditor;
using MessageBoxButtons=System.Windows.Forms.MessageBoxButtons;
using Shortcut=System.Windows.Forms.Shortcut;

namespace RenneVo.AppspaceEditor
{
    public partial class AppspaceEditorForm : Form, IConnectorManager 
    {
        #region AppspaceEditor classes

        #region Form Event Handlers

        /// <summary>
        /// Tries a fixed 32-bit Internet Explorer path first, then iexplore.exe under the other
        /// Program Files folder, passing the sample editor's deployment address to whichever exists
        /// first. If neither exists, the setup address goes to Process.Start on its own, leaving
        /// the shell to pick the handler.
        /// </summary>
        private void LoadSampleCodeEditor(object sender, EventArgs e)
        {
            string iexplore = @"C:\Program Files (x86)\Internet Explorer\iexplore.exe";
            string ieFolder = @"C:\Program Files\Internet Explorer";
            string sampleCodeEditor = @"https://samples.example/samplecodeeditor/SampleCodeEditor.application";
            string sampleCodeSetup = @"https://samples.example/samplecodeeditor/setup.exe";

            if (File.Exists(iexplore))
            {
                Process.Start(iexplore, sampleCodeEditor);
                return;
            }

            string ieExecutable = Path.Combine(ieFolder, "iexplore.exe");
            if (File.Exists(ieExecutable))
            {
                Process.Start(ieExecutable, sampleCodeEditor);
                return;
            }

            Process.Start(sampleCodeSetup);
        }

        /// <summary>
        /// Double-clicking a snippet row opens the same editor that the connector menu path ends
        /// in.
        /// </summary>
        private void SnippetGrid_DoubleClick(object sender, EventArgs e)
        {
            RegWinSnippetsEdit();
        }

        #endregion

        public AppspaceEditorForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Four recent-file commands, built once per form and keyed by distinct command names.
        /// </summary>
        private readonly UICommand[] _mruCommands = {
            new UICommand("CommandFileRecentMRU1"), 
            new UICommand("CommandFileRecentMRU2"),
            new UICommand("CommandFileRecentMRU3"),
            new UICommand("CommandFileRecentMRU4"), 
        };

        #endregion

        #region Private stuff

        /// <summary>
        /// Tests whatever uses CurrentConnector. Matches from every RegWin go into one Hashtable
        /// keyed by each item's Key, so Snippets and ClickIts share one key space, and
        /// Hashtable.Add throws if a key repeats.
        /// </summary>
        private void ConnectorTestEventHandler(object sender, EventArgs e)
        {
            // Pending messages are processed before the wait cursor is set, so the form repaints
            // before the search across all RegWins.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            // look for a snippet that is using the currently selected connector
            var uSnippets = new Hashtable();
            foreach (RegWin iRegWin in CurrentAppspace.RegWins)
            {
                foreach (Snippet iSlsSnippet in iRegWin.Snippets)
                {
                    if (iSlsSnippet.Connector.ID == CurrentConnector.ID)
                        uSnippets.Add(iSlsSnippet.Key, iSlsSnippet);

                }
                foreach (ClickIt uClickIt in iRegWin.ClickIts)
                {
                    if (uClickIt.ConnectorID == CurrentConnector.ID)
                        uSnippets.Add(uClickIt.Key, uClickIt);
                }
            }

            if (uSnippets.Count > 0)
            {

                
                // The table values are copied into a list so the count and the single element can
                // be read by index. The Hashtable keeps no order, so the menu order need not
                // follow the RegWin order.
                var uSnippetList = new List<PathProvider>();
                foreach (PathProvider iSlsSnippet in uSnippets.Values)
                {
                    uSnippetList.Add(iSlsSnippet);
                }

                Cursor.Current = Cursors.Default;

                // if there's only one snippet using the connector, run it
                if (uSnippetList.Count == 1)
                {
                    var iPathProvider = uSnippetList[0];
                    // Scan refreshes the RegWin before IsAvailable is read, so the check reflects
                    // the window's current state rather than an earlier scan.
                    iPathProvider.BoundToRegWin.Scan();

                    if (iPathProvider.BoundToRegWin.IsAvailable)
                    {
                        // The form is hidden while the test runs and shown again once the call
                        // returns. Every test call here passes false and 0 as its last two
                        // arguments.
                        Hide();
                        if(iPathProvider is Snippet)
                            ConnectorTestForm.TestSnippet((Snippet) iPathProvider, iPathProvider.BoundToRegWin, false, 0);
                        else if (iPathProvider is ClickIt)
                            ConnectorTestForm.TestClickIt((ClickIt)iPathProvider, iPathProvider.BoundToRegWin, false, 0);
                        Show();
                    }
                    else
                        MessageBox.Show("RegWin is not available.");
                }
                else
                {
                    // otherwise put up a menu, each with a click event to run that script
                    var uContextMenu = new ContextMenu();
                    // add menu items and event handlers
                    foreach (PathProvider iSlsSnippet in uSnippetList)
                    {
                        var uMenuItem = new MenuItem();
                        uMenuItem.Text = iSlsSnippet.MenuName;
                        uMenuItem.Click += ConnectorTestMenuItemEventHandler;
                        uMenuItem.Tag = iSlsSnippet;
                        uContextMenu.MenuItems.Add(uMenuItem);
                    }

                    // all right, open the context menu
                    var uPoint = new Point(((ToolStripButton)sender).Bounds.Location.X, ((ToolStripButton)sender).Bounds.Location.Y + ((ToolStripButton)sender).Bounds.Height);
                    // The menu opens at the button's left edge, just below it: a button at (40, 0)
                    // with height 25 gives (40, 25), relative to the ToolStrip from
                    // GetCurrentParent. The sender is cast to ToolStripButton, so only a toolbar
                    // button can raise this handler.
                    uContextMenu.Show(((ToolStripButton)sender).GetCurrentParent(), uPoint);
                }
            }
            else
                MessageBox.Show("There are no Snippets or ClickIts that are currently using this Connector.");
        }

        /// <summary>
        /// Same lookup as the test handler but for Snippets only. A single match is opened in the
        /// editor; several are listed by DisplayName rather than MenuName.
        /// </summary>
        private void SnippetEditorEventHandler(object sender, EventArgs e)
        {
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            // look for a snippet that is using the currently selected connector
            var uSnippets = new Hashtable();
            foreach (RegWin iRegWin in CurrentAppspace.RegWins)
            {
                foreach (Snippet iSlsSnippet in iRegWin.Snippets)
                {
                    if (iSlsSnippet.Connector.ID == CurrentConnector.ID)
                        uSnippets.Add(iSlsSnippet.Key, iSlsSnippet);

                }
            }

            if (uSnippets.Count > 0)
            {
                var uSnippetList = new List<Snippet>();
                foreach (Snippet iSlsSnippet in uSnippets.Values)
                {
                    uSnippetList.Add(iSlsSnippet);
                }

                Cursor.Current = Cursors.Default;

                // if there's only one snippet using the connector, open it in the editor
                if (uSnippetList.Count == 1)
                {
                    // An unavailable RegWin stops here, before CurrentRegWin or the grid selection
                    // is touched.
                    uSnippetList[0].BoundToRegWin.Scan();
                    // if regwin is not available, don't do anything
                    if (!uSnippetList[0].BoundToRegWin.IsAvailable)
                    {
                        MessageBox.Show("RegWin is not available.");
                        return;
                    }

                    // if it's available, set the current reqwin for the form
                    CurrentRegWin = uSnippetList[0].BoundToRegWin;
                    // find the row in the snippetgrid
                    foreach (GridEXRow iRow in regWinControl1.RwSnippetControl.Grid.GetRows())
                    {
                        // Rows are matched by comparing the row's DataRow reference with the
                        // snippet. If no row matches, the current row stays where it was and the
                        // editor still opens.
                        if (iRow.DataRow == uSnippetList[0])
                        {
                            // Making this the current row comes before RegWinSnippetsEdit, which
                            // is called right after the loop.
                            regWinControl1.RwSnippetControl.Grid.Row = iRow.RowIndex;
                            break;
                        }
                    }

                    // open the editor
                    RegWinSnippetsEdit();
                }
                else 
                {
                    // otherwise put up a menu, each with a click event to edit it
                    var uContextMenu = new ContextMenu();
                    foreach (Snippet iSlsSnippet in uSnippetList)
                    {
                        // add menu items and event handlers
                        var uMenuItem = new MenuItem();
                        uMenuItem.Text = iSlsSnippet.DisplayName;
                        uMenuItem.Click += SnippetEditMenuItemEventHandler;
                        uMenuItem.Tag = iSlsSnippet;
                        uContextMenu.MenuItems.Add(uMenuItem);
                    }

                    // all right, open the context menu
                    var uPoint = new Point(((ToolStripButton)sender).Bounds.Location.X, ((ToolStripButton)sender).Bounds.Location.Y + ((ToolStripButton)sender).Bounds.Height);
                    uContextMenu.Show(((ToolStripButton)sender).GetCurrentParent(), uPoint);
                }
            }
            else
                MessageBox.Show("There are no Snippets or ClickIts that are currently using this Connector.");
        }

        /// <summary>
        /// Menu counterpart of the single-match path in ConnectorTestEventHandler; the Tag's type
        /// decides whether TestSnippet or TestClickIt runs. The form is hidden before the type
        /// check and shown at the end in every branch, so the unavailable-RegWin message appears
        /// while the form is hidden.
        /// </summary>
        private void ConnectorTestMenuItemEventHandler(object sender, EventArgs e)
        {
            Hide();
            if (((MenuItem)sender).Tag is Snippet)
            {
                var iPathProvider = (Snippet) ((MenuItem) sender).Tag;
                iPathProvider.BoundToRegWin.Scan();

                if (iPathProvider.BoundToRegWin.IsAvailable)
                    ConnectorTestForm.TestSnippet(iPathProvider, iPathProvider.BoundToRegWin, false, 0);
                else
                    MessageBox.Show("RegWin is not available.");

            }
            else if (((MenuItem)sender).Tag is ClickIt)
            {
                var iPathProvider = (ClickIt)((MenuItem)sender).Tag;
                iPathProvider.BoundToRegWin.Scan();

                if (iPathProvider.BoundToRegWin.IsAvailable)
                    ConnectorTestForm.TestClickIt(iPathProvider, iPathProvider.BoundToRegWin, false, 0);
                else
                    MessageBox.Show("RegWin is not available.");
            }
            Show();
        }

        /// <summary>
        /// Menu counterpart of the single-match path in SnippetEditorEventHandler. The Tag is cast
        /// straight to Snippet, so only Snippet items may use this handler.
        /// </summary>
        private void SnippetEditMenuItemEventHandler(object sender, EventArgs e)
        {
            var uSnippet = (Snippet)((MenuItem)sender).Tag;
            uSnippet.BoundToRegWin.Scan();
            // if regwin is not available, don't do anything
            if (!uSnippet.BoundToRegWin.IsAvailable)
            {
                MessageBox.Show("RegWin is not available.");
                return;
            }

            // if it's available, set the current reqwin for the form
            CurrentRegWin = uSnippet.BoundToRegWin;
            // find the row in the snippetgrid
            foreach (GridEXRow iRow in regWinControl1.RwSnippetControl.Grid.GetRows())
            {
                if (iRow.DataRow == uSnippet)
                {
                    regWinControl1.RwSnippetControl.Grid.Row = iRow.RowIndex;
                    break;
                }
            }

            // open the editor
            RegWinSnippetsEdit();
        }

        #region Auto Save / Recover

        /// <summary>
        /// Returns the auto-save path when the file exists and the user answers Yes, so the caller
        /// can load it. On No, the file is copied over any earlier ".lastchance" copy, keeping it
        /// before the next auto-save writes the same name, and null is returned. Null is also
        /// returned when there is no file or any step throws.
        /// </summary>
        private string AutoAppspaceSaveRestore()
        {
            try
            {
                if (File.Exists(AutoAppspaceSaveFileName()))
                {
                    if (SlideUpMessageBox.ShowMessageRight("Recover auto-save appspace file?", MessageBoxButtons.YesNo, "Auto Save Appspace Found") == DialogResult.Yes)
                        return AutoAppspaceSaveFileName();
                    File.Copy(AutoAppspaceSaveFileName(), AutoAppspaceSaveFileName() + ".lastchance", true);
                }
            }
            catch {
            }
            return null;
        }

        /// <summary>
        /// The interval is read in minutes; zero or negative disables auto-save and the timer is
        /// never started. For 5 minutes the timer interval becomes 300,000 ms.
        /// </summary>
        private void AutoAppspaceSaveInit()
        {
            int int1AutoSaveInterval = CommanderOptions.Current.AutoSaveInterval;
            if (int1AutoSaveInterval < 1)
                return;
	        timerAutoSave.Interval = (int) TimeSpan.FromMinutes(int1AutoSaveInterval).TotalMilliseconds;
	        timerAutoSave.Tick += AutoAppspaceTimerTickHandler;
	        timerAutoSave.Start();
        }

        /// <summary>
        /// Saving and recovery both build the name here, so they always agree on one file in the
        /// user's application data folder.
        /// </summary>
        private string AutoAppspaceSaveFileName()
        {
            return Application.UserAppDataPath + "\\" + "AutoSave.appspace";
        }

        /// <summary>
        /// Ticks with no open appspace do nothing. Any exception from AutoSaveAppspace is
        /// discarded, so a failed save shows no error and the timer keeps running.
        /// </summary>
        private void AutoAppspaceTimerTickHandler(object sender, EventArgs e)
        {
            if (CurrentAppspace == null) return;

            try
            {
                AutoSaveAppspace();
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Releases the designer's component container, which is created only when the designer
        /// adds components, before the base Form cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
