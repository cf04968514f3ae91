/*
 * Shows the registered appspaces in a grid and lets the user add, remove, inspect and request
 * editing of them. Add and remove share one pattern. On the UI thread the target appspace goes
 * into a pending field, the UI is disabled, and the provider registers or unregisters the URL
 * synchronously. A background STA thread then runs the service-level add or remove and stores any
 * exception in a field. BeginInvoke marshals a completion method back, which re-enables the UI,
 * reports the failure or rebinds the grid, and clears the pending state. Init binds the grid and
 * hooks sleep-manager reloads; editing goes out through three events after SelectedAppspace is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ServiceModel;
using RenneVo.Core;
using RenneVo.Extensibility;

namespace RenneVo.Commander
{
    public class AppspaceManagerControl : UserControl
    {
        /// <summary>
        /// Loaded once in the constructor and shown in the AvailableImage cell of rows whose
        /// appspace has available RegWins.
        /// </summary>
        private readonly System.Drawing.Image _checkImage;
        /// <summary>
        /// Written by Remove on the UI thread, read by RemoveDoWork on the worker thread, and
        /// cleared in RemoveCompleted, so the code relies on one remove at a time.
        /// </summary>
        private Appspace _pendingRemoval;
        /// <summary>
        /// Set by the remove worker when AppspaceRemove throws; RemoveCompleted reads it on the UI
        /// thread to choose its branch, then resets it to null.
        /// </summary>
        private Exception _removalException;
        /// <summary>
        /// May be preset by Add(Appspace) or AddSampleClickHandler so that Add skips the picker
        /// dialog; cleared on a duplicate key, on a registration throw, or in AddCompleted.
        /// </summary>
        private Appspace _pendingAddition;
        /// <summary>
        /// Set by AddDoWork when AppspaceAdd throws; AddCompleted reads it on the UI thread and
        /// resets it.
        /// </summary>
        private Exception _additionException;
        /// <summary>
        /// Sample-menu commands built on the first GetSamples call and reused afterwards; null
        /// until then.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand[] _samples;
        /// <summary>
        /// Assigned from the current grid row just before an edit event is raised, so the event
        /// handlers read the chosen appspace here.
        /// </summary>
        public Appspace SelectedAppspace;

        public AppspaceManagerControl()
        {    		
            InitializeComponent();

            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("RenneVo.Commander.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            _checkImage = (System.Drawing.Image)rm.GetObject("Check");
        }

        /// <summary>
        /// Raised by the edit commands; handlers get no appspace in the arguments and must read
        /// SelectedAppspace.
        /// </summary>
        public event EventHandler WizardRequested;
        public event EventHandler EditorRequested;
        public event EventHandler BlockEditorRequested;

        #region UI Events

        private void linkLabelAddAppspace_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Add();
        }

        /// <summary>
        /// The same rebind appears after add, remove, reload and sleep-manager reload, so each of
        /// these redraws the whole list from the manager's current appspaces.
        /// </summary>
        public void RefreshAvailabilityStatus()
        {
            gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
        }

        /// <summary>
        /// Runs per bound row: the icon is scaled to 16x16 for the Image cell, and the ID column
        /// shows the Title rather than the ID.
        /// </summary>
        private void gridAppspaces_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            Appspace appspace = (Appspace)e.Row.DataRow;
            e.Row.Cells["Image"].Image = Utility.ResizeBitmap((System.Drawing.Bitmap)appspace.IconImage, 16, 16);
            e.Row.Cells["ID"].Text = appspace.Title;
        }

        /// <summary>
        /// Opens whatever HelpURL holds on the current row; the string cast throws if that cell
        /// holds a non-string value.
        /// </summary>
        private void gridAppspaces_LinkClicked(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            RenneVo.Core.Browser.Open((string)gridAppspaces.GetRow().Cells["HelpURL"].Value);
        }

        #endregion

        /// <summary>
        /// One handler serves the whole command manager and matches commands by reference.
        /// Exceptions rethrown from Add or Remove when provider registration fails end up in
        /// ExceptionForm here. The edit and add-sample commands are handled by their own Click
        /// handlers instead.
        /// </summary>
        private void uiCommandManager1_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            try
            {
                if (e.Command == CommandAdd)
                {
                    Add();
                    return;
                }

                if (e.Command == CommandRemove)
                {
                    Remove();
                    return;
                }

                if (e.Command == CommandBlockEditor)
                {
                    OpenBlockEditor();
                    return;
                }

                if (e.Command == CommandDetails)
                {
                    // GetRow is null when there is no current row, and then Details is skipped.
                    Janus.Windows.GridEX.GridEXRow row = gridAppspaces.GetRow();
                    if (row != null)
                    {
                        Details((Appspace)row.DataRow);
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowException(ex);
            }
        }

        /// <summary>
        /// Items appear in DetailsForm in the order they are added to the list.
        /// </summary>
        private static void Details(Appspace appspace)
        {
            List<DetailsForm.DetailItem> items = new List<DetailsForm.DetailItem>();
            items.Add(new DetailsForm.DetailItem("ID:", appspace.ID));
            items.Add(new DetailsForm.DetailItem("Modify Date:", appspace.LastSave.ToString()));
            // Location is the URL followed by a space and whatever extra text the asset manager
            // returns for it.
            items.Add(new DetailsForm.DetailItem("Location:", appspace.URL + " " + AssetManager.Current.GetAdditionalInfo(appspace.URL, true)));
            items.Add(new DetailsForm.DetailItem("Description:", appspace.Description));
            items.Add(new DetailsForm.DetailItem("Publisher:", appspace.Publisher));
            items.Add(new DetailsForm.DetailItem("Key:", appspace.Key));

            // RegWinsToString may call Scan on RegWins without a button, so opening details can
            // trigger scanning.
            items.Add(new DetailsForm.DetailItem("RegWins:", RegWinsToString(appspace)));

            // For each RegWin with a button, every action whose IsAlertPossible accepts it is
            // named. A RegWin with no matching action adds no row, so the number of Actions rows
            // varies.
            foreach (RegWin regWin in appspace.RegWins)
            {
                if (regWin.ShowButton)
                {
                    List<string> alNames = new List<string>();

                    foreach (RenneVo.Core.Action action in CommanderServiceManager.Current.ActionManager.Actions)
                    {
                        if (action.IsAlertPossible(regWin)) alNames.Add(action.ID);
                    }

                    if (alNames.Count > 0)
                    {
                        items.Add(new DetailsForm.DetailItem("Actions:", "For " + regWin.ID + " => " + Utility.ArrayToDelimitedString(alNames.ToArray(), ", ")));                        
                    }
                }
            }

            items.Add(new DetailsForm.DetailItem("Mappings:", XModelsToString(appspace)));

            DetailsForm.ShowDetails(Properties.Resources.AppspaceEditor32, "Appspace Details", items.ToArray());
        }

        /// <summary>
        /// Does nothing without a current row. Unregister runs synchronously; if it throws, the UI
        /// is re-enabled, the pending field cleared and the exception rethrown to the command
        /// handler. The worker starts only after Unregister succeeds.
        /// </summary>
        private void Remove()
        {
            if (gridAppspaces.GetRow() == null) return;
            _pendingRemoval = (Appspace)gridAppspaces.GetRow().DataRow;

            CommanderForm.Current.UIDisable("Removing Appspace...");
            try
            {
                AssetManager.Current.Provider.AppspaceProvider.Unregister(_pendingRemoval.URL);
            }
            catch
            {
                CommanderForm.Current.UIEnable();
                _pendingRemoval = null;
                throw;
            }

            // STA apartment for the worker; IsBackground lets the process exit without waiting for
            // it.
            System.Threading.Thread th = new System.Threading.Thread(RemoveDoWork);
            th.SetApartmentState(System.Threading.ApartmentState.STA);
            th.Name = "Appspace Manager Remove Runner";
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Runs on the worker thread. The finally block posts RemoveCompleted on success and
        /// failure alike, so the UI disabled in Remove is always re-enabled. BeginInvoke does not
        /// block the worker.
        /// </summary>
        public void RemoveDoWork()
        {
            try
            {
                CommanderServiceManager.Current.AppspaceRemove(_pendingRemoval);
            }
            catch (Exception ex)
            {
                _removalException = ex;
            }
            finally
            {
                this.BeginInvoke(new MethodInvoker(RemoveCompleted));
            }
        }

        /// <summary>
        /// Runs on the UI thread. Both branches re-enable the UI, and only success rebinds the
        /// grid; both fields are reset so the next remove starts clean.
        /// </summary>
        private void RemoveCompleted()
        {
            if (_removalException != null)
            {
                CommanderForm.Current.UIEnable();
                SlideUpMessageBox.ShowMessageRight("Remove appspace failed: " + _removalException.Message);
            }
            else
            {
                CommanderForm.Current.UIEnable();
                gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
            }

            _pendingRemoval = null;
            _removalException = null;
        }

        /// <summary>
        /// Presets the pending appspace so the private Add uses it instead of showing the picker.
        /// </summary>
        public void Add(Appspace appspace)
        {
            _pendingAddition = appspace;
            Add();
        }

        /// <summary>
        /// Steps: clear the selection, take the preset appspace or ask the picker (cancel returns),
        /// pump messages, reject a duplicate Key, disable the UI, register the URL synchronously,
        /// then start the worker. A registration throw re-enables the UI and propagates to the
        /// caller.
        /// </summary>
        private void Add()
        {
            gridAppspaces.SelectedItems.Clear();
            if (_pendingAddition == null)
            {
                AppspaceAsset appspaceAsset = AssetManager.Current.SelectAppspaceAsset("Add Appspace");
                if (appspaceAsset == null)
                {                    
                    return;
                }
                _pendingAddition = appspaceAsset.Appspace;
            }

            // Lets pending UI messages, such as repainting after the picker closes, run before the
            // blocking steps that follow.
            System.Windows.Forms.Application.DoEvents();

            // Duplicates are judged by Key, not URL; nothing is registered, and the pending field
            // is cleared so the next Add prompts again.
            if (CommanderServiceManager.Current.AppspaceExists(_pendingAddition.Key))
            {
                SlideUpMessageBox.ShowMessageRight(String.Format("An appspace with this key is already registered:\n\nID: {0}\nKey: {1}", _pendingAddition.ID, _pendingAddition.Key));
                _pendingAddition = null;
                return;
            }

            CommanderForm.Current.UIDisable("Adding Appspace...");
            try
            {
                AssetManager.Current.Provider.AppspaceProvider.Register(_pendingAddition.URL);
            }
            catch
            {
                CommanderForm.Current.UIEnable();
                _pendingAddition = null;
                throw;
            }

            System.Threading.Thread th = new System.Threading.Thread(AddDoWork);
            th.SetApartmentState(System.Threading.ApartmentState.STA);
            th.IsBackground = true;
            th.Name = "Appspace Manager Add Runner";
            th.Start();
        }

        /// <summary>
        /// Same flow as the private Add, but the asset is looked up by URL instead of through the
        /// picker. If a pending appspace is already set, appspaceURL is not used; a lookup that
        /// returns null returns silently.
        /// </summary>
        public void Register(string appspaceURL)
        {
            gridAppspaces.SelectedItems.Clear();
            if (_pendingAddition == null)
            {
                AppspaceAsset appspaceAsset = AssetManager.Current.GetAppspaceAsset(appspaceURL);
                if (appspaceAsset == null)
                {
                    return;
                }
                _pendingAddition = appspaceAsset.Appspace;
            }

            System.Windows.Forms.Application.DoEvents();

            if (CommanderServiceManager.Current.AppspaceExists(_pendingAddition.Key))
            {
                SlideUpMessageBox.ShowMessageRight(String.Format("An appspace with this key is already registered:\n\nID: {0}\nKey: {1}", _pendingAddition.ID, _pendingAddition.Key));
                _pendingAddition = null;
                return;
            }

            CommanderForm.Current.UIDisable("Adding Appspace...");
            try
            {
                AssetManager.Current.Provider.AppspaceProvider.Register(_pendingAddition.URL);
            }
            catch
            {
                CommanderForm.Current.UIEnable();
                _pendingAddition = null;
                throw;
            }

            System.Threading.Thread th = new System.Threading.Thread(AddDoWork);
            th.SetApartmentState(System.Threading.ApartmentState.STA);
            th.IsBackground = true;
            th.Name = "Appspace Manager Add Runner";
            th.Start();
        }

        /// <summary>
        /// Worker-thread counterpart of RemoveDoWork: any exception is stored, and AddCompleted is
        /// always posted back to the UI thread.
        /// </summary>
        private void AddDoWork()
        {
            try
            {
                CommanderServiceManager.Current.AppspaceAdd(_pendingAddition);
            }
            catch (Exception ex)
            {
                _additionException = ex;
            }
            finally
            {
                this.BeginInvoke(new MethodInvoker(AddCompleted));
            }
        }

        /// <summary>
        /// On success it rebinds and moves the current row to the one whose DataRow is the same
        /// reference as the pending appspace; if the manager holds a different instance, the
        /// selection is not moved. On failure it only re-enables the UI and shows the message,
        /// without a rebind.
        /// </summary>
        private void AddCompleted()
        {
            if (_additionException != null)
            {
                CommanderForm.Current.UIEnable();
                SlideUpMessageBox.ShowMessageRight("Add appspace failed: " + _additionException.Message);
            }
            else
            {
                gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
                Janus.Windows.GridEX.GridEXRow gr = null;
                // The loop does not break, so if several rows matched, the last one would be
                // chosen.
                foreach (Janus.Windows.GridEX.GridEXRow row in gridAppspaces.GetRows())
                {
                    if (row.DataRow == _pendingAddition) gr = row;
                }
                if (gr != null) gridAppspaces.Row = gr.Position;
                CommanderForm.Current.UIEnable();
            }

            _pendingAddition = null;
            _additionException = null;
        }

        public delegate void RebindAppspacesToCommanderDelegate(List<Exception> setAppspaceExceptions, List<string> addAppspaceFailedUrls);
        /// <summary>
        /// Callable from any thread: off the UI thread it re-enters itself through Invoke, which
        /// blocks the caller until the UI-thread pass finishes.
        /// </summary>
        public void RebindAppspacesToCommander(List<Exception> setAppspaceExceptions, List<string> addAppspaceFailedUrls)
        {
            if (InvokeRequired)
            {
                Invoke(new RebindAppspacesToCommanderDelegate(RebindAppspacesToCommander), new object[] { setAppspaceExceptions, addAppspaceFailedUrls });
            }
            else
            {
                gridAppspaces.SelectedItems.Clear();
                Application.DoEvents();
                CommanderForm.Current.UIDisable("Adding Appspace...");

                // The message lists each exception's text followed by two newlines; for errors "A"
                // and "B" it reads header, blank, "A", blank, "B", blank.
                if (setAppspaceExceptions.Count != 0)
                {
                    // The UI is re-enabled before the message box so the user can interact with
                    // it; the closing UIEnable below runs as well.
                    CommanderForm.Current.UIEnable();
                    string msg = "Setting appspaces failed: " + Environment.NewLine + Environment.NewLine;
                    foreach (Exception ex in setAppspaceExceptions)
                    {
                        msg += ex.Message + Environment.NewLine + Environment.NewLine;
                    }

                    // In unattended mode the box closes itself after 30000 ms (30 seconds), so no
                    // user action is needed; otherwise a slide-up message is used.
                    if (AssetManager.Current.Provider.IsAlvaDorUnattended())
                    {
                        msg += "This message will auto close in 30 seconds";
                        AutoClosingMessageBox.Show(msg,"Asset Registration Failure", 30000);
                    }
                    else
                    {
                        SlideUpMessageBox.ShowMessageRight(msg);
                    }
                }

                   
                // Rebinds whether or not errors were reported.
                gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
                CommanderForm.Current.UIEnable();
            }
        }

        public void ReloadAll()
        {
            gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
        }

        /// <summary>
        /// Must run after CommanderServiceManager.Current is ready. Each call subscribes
        /// SleepManagerReloaded once more, so one reload triggers as many rebinds as Init calls
        /// made.
        /// </summary>
        public void Init()
        {
            gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
            // Existing sort keys are cleared first so that only the ID key remains.
            gridAppspaces.RootTable.SortKeys.Clear();
            gridAppspaces.RootTable.SortKeys.Add("ID");
            CommanderServiceManager.Current.SleepManager.Reloaded += new EventHandler(SleepManagerReloaded);
        }

        private void SleepManagerReloaded(object sender, EventArgs e)
        {
            gridAppspaces.SetDataBinding(CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray(), null);
        }

        private void AppspaceManagerControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the image cached in the constructor; rows without available RegWins get no image.
        /// </summary>
        private void gridAppspaces_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            e.Row.Cells["AvailableImage"].Image = ((Appspace)e.Row.DataRow).HasAvailableRegWins ? _checkImage : null;
        }

        /// <summary>
        /// Shows details for the double-clicked row; unlike the command path, exceptions here are
        /// not caught.
        /// </summary>
        private void gridAppspaces_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
        {
            Details((Appspace)e.Row.DataRow);
        }

        /// <summary>
        /// For each enabled RegWin the prefix is "**" when available and polling is required, "*"
        /// when merely available, nothing otherwise, then "+" if an active event is bound to that
        /// instance. RegWins without a button are scanned first. Example: available polling R1 with
        /// an event and unavailable R2 give "**+R1, R2".
        /// </summary>
        private static string RegWinsToString(Appspace a)
        {
            string s = "";
            foreach (RegWin ri in a.RegWins)
            {
                if (!ri.Disabled)
                {
                    if (!ri.ShowButton)
                    {
                        ri.Scan();
                    }
                    string plus = "";
                    foreach (RwEvent rwe in RwEventMonitor.ActiveEvents)
                    {
                        if (rwe.BoundToRegWin == ri)
                        {
                            plus = "+";
                            break;
                        }
                    }
                    string triple = (ri.IsAvailable ? String.Format("{0}{1}", (ri.IsPollingRequired ? "*" : ""), "*") : "") + plus;
                    s += triple + ri.ID + ", ";
                }
            }
            // Drops the trailing ", "; with no enabled RegWins the string is empty and cutoff 0
            // yields "".
            int cutoff = (s.Length < 2 ? 0 : s.Length - 2);
            return s.Substring(0, cutoff);
        }

        /// <summary>
        /// Gathers mapping URIs from enabled RegWins: available ones get "*", and unavailable ones
        /// get two leading spaces, but only if the same URI is not also available somewhere.
        /// Repeats within one list are kept.
        /// </summary>
        private static string XModelsToString(Appspace a)
        {
            string s = "";
            List<string> uriUnav = new List<string>();
            List<string> uriAv = new List<string>();

            foreach (RegWin regWin in a.RegWins)
            {
                if (!regWin.Disabled)
                {
                    foreach (Mapping xModel in regWin.Mappings)
                    {
                        if (xModel.IsAvailable) uriAv.Add(xModel.URI);
                        else uriUnav.Add(xModel.URI);
                    }
                }
            }

            foreach (string uri in uriAv)
            {
                s += "*" + uri + ", ";
            }

            foreach (string uri in uriUnav)
            {
                if (!uriAv.Contains(uri)) s += "  " + uri + ", ";
            }

            // Example: available [u1] and unavailable [u1, u2] build "*u1,   u2, ", which becomes
            // "*u1,   u2"; Trim drops the leading spaces when the first entry is unavailable.
            int cutoff = (s.Length < 2 ? 0 : s.Length - 2);
            return s.Substring(0, cutoff).Trim();
        }

        /// <summary>
        /// Sets command states just before the context menu shows. Locked options disable add,
        /// remove and add sample; Details needs a row. Wizard and editor depend on provider
        /// permissions, and the block editor shows only for block appspaces, where the plain editor
        /// is disabled.
        /// </summary>
        private void uiContextMenu_Popup(object sender, EventArgs e)
        {
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                // The state assignments below still run after the menu is closed.
                uiContextMenu.Close();
            }

            bool isAppspace = (gridAppspaces.GetRow() != null);
            bool isLocked = CommanderOptions.Current.IsLocked;

            Appspace a = (isAppspace ? (Appspace)gridAppspaces.GetRow().DataRow : null);

            CommandRemove.IsEnabled = isAppspace && !isLocked;
            CommandDetails.IsEnabled = isAppspace;

            CommandAdd.IsEnabled = !isLocked;
            CommandAddSample.IsEnabled = !isLocked;

            CommandEditWizard.IsVisible = (a != null && a.IsWizard && AssetManager.Current.Provider.IsCommanderWizardPermitted());
            CommandEditEditor.IsEnabled = (a != null && AssetManager.Current.Provider.IsAppspaceEditorPermitted() && !a.IsBlocks);
            CommandBlockEditor.IsVisible = (a != null && a.IsBlocks);
        }

        #region Sample Handling

        /// <summary>
        /// The Tag holds the asset URL set in GetSamples. A failed lookup, including a null asset,
        /// whose .Appspace then throws, shows the full exception text and stops; otherwise Add runs
        /// with the pending appspace preset.
        /// </summary>
        private void AddSampleClickHandler(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            try
            {
                _pendingAddition = AssetManager.Current.GetAppspaceAsset((string)e.Command.Tag).Appspace;
            }
            catch (Exception ex)
            {
                SlideUpMessageBox.ShowMessageRight("Unable to open file: " + ex.ToString());
                return;
            }
            Add();
        }

        /// <summary>
        /// The designer gives the submenu one placeholder, so a count of 1 means it has not yet
        /// been filled, and it is then replaced with the cached sample commands. With exactly one
        /// sample the count stays 1, and the same cached command is re-added on every popup.
        /// </summary>
        private void CommandAddSample_Popup(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (CommandAddSample.Commands.Count == 1)
            {
                CommandAddSample.Commands.Clear();
                foreach (Janus.Windows.UI.CommandBars.UICommand command in GetSamples())
                {
                    CommandAddSample.Commands.Add(command);
                }
            }

            Appspace[] appspaces = CommanderServiceManager.Current.AppspaceManager.Appspaces.ToArray();
            // A sample is disabled when its URL string exactly equals a registered appspace's URL,
            // and enabled again once that appspace is gone.
            foreach (Janus.Windows.UI.CommandBars.UICommand command in CommandAddSample.Commands)
            {
                command.IsEnabled = true;
                foreach (Appspace as1 in appspaces)
                {
                    if ((string)command.Tag == as1.URL)
                    {
                        command.IsEnabled = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Built once and cached. ".appspace" is removed from the asset name for the key and text,
        /// so "Demo.appspace" becomes "Demo". Each command gets AddSampleClickHandler and the asset
        /// URL as its Tag. Assets that throw while building are skipped.
        /// </summary>
        public Janus.Windows.UI.CommandBars.UICommand[] GetSamples()
        {
            if (_samples != null) return _samples;

            List<Janus.Windows.UI.CommandBars.UICommand> commands = new List<Janus.Windows.UI.CommandBars.UICommand>();
            foreach (IAsset asset in AssetManager.Current.SampleAppspaces)
            {
                try
                {
                    string title = asset.Name.Replace(".appspace", "");

                    Janus.Windows.UI.CommandBars.UICommand command = new Janus.Windows.UI.CommandBars.UICommand(title, title);

                    command.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(AddSampleClickHandler);

                    command.Tag = asset.URL;
                    commands.Add(command);
                }
                catch { }
            }
            _samples = commands.ToArray();
            return _samples;
        }

        #endregion

        /// <summary>
        /// Relies on a current row; the popup shows this command only when one exists, and the
        /// event fires only if it has subscribers.
        /// </summary>
        private void CommandEditWizard_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectedAppspace = (Appspace)gridAppspaces.GetRow().DataRow;
            if (WizardRequested != null) WizardRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the current row; the popup enables this command only when a row exists.
        /// </summary>
        private void CommandEditEditor_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectedAppspace = (Appspace)gridAppspaces.GetRow().DataRow;
            if (EditorRequested != null) EditorRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reached through uiCommandManager1_CommandClick, whose catch shows any exception, such as
        /// one from a null row.
        /// </summary>
        private void OpenBlockEditor()
        {
            SelectedAppspace = (Appspace)gridAppspaces.GetRow().DataRow;
            if (BlockEditorRequested != null) BlockEditorRequested(this, EventArgs.Empty);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel linkLabelAddAppspace;
        private Janus.Windows.GridEX.GridEX gridAppspaces;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UICommand CommandAdd;
        private Janus.Windows.UI.CommandBars.UICommand CommandRemove;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu;
        private Janus.Windows.UI.CommandBars.UICommand CommandAdd1;
        private Janus.Windows.UI.CommandBars.UICommand CommandRemove1;
        private Janus.Windows.UI.CommandBars.UICommand CommandDetails;
        private Janus.Windows.UI.CommandBars.UICommand CommandDetails1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand Separator3;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSample;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSample1;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSamplesPlaceHolder1;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSamplesPlaceHolder;
        private Janus.Windows.UI.CommandBars.UICommand CommandEditWizard;
        private Janus.Windows.UI.CommandBars.UICommand CommandEditWizard1;
        private Janus.Windows.UI.CommandBars.UICommand CommandEditEditor;
        private Janus.Windows.UI.CommandBars.UICommand CommandEditEditor1;
        private Janus.Windows.UI.CommandBars.UICommand CommandBlockEditor;
        private Janus.Windows.UI.CommandBars.UICommand CommandBlockEditor1;

        /// <summary>
        /// Disposing the container also disposes uiCommandManager1, which was created with it.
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
        /// The grid's column layout comes from a resource string. The context-menu items are
        /// separate command instances that share Key strings with the commands registered in
        /// uiCommandManager1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridAppspaces_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppspaceManagerControl));
            this.linkLabelAddAppspace = new System.Windows.Forms.LinkLabel();
            this.gridAppspaces = new Janus.Windows.GridEX.GridEX();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.uiContextMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.CommandDetails1 = new Janus.Windows.UI.CommandBars.UICommand("CommandDetails");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandAdd1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAdd");
            this.CommandAddSample1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSample");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandRemove1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRemove");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandEditWizard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandEditWizard");
            this.CommandEditEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandEditEditor");
            this.CommandBlockEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandBlockEditor");
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.CommandAdd = new Janus.Windows.UI.CommandBars.UICommand("CommandAdd");
            this.CommandRemove = new Janus.Windows.UI.CommandBars.UICommand("CommandRemove");
            this.CommandDetails = new Janus.Windows.UI.CommandBars.UICommand("CommandDetails");
            this.CommandAddSample = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSample");
            this.CommandAddSamplesPlaceHolder1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSamplesPlaceHolder");
            this.CommandAddSamplesPlaceHolder = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSamplesPlaceHolder");
            this.CommandEditWizard = new Janus.Windows.UI.CommandBars.UICommand("CommandEditWizard");
            this.CommandEditEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandEditEditor");
            this.CommandBlockEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandBlockEditor");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppspaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabelAddAppspace
            // 
            this.linkLabelAddAppspace.AutoSize = true;
            this.linkLabelAddAppspace.Location = new System.Drawing.Point(22, 300);
            this.linkLabelAddAppspace.Name = "linkLabelAddAppspace";
            this.linkLabelAddAppspace.Size = new System.Drawing.Size(77, 13);
            this.linkLabelAddAppspace.TabIndex = 0;
            this.linkLabelAddAppspace.TabStop = true;
            this.linkLabelAddAppspace.Text = "Add Appspace";
            this.linkLabelAddAppspace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddAppspace_LinkClicked);
            // 
            // gridAppspaces
            // 
            this.gridAppspaces.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.gridAppspaces.CellToolTip = Janus.Windows.GridEX.CellToolTip.TruncatedText;
            this.gridAppspaces.ColumnAutoResize = true;
            this.gridAppspaces.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            this.uiCommandManager1.SetContextMenu(this.gridAppspaces, this.uiContextMenu);
            gridAppspaces_DesignTimeLayout.LayoutString = resources.GetString("gridAppspaces_DesignTimeLayout.LayoutString");
            this.gridAppspaces.DesignTimeLayout = gridAppspaces_DesignTimeLayout;
            this.gridAppspaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppspaces.ExpandableGroups = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridAppspaces.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gridAppspaces.GridLines = Janus.Windows.GridEX.GridLines.None;
            this.gridAppspaces.GroupByBoxVisible = false;
            this.gridAppspaces.GroupIndent = 12;
            this.gridAppspaces.GroupRowFormatStyle.BackColorGradient = System.Drawing.SystemColors.Window;
            this.gridAppspaces.GroupRowFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Solid;
            this.gridAppspaces.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseRowStyle;
            this.gridAppspaces.Location = new System.Drawing.Point(8, 12);
            this.gridAppspaces.Margin = new System.Windows.Forms.Padding(0);
            this.gridAppspaces.Name = "gridAppspaces";
            this.gridAppspaces.SelectedFormatStyle.BackColor = System.Drawing.Color.Empty;
            this.gridAppspaces.SelectedFormatStyle.ForeColor = System.Drawing.Color.Empty;
            this.gridAppspaces.Size = new System.Drawing.Size(238, 301);
            this.gridAppspaces.TabIndex = 19;
            this.gridAppspaces.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridAppspaces.VisualStyleAreas.GroupRowsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridAppspaces.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridAppspaces_RowDoubleClick);
            this.gridAppspaces.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridAppspaces_FormattingRow);
            this.gridAppspaces.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridAppspaces_LoadingRow);
            this.gridAppspaces.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridAppspaces_LinkClicked);
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandAdd,
            this.CommandRemove,
            this.CommandDetails,
            this.CommandAddSample,
            this.CommandAddSamplesPlaceHolder,
            this.CommandEditWizard,
            this.CommandEditEditor,
            this.CommandBlockEditor});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu});
            this.uiCommandManager1.EditContextMenu.Key = "";
            this.uiCommandManager1.Id = new System.Guid("183ee2ba-36d9-4421-b217-dcc2170f8a07");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            this.uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCommandManager1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandClick);
            // 
            // uiContextMenu
            // 
            this.uiContextMenu.CommandManager = this.uiCommandManager1;
            this.uiContextMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandDetails1,
            this.Separator1,
            this.CommandAdd1,
            this.CommandAddSample1,
            this.Separator3,
            this.CommandRemove1,
            this.Separator2,
            this.CommandEditWizard1,
            this.CommandEditEditor1,
            this.CommandBlockEditor1});
            this.uiContextMenu.Key = "ContextMenu";
            this.uiContextMenu.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
            this.uiContextMenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiContextMenu.Popup += new System.EventHandler(this.uiContextMenu_Popup);
            // 
            // CommandDetails1
            // 
            this.CommandDetails1.Key = "CommandDetails";
            this.CommandDetails1.Name = "CommandDetails1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // CommandAdd1
            // 
            this.CommandAdd1.Key = "CommandAdd";
            this.CommandAdd1.Name = "CommandAdd1";
            // 
            // CommandAddSample1
            // 
            this.CommandAddSample1.Key = "CommandAddSample";
            this.CommandAddSample1.Name = "CommandAddSample1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // CommandRemove1
            // 
            this.CommandRemove1.Key = "CommandRemove";
            this.CommandRemove1.Name = "CommandRemove1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // CommandEditWizard1
            // 
            this.CommandEditWizard1.Key = "CommandEditWizard";
            this.CommandEditWizard1.Name = "CommandEditWizard1";
            // 
            // CommandEditEditor1
            // 
            this.CommandEditEditor1.Key = "CommandEditEditor";
            this.CommandEditEditor1.Name = "CommandEditEditor1";
            // 
            // CommandBlockEditor1
            // 
            this.CommandBlockEditor1.Key = "CommandBlockEditor";
            this.CommandBlockEditor1.Name = "CommandBlockEditor1";
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(8, 313);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(238, 0);
            // 
            // CommandAdd
            // 
            this.CommandAdd.Key = "CommandAdd";
            this.CommandAdd.Name = "CommandAdd";
            this.CommandAdd.Text = "&Add/Register Appspace...";
            // 
            // CommandRemove
            // 
            this.CommandRemove.Key = "CommandRemove";
            this.CommandRemove.Name = "CommandRemove";
            this.CommandRemove.Text = "&Remove/Unregister this Appspace";
            // 
            // CommandDetails
            // 
            this.CommandDetails.Key = "CommandDetails";
            this.CommandDetails.Name = "CommandDetails";
            this.CommandDetails.Text = "Details...";
            // 
            // CommandAddSample
            // 
            this.CommandAddSample.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandAddSamplesPlaceHolder1});
            this.CommandAddSample.Key = "CommandAddSample";
            this.CommandAddSample.Name = "CommandAddSample";
            this.CommandAddSample.Text = "Add Sa&mple";
            this.CommandAddSample.Popup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandAddSample_Popup);
            // 
            // CommandAddSamplesPlaceHolder1
            // 
            this.CommandAddSamplesPlaceHolder1.Key = "CommandAddSamplesPlaceHolder";
            this.CommandAddSamplesPlaceHolder1.Name = "CommandAddSamplesPlaceHolder1";
            // 
            // CommandAddSamplesPlaceHolder
            // 
            this.CommandAddSamplesPlaceHolder.Key = "CommandAddSamplesPlaceHolder";
            this.CommandAddSamplesPlaceHolder.Name = "CommandAddSamplesPlaceHolder";
            this.CommandAddSamplesPlaceHolder.Text = "PlaceHolder";
            // 
            // CommandEditWizard
            // 
            this.CommandEditWizard.Key = "CommandEditWizard";
            this.CommandEditWizard.Name = "CommandEditWizard";
            this.CommandEditWizard.Text = "Edit using &Wizard";
            this.CommandEditWizard.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandEditWizard_Click);
            // 
            // CommandEditEditor
            // 
            this.CommandEditEditor.Key = "CommandEditEditor";
            this.CommandEditEditor.Name = "CommandEditEditor";
            this.CommandEditEditor.Text = "Edit using &Editor";
            this.CommandEditEditor.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandEditEditor_Click);
            // 
            // CommandBlockEditor
            // 
            this.CommandBlockEditor.Key = "CommandBlockEditor";
            this.CommandBlockEditor.Name = "CommandBlockEditor";
            this.CommandBlockEditor.Text = "Edit using Block Editor";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(8, 12);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 301);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(246, 12);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 301);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(8, 12);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(238, 0);
            // 
            // AppspaceManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gridAppspaces);
            this.Controls.Add(this.linkLabelAddAppspace);
            this.Controls.Add(this.TopRebar1);
            this.Name = "AppspaceManagerControl";
            this.Padding = new System.Windows.Forms.Padding(8, 12, 0, 0);
            this.Size = new System.Drawing.Size(246, 313);
            this.Load += new System.EventHandler(this.AppspaceManagerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppspaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
