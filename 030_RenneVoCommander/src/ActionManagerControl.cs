/*
 * A user control that lists the commander's actions in a Janus grid and lets the user add, remove,
 * inspect and run them. Every change to the action list is shown by rebinding the grid to a fresh
 * array copy of ActionManager.Actions, so the grid never sees later list changes until the next
 * rebind. Running an action, from the Execute command or a file drop, stores the action and its
 * inputs in shared fields and asks the SleepManager to sleep with a callback. That callback starts
 * an STA worker thread, and the worker posts a completion method back to the UI thread, which
 * revives the sleep manager, reports any error and clears the shared fields. The context menu gets
 * extra entries inserted on every popup, which are removed again when it closes, and its command
 * states are set from the selected action and the lock and permission options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Extensibility;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Action=RenneVo.Core.Action;
using DetailItem=RenneVo.Core.DetailsForm.DetailItem;
using DetailItemLink=RenneVo.Core.DetailsForm.DetailItemLink;
using System.IO;

namespace RenneVo.Commander
{
    public partial class ActionManagerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised after Add, AddSampleAction and Remove change the action list, but not after
        /// RebindActionsToCommander or a sleep-manager reload.
        /// </summary>
        public event EventHandler ActionsChanged;

        /// <summary>
        /// Action to run, set by Execute or FileDropExecute, read on the worker thread and reset to
        /// null by the completion method on the UI thread.
        /// </summary>
        Action _executeAction;
        /// <summary>
        /// Set by the worker thread when execution throws; the completion method shows its message
        /// and resets it to null, so one failure is reported only once.
        /// </summary>
        Exception _executeException;
        /// <summary>
        /// Only the file-drop path uses these names; they are passed to ExecuteByFileDrop and
        /// cleared in FileDropExecuteCompleted.
        /// </summary>
        string[] _executeFileNames;
        /// <summary>
        /// Passed through to ExecuteByFileDrop; drops on the grid pass null here.
        /// </summary>
        string _requestID;
        /// <summary>
        /// Set to true on the worker thread just before the action runs, and back to false in the
        /// completion method on the UI thread; read through IsExecuting.
        /// </summary>
        bool _isExecuting;
        private Janus.Windows.GridEX.GridEX gridActions;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        /// <summary>
        /// Commands without a trailing 1 belong to uiCommandManager1 and carry the text and Click
        /// handlers; the ones ending in 1 are the context menu entries, linked to them by sharing
        /// the same Key.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandAdd;
        private Janus.Windows.UI.CommandBars.UICommand CommandDetails;

        private UICommand CommandRemove;
        private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu1;
        private Janus.Windows.UI.CommandBars.UICommand CommandDetails1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand CommandAdd1;
        private Janus.Windows.UI.CommandBars.UICommand CommandRemove1;
        private Janus.Windows.UI.CommandBars.UICommand CommandExecute;
        private Janus.Windows.UI.CommandBars.UICommand CommandExecute1;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSample;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSample1;
        private Janus.Windows.UI.CommandBars.UICommand CommandParameters;
        private Janus.Windows.UI.CommandBars.UICommand CommandParameters1;
        private Janus.Windows.UI.CommandBars.UICommand Separator3;
        private Janus.Windows.UI.CommandBars.UICommand Separator4;
        /// <summary>
        /// The designer's only child of CommandAddSample; CommandAddSample_Popup treats a child
        /// count of 1 as the first opening and replaces it with the sample commands.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSamplePlaceHolder1;
        private Janus.Windows.UI.CommandBars.UICommand CommandAddSamplePlaceHolder;
        private Janus.Windows.UI.CommandBars.UICommand CommandWizard;
        private Janus.Windows.UI.CommandBars.UICommand CommandWizard1;
        private Janus.Windows.UI.CommandBars.UICommand CommanderEditor;
        private Janus.Windows.UI.CommandBars.UICommand CommanderEditor1;
        private Janus.Windows.UI.CommandBars.UICommand CommandBlockEditor;
        private Janus.Windows.UI.CommandBars.UICommand CommandBlockEditor1;
        private IContainer components;

        /// <summary>
        /// Builds only the designer layout; Init has to be called afterwards to bind the grid and
        /// watch for sleep-manager reloads.
        /// </summary>
        public ActionManagerControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Binds the grid, sorts it by Caption and subscribes to SleepManager.Reloaded; each call
        /// adds another Reloaded subscription.
        /// </summary>
        public void Init()
        {
            // ToArray takes a snapshot, which is why every later list change is followed by
            // another SetDataBinding.
            gridActions.SetDataBinding(CommanderServiceManager.Current.ActionManager.Actions.ToArray(), null);

            // Clearing first makes Caption the only sort key, whatever the designer layout
            // defined.
            gridActions.RootTable.SortKeys.Clear();
            gridActions.RootTable.SortKeys.Add("Caption");

            //Add the sleep event watch
            CommanderServiceManager.Current.SleepManager.Reloaded += new EventHandler(SleepManagerReloaded);
        }

        /// <summary>
        /// Rebinds to the current action list whenever the sleep manager reports it reloaded.
        /// </summary>
        void SleepManagerReloaded(object sender, EventArgs e)
        {
            gridActions.SetDataBinding(CommanderServiceManager.Current.ActionManager.Actions.ToArray(), null);
        }

        /// <summary>
        /// With no argument the user is prompted, and the returned action is registered without
        /// being added to Actions here; with an argument the action is appended to Actions first.
        /// Either way its URL is registered, the grid is rebound, the new row is selected and
        /// ActionsChanged is raised.
        /// </summary>
        public void Add(Action a = null)
        {
            try
            {
                // Clearing the selection and pumping pending messages lets the grid repaint before
                // the prompt or rebinding; DoEvents can also run other queued UI events at this
                // point.
                gridActions.SelectedItems.Clear();
                Application.DoEvents();

                if (a == null)
                {
                    a = CommanderServiceManager.Current.ActionPromptForAdd();
                    // A cancelled prompt returns with nothing registered and no event raised.
                    if (a == null)
                        return;
                }
                else
                {
                    CommanderServiceManager.Current.ActionManager.Actions.Add(a);
                }

                // Registration is keyed by the action's URL; Remove undoes it with Unregister on
                // the same URL.
                AssetManager.Current.Provider.ActionProvider.Register(a.URL);

                gridActions.SetDataBinding(CommanderServiceManager.Current.ActionManager.Actions.ToArray(), null);
                GridEXRow actionRow = null;
                // Rows are matched by reference to the action object, not by value; the loop does
                // not stop, so if the same object were bound twice the last row would win.
                foreach (GridEXRow row in gridActions.GetRows())
                {
                    if (row.DataRow == (object)a)
                    {
                        actionRow = row;
                    }
                }
                // If the action is not in the rebound array, no row is selected and the previous
                // selection stays cleared.
                if (actionRow != null)
                {
                    gridActions.Row = actionRow.Position;
                }


                // Reached only when prompting, registering and rebinding all succeeded.
                if (ActionsChanged != null) ActionsChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // Any failure is only shown as a message; ActionsChanged is not raised, and an
                // action already appended to Actions stays there.
                SlideUpMessageBox.ShowMessageRight(ex.Message);
            }
        }

        /// <summary>
        /// Signature used to marshal RebindActionsToCommander onto the UI thread.
        /// </summary>
        public delegate void RebindActionsToCommanderDelegate(List<Exception> setActionExceptions, List<string> addActionFailedUrls);
        /// <summary>
        /// Can be called from any thread: it reports the collected set-action failures, then
        /// rebinds the grid while the commander UI is disabled.
        /// </summary>
        public void RebindActionsToCommander(List<Exception> setActionExceptions, List<string> addActionFailedUrls)
        {
            // Off the UI thread, Invoke re-enters this method on the UI thread and blocks the
            // caller until it finishes; the return stops the original call from touching the grid.
            if (this.InvokeRequired)
            {
                RebindActionsToCommanderDelegate d = new RebindActionsToCommanderDelegate(RebindActionsToCommander);
                this.Invoke(d, new object[] { setActionExceptions, addActionFailedUrls });
                return;
            }

            gridActions.SelectedItems.Clear();
            Application.DoEvents();

            // UIDisable shows the status text and locks the commander UI until the UIEnable at the
            // end.
            CommanderForm.Current.UIDisable("Adding Action...");

            if (setActionExceptions.Count > 0)
            {
                // The UI is re-enabled before the failure message so it can be handled; UIEnable
                // runs again after rebinding.
                CommanderForm.Current.UIEnable();

                // Each message is followed by two line breaks; with two failures the text is the
                // header, a blank line, the first message, a blank line, the second message and a
                // blank line.
                string msg = "Setting actions failed: " + Environment.NewLine + Environment.NewLine;
                foreach (Exception e in setActionExceptions)
                {
                    msg += e.Message + Environment.NewLine + Environment.NewLine;
                }

                // In unattended mode the message closes on its own after 30000 ms, that is 30
                // seconds, so no one has to dismiss it.
                if (AssetManager.Current.Provider.IsAlvaDorUnattended())
                {
                    msg += "This message will auto close in 30 seconds";
                    AutoClosingMessageBox.Show(msg, "Asset Registration Failure", 30000);
                }
                else
                {
                    SlideUpMessageBox.ShowMessageRight(msg);
                }
            }

            gridActions.SetDataBinding(CommanderServiceManager.Current.ActionManager.Actions.ToArray(), null);

            CommanderForm.Current.UIEnable();
        }

        /// <summary>
        /// Builds label and value pairs for the selected action and shows them in DetailsForm;
        /// optional fields are added only when set, and does nothing when no row is selected.
        /// </summary>
        private void Details()
        {
            GridEXRow row = gridActions.GetRow();
            if (row == null)
                return;

            Action a = (Action)row.DataRow;
            List<DetailItem> details = new List<DetailItem>();
            details.Add(new DetailItem("Caption:", a.Caption));
            details.Add(new DetailItem("Key:", a.Key));
            details.Add(new DetailItem("Modify Date:", a.LastSave.ToString()));
            // The location joins the URL and the asset manager's extra information with a single
            // space.
            details.Add(new DetailItem("Location:", a.URL + " " + AssetManager.Current.GetAdditionalInfo(a.URL, true)));
            if (!string.IsNullOrEmpty(a.Description))
            {
                details.Add(new DetailItem("Description:", a.Description));
            }
            if (!string.IsNullOrEmpty(a.Publisher))
            {
                details.Add(new DetailItem("Publisher:", a.Publisher));
            }
            // The help address is added as a link item rather than plain text.
            if (!Utility.IsBlank(a.HelpURL))
            {
                details.Add(new DetailItemLink("Action Help:", a.HelpURL));
            }
            if (a.HideActionWindow)
            {
                details.Add(new DetailItem("Action Window:", "Hidden"));
            }
            // Both the trigger and its list are checked for null; each required mapping gets its
            // own "Start By:" row.
            if (a.StartByButtonOnMappingFound != null && a.StartByButtonOnMappingFound.RequiredMappings != null)
            {
                foreach (string required in a.StartByButtonOnMappingFound.RequiredMappings)
                {
                    details.Add(new DetailItem("Start By:", "Button On Mapping Found: " + required) );
                }
            }
            if (a.StartByMapping != null && a.StartByMapping.RequiredMappings != null)
            {
                foreach (string required in a.StartByMapping.RequiredMappings)
                {
                    details.Add(new DetailItem("Start By:", "Mapping: " + required));
                }
            }
            if (a.StartByButtonOnRegWinFound != null && a.StartByButtonOnRegWinFound.RequiredRegWins != null)
            {
                foreach (string required in a.StartByButtonOnRegWinFound.RequiredRegWins)
                {
                    details.Add(new DetailItem("Start By:", "Button On RegWin Found: " + required));
                }
            }
            if (a.StartByRegWin != null && a.StartByRegWin.RequiredRegWins != null)
            {
                foreach (string required in a.StartByRegWin.RequiredRegWins)
                {
                    details.Add(new DetailItem("Start By:", "RegWin: " + required));
                }
            }
            // For these three triggers only their presence is shown, with one row each.
            if (a.StartByFile != null)
            {
                details.Add(new DetailItem("Start By:", "File Drag Drop"));
            }
            if (a.StartByUser != null)
            {
                details.Add(new DetailItem("Start By:", "UserExecute"));
            }
            if (a.StartByTest != null)
            {
                details.Add(new DetailItem("Start By:", "Action Editor"));
            }
            // Lists each registered window that shows a button and on which this action can raise
            // an alert.
            foreach (RegWin r in CommanderServiceManager.Current.GetAllRegWins())
            {
                if (r.ShowButton && a.IsAlertPossible(r))
                {
                    details.Add(new DetailItem("On Buttons:", r.DisplayName));
                }
            }

            DetailsForm.ShowDetails(RenneVo.Commander.Properties.Resources.ActionIcon, "Action Details", details.ToArray());
        }

        /// <summary>
        /// Allows a copy drop only over a row whose action has a StartByFile trigger, and only for
        /// file paths or shell file descriptors; a valid target row also becomes the current row so
        /// the user sees where the drop will go.
        /// </summary>
        private void gridActions_DragOver(object sender, DragEventArgs e)
        {
            int row = gridActions.RowPositionFromPoint();

            // A negative position means the pointer is not over a row; Effect is left as it was.
            if (row < 0)
                return;

            GridEXRow dragToRow = gridActions.GetRow(row);

            List<string> formats = new List<string>(e.Data.GetFormats());
            if (formats.Contains("FileDrop") || formats.Contains("FileGroupDescriptor"))
            {
                // Actions without a file trigger show the no-drop cursor even for file data.
                if (((Action)dragToRow.DataRow).StartByFile != null)
                {
                    e.Effect = DragDropEffects.Copy;
                    gridActions.Row = dragToRow.Position;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Collects the dropped file names from either format and runs the target action with them,
        /// passing a null request id.
        /// </summary>
        private void gridActions_DragDrop(object sender, DragEventArgs e)
        {
            int row = gridActions.RowPositionFromPoint();

            if (row < 0)
                return;

            GridEXRow dragToRow = gridActions.GetRow(row);

            Action a = (Action)dragToRow.DataRow;

            List<string> formats = new List<string>(e.Data.GetFormats());

            //Copy the file names out
            List<String> fileNames = new List<String>();
            // FileDrop wins when both formats are offered; its data is an array of full paths.
            if (formats.Contains("FileDrop"))
            {
                string[] names = (string[])e.Data.GetData("FileDrop");
                foreach (string f in names)
                {
                    fileNames.Add(f);
                }
            }
            else if (formats.Contains("FileGroupDescriptor"))
            {
                // A file group descriptor describes files that have no path on disk; only their
                // names are read here, not their contents. Data that is not a MemoryStream becomes
                // null, and the reader then returns no names.
                MemoryStream descriptor = e.Data.GetData("FileGroupDescriptor") as MemoryStream;
                string[] files = ReadFileGroupDescriptor(descriptor);
                foreach (string f in files)
                {
                    fileNames.Add(f);
                }
            }

            //Start processing
            this.FileDropExecute(a, fileNames.ToArray(), null);
        }

        /// <summary>
        /// Reads the file names from an ANSI shell file group descriptor: a 4 byte count followed by
        /// 332 byte entries, each with its name at offset 72.
        /// </summary>
        private static string[] ReadFileGroupDescriptor(MemoryStream stream)
        {
            List<string> names = new List<string>();
            // A null stream gives an empty array, so the drop runs with no file names.
            if (stream == null)
                return names.ToArray();
            byte[] data = stream.ToArray();
            // Buffers shorter than 4 bytes give a count of 0; a negative count also skips the
            // loop.
            int count = data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
            for (int i = 0; i < count; i++)
            {
                // Entry i starts at 4 + i * 332 and its name at offset 72 within it; for i = 1
                // that is 4 + 332 + 72 = 408.
                int start = 4 + i * 332 + 72;
                // Stops once the whole 260-byte name field would not fit, so a count larger than
                // the data cannot read past the end.
                if (start + 260 > data.Length)
                    break;
                int end = start;
                // The name ends at the first zero byte; a field without one yields all 260 bytes.
                while (end < start + 260 && data[end] != 0)
                    end++;
                // Encoding.Default decodes the bytes with the process's default code page,
                // matching the ANSI layout.
                names.Add(Encoding.Default.GetString(data, start, end - start));
            }
            return names.ToArray();
        }

        /// <summary>
        /// Removes the selected action from the manager, unregisters its URL, rebinds and raises
        /// ActionsChanged; unlike Add, exceptions are not caught here.
        /// </summary>
        private void Remove()
        {
            GridEXRow row = gridActions.GetRow();
            if (row != null)
            {
                Action a = (Action)row.DataRow;
                CommanderServiceManager.Current.ActionManager.Remove(a);
                AssetManager.Current.Provider.ActionProvider.Unregister(a.URL);
                gridActions.SetDataBinding(CommanderServiceManager.Current.ActionManager.Actions.ToArray(), null);

                if (ActionsChanged != null) ActionsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// True while an execution started by this control is running on its worker thread.
        /// </summary>
        public bool IsExecuting
        {
            get { return _isExecuting; }
        }

        /// <summary>
        /// Closes the system tray first, then asks the sleep manager to sleep with
        /// ExecuteSleepComplete as its callback and records the selected action for the worker.
        /// </summary>
        private void Execute()
        {
            // Runs even when no row is selected and nothing is executed.
            CommanderForm.Current.SystemTrayClose();

            GridEXRow row = gridActions.GetRow();
            if (row == null)
                return;

            CommanderServiceManager.Current.SleepManager.Sleep(ExecuteSleepComplete);

            _executeAction = (Action)row.DataRow;
        }

        void ExecuteSleepComplete(object sender, EventArgs e)
        {
            //We have to do the start on another thread because we block the main thread until done starting up
            //We don't need to do this on any thread but the main thread for the commander
            Thread t = new Thread(ExecuteDoWork);
            // STA apartment for the thread that starts the action; IsBackground keeps the thread
            // from holding the process open on exit.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Name = "Execute Action Start";
            t.Start();
            return;
        }

        /// <summary>
        /// Runs on the worker thread. Exceptions are stored rather than thrown, since an unhandled
        /// exception on a thread would end the process, and the finally block always posts
        /// ExecuteCompleted to the UI thread.
        /// </summary>
        void ExecuteDoWork()
        {
            try
            {
                _isExecuting = true;
                CommanderServiceManager.Current.ActionManager.ExecuteByUser(_executeAction);
            }
            catch (Exception ex)
            {
                _executeException = ex;
            }
            finally
            {
                // BeginInvoke queues the completion on the UI thread without blocking the worker.
                BeginInvoke(new MethodInvoker(ExecuteCompleted));
            }
        }

        /// <summary>
        /// Runs on the UI thread: the sleep manager is revived before the error is shown, then the
        /// shared state is reset so the next run starts clean.
        /// </summary>
        void ExecuteCompleted()
        {
            CommanderServiceManager.Current.SleepManager.Revive();

            if (_executeException != null)
            {
                SlideUpMessageBox.ShowMessageRight("Action execute failed: " + _executeException.Message);
            }            
            
            _executeAction = null;
            _executeException = null;
            _isExecuting = false;
        }

        /// <summary>
        /// Public entry for running an action with files, used by drops on the grid; it stores the
        /// inputs for the worker and starts the same sleep, thread and completion sequence as
        /// Execute.
        /// </summary>
        public void FileDropExecute(Action a, string[] fileNames, string requestID)
        {
            _requestID = requestID;
            _executeAction = a;
            _executeFileNames = fileNames;

            CommanderServiceManager.Current.SleepManager.Sleep(FileDropExecuteSleepComplete);
        }

        void FileDropExecuteSleepComplete(object sender, EventArgs e)
        {
            //We have to do the start on another thread because we block the main thread until done starting up
            //We don't need to do this on any thread but the main thread for the commander
            Thread t = new Thread(FileDropExecuteDoWork);
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Name = "FileDropExecute Action Start";
            t.Start();
            return;
        }

        void FileDropExecuteDoWork()
        {
            try
            {
                _isExecuting = true;
                // The stored request id is handed to the action manager together with the action
                // and file names.
                CommanderServiceManager.Current.ActionManager.ExecuteByFileDrop(_executeAction, _executeFileNames, _requestID);
            }
            catch (Exception ex)
            {
                _executeException = ex;
            }
            finally
            {
                BeginInvoke(new MethodInvoker(FileDropExecuteCompleted));
            }
        }

        /// <summary>
        /// Reports the error before reviving the sleep manager, then clears the file names with the
        /// rest of the shared state.
        /// </summary>
        void FileDropExecuteCompleted()
        {
            if (_executeException != null)
            {
                SlideUpMessageBox.ShowMessageRight("Action execute failed: " + _executeException.Message);
            }

            CommanderServiceManager.Current.SleepManager.Revive();
            _executeAction = null;
            _executeException = null;
            _executeFileNames = null;
            _isExecuting = false;
        }

        private void CommandAdd_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Add();
        }

        public event EventHandler BlockEditorRequested;

        /// <summary>
        /// The control only raises BlockEditorRequested; subscribers decide what to open, and can
        /// read SelectedAction.
        /// </summary>
        private void CommandBlockEditor_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (BlockEditorRequested != null)
                BlockEditorRequested(this, new EventArgs());
        }

        private void CommandDetails_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Details();
        }

        private void CommandRemove_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Remove();
        }

        /// <summary>
        /// Removes the entries uiContextMenu1_Popup inserted: the action pack link, found by Key,
        /// and the menu extensions and their separator, found by the "EXTENSION" tag. They are
        /// collected first because removing from Commands while enumerating it would fail.
        /// </summary>
        private void uiContextMenu1_Closed(object sender, EventArgs e)
        {
            List<UICommand> itemsToRemove = new List<UICommand>();
            foreach (UICommand c in uiContextMenu1.Commands)
            {
                if (c.Key == "ACTIONPACKKEY")
                {
                    itemsToRemove.Add(c);
                }
            }
            //Find the extension commands to remove
            foreach (UICommand c in uiContextMenu1.Commands)
            {
                if ((string)c.Tag == "EXTENSION")
                {
                    itemsToRemove.Add(c);
                }
            }
            foreach (UICommand c in itemsToRemove)
            {
                uiContextMenu1.Commands.Remove(c);
            }
        }

        /// <summary>
        /// Runs the entries that uiContextMenu1_Popup inserted: the action pack's help page, or a menu
        /// extension of the action's runtime. Designer items have their own Click handlers.
        /// </summary>
        private void uiContextMenu1_CommandClick(object sender, CommandEventArgs e)
        {
            // Nothing runs without a selected row.
            GridEXRow row = gridActions.GetRow();
            if (row == null) return;
            Action a = (Action)row.DataRow;
            if (e.Command.Key == "ACTIONPACKKEY")
            {
                // The command's Tag holds the action pack key stored at popup time.
                Browser.Open(AssetManager.Current.Provider.GetActionPackHelpURL((string)e.Command.Tag));
            }
            else if ((string)e.Command.Tag == "EXTENSION" && e.Command.CommandType != Janus.Windows.UI.CommandBars.CommandType.Separator)
            {
                ((Scripting.Actions.IHasMenuExtensions)a.Runtime).LoadMenuExtension(e.Command.Key, CommanderForm.Current);
            }
        }

        /// <summary>
        /// Rebuilds the context menu for the current row on each popup: it inserts the action pack
        /// link and the runtime's menu extensions at the top, then sets which commands are visible
        /// and enabled.
        /// </summary>
        private void uiContextMenu1_Popup(object sender, EventArgs e)
        {
            // While the sleep manager is sleeping the menu is closed as soon as it opens; the code
            // below still runs.
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                uiContextMenu1.Close();
            }


            GridEXRow row = gridActions.GetRow();
            bool actionAvailable = (row != null);

            // Counts the items inserted at the top, so each new one goes after the last; a pack
            // link plus two extensions lands at indexes 0, 1 and 2, and the separator at 3.
            int menuIndex = 0;
            if (row != null && !string.IsNullOrEmpty(((Action)row.DataRow).ActionPackKey))
            {
                try
                {
                    UICommand c = new UICommand();
                    c.Key = "ACTIONPACKKEY";
                    c.Text = "Learn more about this Action Pack...";
                    c.Tag = ((Action)row.DataRow).ActionPackKey;
                    uiContextMenu1.Commands.Insert(menuIndex, c);
                    menuIndex++;
                }
                catch { }
            }
            if (row != null && ((Action)row.DataRow).HasMenuExtensions)
            {
                try
                {
                    // Each extension name the runtime returns serves as both the Key and the Text;
                    // CommandClick passes that Key back to LoadMenuExtension.
                    foreach (string s in ((Scripting.Actions.IHasMenuExtensions)((Action)row.DataRow).Runtime).GetMenuExtensions(
                      CommanderForm.Current
                    ))
                    {
                        
                        UICommand c = new UICommand();
                        c.Key = s;
                        c.Text = s;
                        c.Tag = "EXTENSION";
                        uiContextMenu1.Commands.Insert(menuIndex, c);
                        menuIndex++;
                    }
                }
                catch { }
            }
            // A separator is added only when something was inserted, and is tagged "EXTENSION" so
            // the Closed handler removes it too.
            if (menuIndex > 0)
            {
                UICommand c = new UICommand("Separator");
                c.Tag = "EXTENSION";
                c.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
                uiContextMenu1.Commands.Insert(menuIndex, c);
            }

            //Show the wizard command if the user is permitted to use the Commander Wizard
            CommandWizard.IsVisible = AssetManager.Current.Provider.IsCommanderWizardPermitted();;

            // Command states follow the selected action: Execute needs a user-start trigger, the
            // wizard needs a mapping trigger or an XModel prompter, and the action editor needs
            // permission and a non-block action.
            if (actionAvailable)
            {
                Action a = (Action)row.DataRow;
                CommandParameters.IsEnabled = ((Action)row.DataRow).HasParameters;
                CommandDetails.IsEnabled = true;
                CommandExecute.IsEnabled = (((Action)row.DataRow).StartByUser != null);
                CommandWizard.IsEnabled = (((Action)row.DataRow).StartByMapping != null ||
                                ((Action)row.DataRow).HasXModelPrompter);
                CommanderEditor.IsEnabled =
                    AssetManager.Current.Provider.IsActionEditorPermitted() &&
                    a != null && !a.IsBlocks;
            }
            else
            {
                CommandDetails.IsEnabled = false;
                CommandExecute.IsEnabled = false;
                CommandParameters.IsEnabled = false;
                CommandWizard.IsEnabled = false;
                CommanderEditor.IsEnabled = false;
            }

            // When the options are locked, add, remove and add-sample are disabled regardless of
            // the selection.
            CommandAdd.IsEnabled = !CommanderOptions.Current.IsLocked;
            CommandRemove.IsEnabled = actionAvailable && !CommanderOptions.Current.IsLocked;
            CommandAddSample.IsEnabled = !CommanderOptions.Current.IsLocked;

            //Show the block editor command if the action is a block action file
            if (row != null)
            {
                Action a = (Action)row.DataRow;
                // The block editor is shown only for block actions, the opposite of the action
                // editor's enable rule.
                CommandBlockEditor.IsVisible = a != null && a.IsBlocks;
            }
            else
            {
                CommandBlockEditor.IsVisible = false;
            }


        }

        /// <summary>
        /// Shared Click handler for every sample command; its Tag holds the sample's asset URL.
        /// Concatenating ex gives its full ToString text, including the type and stack trace.
        /// </summary>
        void AddSampleClickHandler(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            try
            {
                AddSampleAction((string)e.Command.Tag);
            }
            catch (Exception ex)
            {
                SlideUpMessageBox.ShowMessageRight("Unable to open file: " + ex);
            }
        }

        /// <summary>
        /// A count of 1 means only the designer placeholder is present, so it is swapped for the
        /// cached sample commands.
        /// </summary>
        private void CommandAddSample_Popup(object sender, CommandEventArgs e)
        {
            if (CommandAddSample.Commands.Count == 1)
            {
                CommandAddSample.Commands.Clear();

                UICommand[] commands = GetSamples();
                foreach (UICommand c in commands)
                {
                    CommandAddSample.Commands.Add(c);
                }

            }

            // Re-enables every sample, then disables those whose URL already matches an action's
            // URL exactly, so a sample cannot be added twice.
            Action[] allActions = CommanderServiceManager.Current.ActionManager.Actions.ToArray();
            foreach (UICommand c in CommandAddSample.Commands)
            {
                c.IsEnabled = true;
                foreach (Action a in allActions)
                {
                    if ((string)c.Tag == a.URL)
                    {
                        c.IsEnabled = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Built once per control and reused; sample assets that change later are not picked up.
        /// </summary>
        UICommand[] _samples = null;
        public UICommand[] GetSamples()
        {
            if (_samples != null)
                return _samples;

            List<UICommand> list = new List<UICommand>();
            foreach (IAsset i in AssetManager.Current.SampleActions)
            {
                try
                {
                    // Removes ".action" wherever it occurs in the name; "Foo.action" becomes
                    // "Foo", which is used as both Key and Text.
                    string name = i.Name.Replace(".action", string.Empty);
                    UICommand c = new UICommand(name, name);
                    c.Click += new CommandEventHandler(AddSampleClickHandler);
                    c.Tag = i.URL;
                    list.Add(c);
                }
                catch { }
            }

            _samples = list.ToArray();
            return _samples;
        }

        /// <summary>
        /// Fills the "Image" cell of each row as it loads with the action's icon scaled to 16 by 16
        /// pixels.
        /// </summary>
        private void gridActions_LoadingRow(object sender, RowLoadEventArgs e)
        {
            Bitmap bitMap = ((Action)e.Row.DataRow).GetIcon().ToBitmap();
            e.Row.Cells["Image"].Image = Utility.ResizeBitmap(bitMap, 16, 16);
        }

        private void gridActions_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            Details();
        }

        private void uiCommandManager1_CommandPopup(object sender, CommandEventArgs e)
        {

        }

        private void CommandExecute_Click(object sender, CommandEventArgs e)
        {
            Execute();
        }

        /// <summary>
        /// Loads the action behind the given asset URL, adds it to the manager, registers its URL,
        /// rebinds and selects it; errors are shown as a message, like Add.
        /// </summary>
        public void AddSampleAction(string fileName)
        {
            try
            {
                gridActions.SelectedItems.Clear();
                Application.DoEvents();

                Action a = AssetManager.Current.GetActionAsset(fileName).Action;

                CommanderServiceManager.Current.ActionManager.Add(a);

                AssetManager.Current.Provider.ActionProvider.Register(a.URL);

                gridActions.SetDataBinding(CommanderServiceManager.Current.ActionManager.Actions.ToArray(), null);

                GridEXRow actionRow = null;
                foreach (GridEXRow row in gridActions.GetRows())
                {
                    if (row.DataRow == (object)a)
                    {
                        actionRow = row;
                    }
                }
                if (actionRow != null)
                {
                    gridActions.Row = actionRow.Position;
                }

                if (ActionsChanged != null) ActionsChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                SlideUpMessageBox.ShowMessageRight(ex.Message);
            }

        }

        /// <summary>
        /// Dereferences the current row without a check; the popup enables this command only when a
        /// row is selected.
        /// </summary>
        private void CommandParameters_Click(object sender, CommandEventArgs e)
        {
            Action a = ((Action)gridActions.GetRow().DataRow);

            CommanderServiceManager.Current.ActionManager.EditParameters(a);
        }

        public event EventHandler WizardRequested;

        /// <summary>
        /// Only raises WizardRequested; no action is passed, so subscribers read SelectedAction.
        /// </summary>
        private void CommandWizard_Click(object sender, CommandEventArgs e)
        {
            if (WizardRequested != null)
            {
                WizardRequested(this, new EventArgs());
            }
        }

        public event EventHandler EditorRequested;
        /// <summary>
        /// Only raises EditorRequested for the subscribers to handle.
        /// </summary>
        private void CommandEditor_Click(object sender, CommandEventArgs e)
        {
            if (EditorRequested != null)
            {
                EditorRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns the action bound to the current grid row; a row must be selected, since GetRow()
        /// is dereferenced directly.
        /// </summary>
        public Action SelectedAction
        {
            get
            {
                return (Action)gridActions.GetRow().DataRow;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridActions_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionManagerControl));
            this.gridActions = new Janus.Windows.GridEX.GridEX();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.uiContextMenu1 = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.CommandDetails1 = new Janus.Windows.UI.CommandBars.UICommand("CommandDetails");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandAdd1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAdd");
            this.CommandAddSample1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSample");
            this.CommandRemove1 = new Janus.Windows.UI.CommandBars.UICommand("CommandRemove");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandExecute1 = new Janus.Windows.UI.CommandBars.UICommand("CommandExecute");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandParameters1 = new Janus.Windows.UI.CommandBars.UICommand("CommandParameters");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandWizard1 = new Janus.Windows.UI.CommandBars.UICommand("CommandWizard");
            this.CommanderEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommanderEditor");
            this.CommandBlockEditor1 = new Janus.Windows.UI.CommandBars.UICommand("CommandBlockEditor");
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.CommandDetails = new Janus.Windows.UI.CommandBars.UICommand("CommandDetails");
            this.CommandAdd = new Janus.Windows.UI.CommandBars.UICommand("CommandAdd");
            this.CommandRemove = new Janus.Windows.UI.CommandBars.UICommand("CommandRemove");
            this.CommandExecute = new Janus.Windows.UI.CommandBars.UICommand("CommandExecute");
            this.CommandAddSample = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSample");
            this.CommandAddSamplePlaceHolder1 = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSamplePlaceHolder");
            this.CommandParameters = new Janus.Windows.UI.CommandBars.UICommand("CommandParameters");
            this.CommandAddSamplePlaceHolder = new Janus.Windows.UI.CommandBars.UICommand("CommandAddSamplePlaceHolder");
            this.CommandWizard = new Janus.Windows.UI.CommandBars.UICommand("CommandWizard");
            this.CommanderEditor = new Janus.Windows.UI.CommandBars.UICommand("CommanderEditor");
            this.CommandBlockEditor = new Janus.Windows.UI.CommandBars.UICommand("CommandBlockEditor");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            ((System.ComponentModel.ISupportInitialize)(this.gridActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridActions
            // 
            this.gridActions.AllowDrop = true;
            this.gridActions.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.gridActions.CellToolTip = Janus.Windows.GridEX.CellToolTip.Show;
            this.gridActions.ColumnAutoResize = true;
            this.gridActions.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridActions.ColumnSetHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.uiCommandManager1.SetContextMenu(this.gridActions, this.uiContextMenu1);
            gridActions_DesignTimeLayout.LayoutString = resources.GetString("gridActions_DesignTimeLayout.LayoutString");
            this.gridActions.DesignTimeLayout = gridActions_DesignTimeLayout;
            this.gridActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridActions.ExpandableGroups = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridActions.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gridActions.GridLines = Janus.Windows.GridEX.GridLines.Vertical;
            this.gridActions.GroupByBoxVisible = false;
            this.gridActions.GroupIndent = 12;
            this.gridActions.GroupRowFormatStyle.BackColorGradient = System.Drawing.SystemColors.Window;
            this.gridActions.GroupRowFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Vertical;
            this.gridActions.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridActions.Location = new System.Drawing.Point(0, 0);
            this.gridActions.Margin = new System.Windows.Forms.Padding(0);
            this.gridActions.Name = "gridActions";
            this.gridActions.SelectedFormatStyle.BackColor = System.Drawing.Color.Empty;
            this.gridActions.SelectedFormatStyle.ForeColor = System.Drawing.Color.Empty;
            this.gridActions.Size = new System.Drawing.Size(240, 327);
            this.gridActions.TabIndex = 19;
            this.gridActions.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridActions.VisualStyleAreas.GroupRowsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridActions.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridActions_RowDoubleClick);
            this.gridActions.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridActions_LoadingRow);
            this.gridActions.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridActions_DragDrop);
            this.gridActions.DragOver += new System.Windows.Forms.DragEventHandler(this.gridActions_DragOver);
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandDetails,
            this.CommandAdd,
            this.CommandRemove,
            this.CommandExecute,
            this.CommandAddSample,
            this.CommandParameters,
            this.CommandAddSamplePlaceHolder,
            this.CommandWizard,
            this.CommanderEditor,
            this.CommandBlockEditor});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu1});
            this.uiCommandManager1.EditContextMenu.Key = "";
            this.uiCommandManager1.Id = new System.Guid("25b8b5a2-11e0-449b-ab5f-95a715538179");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            this.uiCommandManager1.UseThemes = false;
            this.uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCommandManager1.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandPopup);
            // 
            // uiContextMenu1
            // 
            this.uiContextMenu1.CommandManager = this.uiCommandManager1;
            this.uiContextMenu1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandDetails1,
            this.Separator2,
            this.CommandAdd1,
            this.CommandAddSample1,
            this.CommandRemove1,
            this.Separator1,
            this.CommandExecute1,
            this.Separator3,
            this.CommandParameters1,
            this.Separator4,
            this.CommandWizard1,
            this.CommanderEditor1,
            this.CommandBlockEditor1});
            this.uiContextMenu1.Key = "ContextMenu1";
            this.uiContextMenu1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiContextMenu1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiContextMenu1_CommandClick);
            this.uiContextMenu1.Popup += new System.EventHandler(this.uiContextMenu1_Popup);
            this.uiContextMenu1.Closed += new System.EventHandler(this.uiContextMenu1_Closed);
            // 
            // CommandDetails1
            // 
            this.CommandDetails1.Key = "CommandDetails";
            this.CommandDetails1.Name = "CommandDetails1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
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
            // CommandRemove1
            // 
            this.CommandRemove1.Key = "CommandRemove";
            this.CommandRemove1.Name = "CommandRemove1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // CommandExecute1
            // 
            this.CommandExecute1.Key = "CommandExecute";
            this.CommandExecute1.Name = "CommandExecute1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // CommandParameters1
            // 
            this.CommandParameters1.Key = "CommandParameters";
            this.CommandParameters1.Name = "CommandParameters1";
            this.CommandParameters1.Text = "Edit &Parameters...";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // CommandWizard1
            // 
            this.CommandWizard1.Key = "CommandWizard";
            this.CommandWizard1.Name = "CommandWizard1";
            // 
            // CommanderEditor1
            // 
            this.CommanderEditor1.Key = "CommanderEditor";
            this.CommanderEditor1.Name = "CommanderEditor1";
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
            this.BottomRebar1.Location = new System.Drawing.Point(0, 327);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(240, 0);
            // 
            // CommandDetails
            // 
            this.CommandDetails.Key = "CommandDetails";
            this.CommandDetails.Name = "CommandDetails";
            this.CommandDetails.Text = "&Details...";
            this.CommandDetails.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandDetails_Click);
            // 
            // CommandAdd
            // 
            this.CommandAdd.Key = "CommandAdd";
            this.CommandAdd.Name = "CommandAdd";
            this.CommandAdd.Text = "&Add/Register Action...";
            this.CommandAdd.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandAdd_Click);
            // 
            // CommandRemove
            // 
            this.CommandRemove.Key = "CommandRemove";
            this.CommandRemove.Name = "CommandRemove";
            this.CommandRemove.Text = "&Remove/Unregister this Action";
            this.CommandRemove.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandRemove_Click);
            // 
            // CommandExecute
            // 
            this.CommandExecute.Key = "CommandExecute";
            this.CommandExecute.Name = "CommandExecute";
            this.CommandExecute.Text = "E&xecute";
            this.CommandExecute.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandExecute_Click);
            // 
            // CommandAddSample
            // 
            this.CommandAddSample.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandAddSamplePlaceHolder1});
            this.CommandAddSample.Key = "CommandAddSample";
            this.CommandAddSample.Name = "CommandAddSample";
            this.CommandAddSample.Text = "Add Sa&mple";
            this.CommandAddSample.Popup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandAddSample_Popup);
            // 
            // CommandAddSamplePlaceHolder1
            // 
            this.CommandAddSamplePlaceHolder1.Key = "CommandAddSamplePlaceHolder";
            this.CommandAddSamplePlaceHolder1.Name = "CommandAddSamplePlaceHolder1";
            this.CommandAddSamplePlaceHolder1.Text = "Placeholder";
            // 
            // CommandParameters
            // 
            this.CommandParameters.Key = "CommandParameters";
            this.CommandParameters.Name = "CommandParameters";
            this.CommandParameters.Text = "&Parameters";
            this.CommandParameters.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandParameters_Click);
            // 
            // CommandAddSamplePlaceHolder
            // 
            this.CommandAddSamplePlaceHolder.Key = "CommandAddSamplePlaceHolder";
            this.CommandAddSamplePlaceHolder.Name = "CommandAddSamplePlaceHolder";
            // 
            // CommandWizard
            // 
            this.CommandWizard.Key = "CommandWizard";
            this.CommandWizard.Name = "CommandWizard";
            this.CommandWizard.Text = "Create Appspace using &Wizard";
            this.CommandWizard.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandWizard_Click);
            // 
            // CommanderEditor
            // 
            this.CommanderEditor.Key = "CommanderEditor";
            this.CommanderEditor.Name = "CommanderEditor";
            this.CommanderEditor.Text = "Edit Using Action &Editor";
            this.CommanderEditor.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandEditor_Click);
            // 
            // CommandBlockEditor
            // 
            this.CommandBlockEditor.Key = "CommandBlockEditor";
            this.CommandBlockEditor.Name = "CommandBlockEditor";
            this.CommandBlockEditor.Text = "Edit Using Block Editor";
            this.CommandBlockEditor.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.CommandBlockEditor_Click);
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 327);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(240, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 327);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(240, 0);
            // 
            // ActionManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridActions);
            this.Controls.Add(this.TopRebar1);
            this.Name = "ActionManagerControl";
            this.Size = new System.Drawing.Size(240, 327);
            ((System.ComponentModel.ISupportInitialize)(this.gridActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
