/*
 * Shows a borderless menu beside a MagicButton that lists the action alerts for the button's
 * registered windows, plus a shortcuts entry, or a single status entry when there is nothing else
 * to list. ShowMenu builds a new form, positions and sizes it, and shows a busy image over the
 * grid while the items are bound. It then installs a global mouse hook and starts timer1, whose
 * tick removes the busy image and resizes the form to the real row count. A left press on a row is
 * remembered in MouseDown and run in Click after the form has closed, while a right press
 * highlights the alert's screen areas. Static fields (the click stopwatch, _nowShowing and
 * _showMenuInProgress) are shared by every instance, and closing the form unhooks the mouse,
 * clears NowShowing, hides highlights and re-enables the button's tip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.Commander.Properties;
using RenneVo.Core;
using RenneVo.Core.Hilighting;
using WindowsHook;
using RenneVo.Core.Scripting.Actions;
using RenneVo.Logging;

namespace RenneVo.Commander
{
    public partial class MagicButtonForm : Form
    {
        /// <summary>
        /// Times the last accepted ShowMenu call so that repeated clicks within one second are
        /// ignored.
        /// </summary>
        private static Stopwatch _lastClickStopwatch = new Stopwatch();
        private static MagicButtonForm _nowShowing;
        private MagicButton _magicButton;
        /// <summary>
        /// The constructor is private, so forms come only from ShowMenu or CreateHidden; the banner
        /// images and link text come from the current skin in AssetManager.
        /// </summary>
        private MagicButtonForm()
        {
            InitializeComponent();
            this.FormClosed += new FormClosedEventHandler(MagicButtonForm_FormClosed);
            this.LostFocus += MagicButtonForm_LostFocus;
            pictureBox1.Image = AssetManager.Current.MagicButtonBanner;
            pictureBox2.Image = AssetManager.Current.MagicButtonBannerSpacer;

            // The help link appears only when the skin supplies a URL, which
            // linkLabelWhatIsThis_LinkClicked later opens.
            linkLabelWhatIsThis.Visible = AssetManager.Current.MagicButtonWhatIsThisURL != null;

            linkLabelWhatIsThis.Text = AssetManager.Current.Provider.GetSkinningText("MagicButtonWhatIsThis");
        }

        void HookInstall()
        {
            HookManager.MouseDown += OnMouseDown;
        }

        void HookUninstall()
        {
            HookManager.MouseDown -= OnMouseDown;
        }

        /// <summary>
        /// Undoes what ShowMenu set up: removes the global hook, clears the shared NowShowing
        /// reference and the service flag, removes any highlight, and turns the button's tip back
        /// on after ShowMenu turned it off.
        /// </summary>
        void MagicButtonForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            HookUninstall();
            NowShowing = null;
            Application.DoEvents();
            _hilightManager.Hide();
            _magicButton.EnableTip(true);
        }

        private static bool _showMenuInProgress;
        /// <summary>
        /// Setting this also updates CommanderServiceManager.IsMagicButtonShowing, so assigning
        /// null here is how the service learns that no menu is open.
        /// </summary>
        public static MagicButtonForm NowShowing
        {
            set
            {
                CommanderServiceManager.Current.IsMagicButtonShowing = value != null;
                _nowShowing = value;
            }
            get { return _nowShowing; }
        }

        public MagicButton MagicButton
        {
            set
            {
                _magicButton = value;
            }
            get { return _magicButton; }
        }
        /// <summary>
        /// Drops the menu just below the button, or right-aligns or lifts it when it would run off
        /// the primary screen. For example, with a 24-wide button at X=1800, a 259-wide form and a
        /// screen right edge of 1920, 1800+259 exceeds 1920, so x=1824-1-259=1564. With a 20-high
        /// button at Y=1050, a 98-high form and a screen bottom of 1080, y starts at 1072, which
        /// does not fit, so it becomes 1072-1-118=953 and the menu sits just above the button.
        /// </summary>
        private static Point GetMenuLocation(MagicButton mb, Control form)
        {
            // Falls back to the mouse position when there is no button or the button has no
            // window.
            if (mb == null || mb.Window == null) return Cursor.Position;

            int x = mb.Location.X;
            if (x + form.Width > Screen.PrimaryScreen.Bounds.Right)
            {
                x = (x + mb.Size.Width) - 1 - form.Width;
            }
            else
            {
                x++;
            }
            int y = mb.Location.Y + mb.Size.Height + 2;
            if (y + form.Height > Screen.PrimaryScreen.Bounds.Bottom)
            {
                y = y - 1 - (form.Height + mb.Size.Height);
            }
            else
            {
                y--;
            }

            return new Point(x, y);
        }
        /// <summary>
        /// Returns a form bound to the button that is never shown, hooked or given rows, so
        /// ExecuteActionAlert can be called on it.
        /// </summary>
        public static MagicButtonForm CreateHidden(MagicButton mb)
        {
            MagicButtonForm form = new MagicButtonForm() { MagicButton = mb };
            return form;
        }

        public static void ShowMenu(MagicButton mb)
        {
            // Debounce: a call within 1000 ms of the previous accepted call does nothing, and each
            // accepted call restarts the timing.
            if (_lastClickStopwatch.IsRunning && _lastClickStopwatch.ElapsedMilliseconds <= 1000) return;
            _lastClickStopwatch.Reset();
            _lastClickStopwatch.Start();

            // While this is true, OnMouseDown swallows global clicks and plays a sound, so clicks
            // cannot close a menu that is still being built.
            _showMenuInProgress = true;
            // The banner image is read once and reused by every later menu.
            if (_magicButtonImage == null)
            {
                _magicButtonImage = AssetManager.Current.MagicButtonBanner;
            }
            MagicButtonForm form = new MagicButtonForm();

            mb.EnableTip(false);
            try
            {
                form.pictureBox1.Image = _magicButtonImage;
                form.Location = GetMenuLocation(mb, form);
                // The real items are not known yet, so the form is sized from the button's alert
                // count plus one; timer1_Tick resizes it to the grid's actual row count.
                form.SizeIt(mb.InitialAlertCount + 1);
                form.Show();
                // The busy image, pictureBox3, fills the same area as the grid and stays visible
                // until timer1_Tick hides it.
                form.Cursor = Cursors.AppStarting;
                form.MagicButton = mb;
                form.Activate();
                form.TopMost = true;
                Application.DoEvents();

                List<MenuItem> list = new List<MenuItem>();

                // Each action alert becomes one row whose caption is also its sort key; clicking
                // the row runs ActionClickHandler.
                foreach (ActionAlert action in CommanderServiceManager.Current.GetActionAlerts(mb.RegWins))
                {
                    MenuItem item = new MenuItem(
                                 AssetManager.Current.Provider.GetSkinningText("MagicButtonActionsRightClickToShowFields"),
                        action.Caption,
                        null,
                        action.Caption,
                        action.Image,
                        action,
                 form.ActionClickHandler);

                    list.Add(item);
                }

                // The shortcuts row is added only when the registered windows have at least one
                // shortcut.
                if (RwEventMonitor.GetShortcutsForRegWins(mb.RegWins).Length > 0)
                {
                    string txt = AssetManager.Current.Provider.GetSkinningText("MagicButtonShowShortcutsForThisWindow");
                    MenuItem item = new MenuItem("Shortcuts", txt, null, "1", Resources.ClickItSmall, null,
                        form.ShortcutNavHandler);
                    list.Add(item);
                }

                // When there are neither alerts nor shortcuts, a single status row is shown, and
                // clicking it only plays a sound.
                if (list.Count == 0)
                {
                    string txt = AssetManager.Current.Provider.GetSkinningText("MagicButtonNoActionsAreAvailable");
                    MenuItem item = new MenuItem("Status", txt, null, "1", Resources.Exclamation, null,
                        form.NoneClickHandler);
                    list.Add(item);
                }

                form._magicButton = mb;
                form.gridEX1.SetDataBinding(list, null);
                form.gridEX1.EnsureVisible(0);

                // The hook is installed only after the rows are bound, so a click anywhere outside
                // the menu from this point closes it.
                form.HookInstall();

                form.Show();
                Application.DoEvents();
                mb.Refresh();
                mb.MagicButtonForm = form;
                NowShowing = form;
                // The timer is not given an interval here or in the designer, so it fires after
                // the WinForms default interval and ends the busy phase.
                form.timer1.Start();
            }
            catch (ObjectDisposedException objectDisposedException)
            {
                // giving up.  Should not happen, here for safety
            }
            catch (Exception exception)
            {
                // Any other failure is reported and the half-built form is closed, which in turn
                // runs the FormClosed cleanup.
                ExceptionForm.ShowException(exception);
                if (!form.IsDisposed)
                {
                    form.Close();
                }
            }
            finally
            {
                // Cleared on every path so that the global hook stops swallowing clicks even when
                // the build fails.
                _showMenuInProgress = false;
            }
        }

        private void ShortcutNavHandler(MenuItem item)
        {
            ShortcutNavigatorForm.PromptToNavigate(_magicButton.RegWins);
        }

        /// <summary>
        /// Only record rows are handled: the item's 16x16 image and hint are copied into the
        /// "Image" and "Caption" cells defined by the design-time layout.
        /// </summary>
        private void gridEX1_LoadingRow(object sender, RowLoadEventArgs e)
        {
            if (e.Row.RowType == RowType.Record)
            {
                MenuItem item = (MenuItem)e.Row.DataRow;
                
                e.Row.Cells["Image"].Image = item.Image;
                e.Row.Cells["Caption"].ToolTipText = item.Hint;
            }
        }
        private void gridEX1_MouseLeave(object sender, EventArgs e)
        {
            _hilightManager.Hide();
        }
        /// <summary>
        /// Hovering makes the row under the pointer the current row, but only while no left press
        /// is pending, so the pressed row stays current until Click.
        /// </summary>
        private void gridEX1_MouseMove(object sender, MouseEventArgs e)
        {
            if (_clickedItem == null)
            {
                if (gridEX1.HitTest(e.X, e.Y) == GridArea.Row)
                {
                    int i = gridEX1.RowPositionFromPoint(e.X, e.Y);
                    gridEX1.Row = i;
                }
            }
        }

        public void NoneClickHandler(MenuItem item)
        {
            SoundManager.Current.PlayDoink();
        }

        private void SizeIt(int itemCount)
        {
            itemCount = itemCount < 3 ? 3 : itemCount;
            Height = 35 + (itemCount * 21);
            panel1.Height = 35 + (itemCount * 21);
            Logger.Log("MagicButton", itemCount + " alerts created with form size = " + Height);
            Logger.Log("MagicButton", "Panel1=" + Height);
        }

        /// <summary>
        /// Group headers get a bold copy of the row style; copying leaves the shared RowFormatStyle
        /// unchanged.
        /// </summary>
        private void gridEX1_FormattingRow(object sender, RowLoadEventArgs e)
        {
            if (e.Row.RowType == RowType.GroupHeader)
            {
                GridEXFormatStyle style = new GridEXFormatStyle(gridEX1.RowFormatStyle);
                style.FontBold = TriState.True;
                e.Row.RowStyle = style;
            }
        }

        /// <summary>
        /// Holds the row pressed by a non-right button. gridEX1_Click runs it, and any right press
        /// or press outside the rows clears it.
        /// </summary>
        MagicButtonForm.MenuItem _clickedItem;
        private void gridEX1_MouseDown(object sender, MouseEventArgs e)
        {
            if (gridEX1.HitTest(e.X, e.Y) == GridArea.Row)
            {
                // A right press never arms a click. On an action alert it highlights that alert's
                // rectangles, and on any other row it hides the highlight.
                if (e.Button == MouseButtons.Right)
                {
                    GridEXRow row = gridEX1.GetRow();
                    if (row == null) return;
                    MagicButtonForm.MenuItem item = (MagicButtonForm.MenuItem)row.DataRow;
                    if (item == null) return;
                    if (item.Value is ActionAlert && gridEX1.HitTest() != GridArea.GroupTotals)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        TopMost = false;
                        _hilightManager.Hilight(((ActionAlert)item.Value).GetHilightRectangles());
                        TopMost = true;
                        Cursor = Cursors.Default;
                    }
                    else _hilightManager.Hide();
                    _clickedItem = null;
                    return;
                }

                // The row is taken from the press position, not from the current row, so the item
                // that runs is the one under the pointer at press time.
                int index = gridEX1.RowPositionFromPoint(e.X, e.Y);
                GridEXRow gridRow = gridEX1.GetRow(index);
                _clickedItem = (MagicButtonForm.MenuItem)gridRow.DataRow;
            }
            else
            {
                _clickedItem = null;
            }
        }
        /// <summary>
        /// The hook is removed first, with any error ignored, and the form is closed and the
        /// message queue pumped before the item's handler runs. This means the menu is gone before
        /// the action starts, and the finally block closes it again if it is still open.
        /// </summary>
        private void gridEX1_Click(object sender, EventArgs e)
        {
            if (_clickedItem != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    HookUninstall();
                }
                catch
                {
                }
                try
                {
                    this.Close();
                    Application.DoEvents();
                    Cursor.Current = Cursors.Default;
                    _clickedItem.PerformClick();
                }
                finally
                {
                    if (!IsDisposed)
                    {
                        Close();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Moving the selection onto a row removes any highlight left by an earlier right press.
        /// </summary>
        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
            GridEXRow row = gridEX1.GetRow();
            if (row == null)
            {
                return;
            }
            _hilightManager.Hide();
        }

        private void linkLabelWhatIsThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Browser.Open(AssetManager.Current.MagicButtonWhatIsThisURL);
            Close();
        }

        /// <summary>
        /// Prefixes each message with the elapsed time from the commander's click stopwatch, so the
        /// numbered steps can be timed.
        /// </summary>
        private void RuntimeLog(string msg)
        {
            Logger.Log("MagicButtonForm", CommanderServiceManager.GetMagicButtonClickStopwatchElapsedMilliseconds() + ", " + msg);
        }

        /// <summary>
        /// Runs the first alert for the button's windows whose action key matches actionKey under
        /// Utility.CompareURI, going through the same ActionClickHandler as a menu click; if no
        /// alert matches, nothing runs.
        /// </summary>
        public void ExecuteActionAlert(MagicButton mb, string actionKey)
        {
            MenuItem actionToExecute = null;
            RuntimeLog("1");
            var alerts = CommanderServiceManager.Current.GetActionAlerts(mb.RegWins);
            RuntimeLog("2");
            foreach (ActionAlert action in alerts)
            {
                if (Utility.CompareURI(action.Action.Key, actionKey))
                {
                    actionToExecute = new MenuItem("Alerts (Right-Click for Hilight)",
                                                   action.Caption,
                                                   null,
                                                   action.Caption,
                                                   action.Image,
                                                   action,
                                                   ActionClickHandler);
                    break;
                }
            }
            RuntimeLog("3");
            if (actionToExecute != null)
            {
                actionToExecute.PerformClick();
            }
            RuntimeLog("4");
        }

        /// <summary>
        /// Closes the menu, then checks every ConditionForRegWin marker of the alert's window and
        /// stops with a message on the first one that fails. In AlvaDor attended mode it checks for
        /// changed assets first; if that check fails or the assets have changed, the alert runs
        /// with ExecuteWithNoAction instead of Execute. Exceptions are reported rather than
        /// rethrown.
        /// </summary>
        private void ActionClickHandler(MenuItem item)
        {
            try
            {
                // Resets the click stopwatch so the RuntimeLog timings that follow are measured
                // from this point.
                CommanderServiceManager.ResetMagicButtonClickStopwatch();
                RuntimeLog("ActionClickHandler 1");
                this.Close();
                Application.DoEvents();
                RuntimeLog("ActionClickHandler 2");
                _actionAlertTarget = (ActionAlert)item.Value;
                RegWin regWin = _actionAlertTarget.GetAssociatedRegWin();
                // Markers of any other type are not validated.
                foreach (Marker marker in regWin.Markers)
                {
                    if (marker.Type == MarkerTypes.ConditionForRegWin)
                    {
                        NodeLink nodelink = marker.GetNodeLink();
                        string message;
                        if (!marker.NodeValidator.IsValid(nodelink, regWin, out message))
                        {
                            MessageBox.Show(regWin, WordWrap.Wrap(regWin.DeferredMessage, 80), "Action Cannot Run...", MessageBoxButtons.OK);
                            return;
                        }
                    }
                }

                if (AssetManager.Current.Provider.IsAlvaDorAttended())
                {
                    // The API key is stored as a parameter of this action before the asset check,
                    // so it is already set by the time the action runs.
                    ActionParameterStorage.Current.SetValue(_actionAlertTarget.Action.Key, "__AlvaDorAPIKey", AlvaDorAppsClientManager.ApiKey, true);

                    var response = AlvaDorAppsClientManager.Current.IsAssetsChanged();
                    if (!response.Success)
                    {
                        SlideUpMessageBox.ShowMessageRight(response.ResponseMessage);
                        _actionAlertTarget.ExecuteWithNoAction();
                        return;
                    }
                    // When new assets exist, they are downloaded and the registered assets are
                    // reloaded; the user is asked to click again rather than having the action
                    // run.
                    if (response.IsAssetsChanged)
                    {
                        SlideUpMessageBox.ShowMessageRight("New Automation Assets are available and will be downloaded. Please click the Magic Button again once assets are downloaded", MessageBoxButtons.OK, "Updating Automation Assets");
                        DownloadAssetsResponse isAddDownload = AlvaDorAppsClientManager.Current.UpdateAssets(response);
                        if (!isAddDownload.Success)
                        {
                            SlideUpMessageBox.ShowMessageRight(isAddDownload.ResponseMessage);
                        }
                        AssetManager.ResetRegisteredAssetsAndReload();
                        _actionAlertTarget.ExecuteWithNoAction();
                        return;
                    }
                }

                RuntimeLog("ActionClickHandler 3");
                _actionAlertTarget.Execute();
            }
            catch (Exception exception)
            {
                ExceptionForm.ShowException(exception);
            }
        }
        /// <summary>
        /// Global mouse-down hook, checked in this order: swallow the click while a menu is being
        /// built, unhook if this form is already disposed, ignore the click while SuppressKey is
        /// held, and marshal to the UI thread. Only then is the click point, treated as screen
        /// coordinates, tested against the form bounds; a press outside the form closes it.
        /// </summary>
        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (_showMenuInProgress)
            {
                ((MouseEventExtArgs)e).Handled = true;
                SoundManager.Current.PlayDoink();
                return;
            }
            if (IsDisposed)
            {
                HookUninstall();
                return;
            }
            if (SuppressKey.IsPressed)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new MouseEventHandler(OnMouseDown), sender, e);
                return;
            }
            
            // need to do hit-testing entirely in client space
            Point client = PointToClient(new Point(e.X, e.Y));
            if (client.X < 0 || client.Y < 0 || client.X > Width || client.Y > Height)
            { 
                Close();
            }
        }

        /// <summary>
        /// Losing focus also closes the menu, so clicking another window dismisses it even without
        /// the hook.
        /// </summary>
        private void MagicButtonForm_LostFocus(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// One highlighter per form; it is hidden on mouse leave, on selection change and when the
        /// form closes.
        /// </summary>
        private readonly HilightManager _hilightManager = new HilightManager(Color.Firebrick, false, 0.0);
        private ActionAlert _actionAlertTarget;
        private bool _hooked;

        public bool Hooked
        {
            set { _hooked = value; }
            get { return _hooked; }
        }

        private void MagicButtonForm_Load(object sender, EventArgs e)
        {
        }

        public delegate void MenuClickHandler(MenuItem item);

       

        private void MagicButtonForm_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Row object bound to the grid. Group, Caption and SortBy are plain data, Value carries
        /// the payload, such as an ActionAlert or null, and the handler given at construction is
        /// what PerformClick calls.
        /// </summary>
        public class MenuItem
        {
            string _caption;
            string _group;
            private Image _image;
            object _value;
            private readonly MenuClickHandler _handler;
            private string _sortBy;
            private string _PlugIn;
            private string _hint;

            public MenuItem(string group, string caption, string hint, string sortBy, Image image,
                            object value, MenuClickHandler handler)
            {
                this.Group = group;
                this.Caption = caption;
                this.SortBy = sortBy;
                this.Image = image;
                this.Value = value;
                this.Hint = hint;
                _handler = handler;
            }

            /// <summary>
            /// Does nothing when the item was created without a handler.
            /// </summary>
            public void PerformClick()
            {
                if (_handler != null)
                    _handler(this);
                
            }

            public string SortBy
            {
                get { return _sortBy; }
                set { _sortBy = value; }
            }
            public string Caption
            {
                get { return _caption; }
                set { _caption = value; }
            }
            public string PlugIn
            {
                get { return _PlugIn; }
                set { _PlugIn = value; }
            }
            public Image Image
            {
                get { return _image; }
                // Every image assigned here is cast to Bitmap and scaled to 16x16 before it is
                // stored.
                set { _image = Utility.ResizeBitmap((Bitmap)value, 16, 16); }
            }
            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }
            public string Group
            {
                get { return _group; }
                set { _group = value; }
            }
            
            public string Hint
            {
                get { return _hint; }
                set { _hint = value; }
            }
        }

        private static Image _magicButtonImage;

        /// <summary>
        /// Runs once per ShowMenu because the timer is stopped first. It hides the busy image to
        /// reveal the grid, clears the selection so no row starts highlighted, resizes the form to
        /// the real row count, for example 2 rows give the minimum 3 rows and 35+63=98 pixels, and
        /// reasserts NowShowing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            this.pictureBox3.Visible = false;
            Cursor = Cursors.Default;
            Show();
            gridEX1.SelectedItems.Clear();
            Application.DoEvents();
            Refresh();
            Activate();
            SizeIt(gridEX1.RowCount);
            NowShowing = this;
            Application.DoEvents();
        }
    }
}
