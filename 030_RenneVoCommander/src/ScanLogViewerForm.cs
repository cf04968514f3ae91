/*
 * Keeps one shared log window that collects entries from scanner info events, scan completions and
 * action engine logs. Each entry becomes a LogItem holding an icon, a caption and its lines as
 * LogItemEntry objects. Items are appended to _gridData, which gridEX1 shows. Selecting a row
 * binds that item's lines to gridEX2. Init creates the shared instance and subscribes its
 * handlers, and ShowLog binds the list and slides the form into view. Closing hides the form
 * instead of disposing it and unbinds the list.
 */
namespace RenneVo.Commander
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Janus.Windows.GridEX;
    using RenneVo.Core;
    using RenneVo.Commander.Properties;

    public partial class ScanLogViewerForm : Form
    {

        /// <summary>
        /// LogItem.IsAction tests for Action. Scanner is used for entries from scanner info events
        /// and scan completions.
        /// </summary>
        public enum EntryTypes
        {
            Scanner,
            Action,
        }

        public class LogItemEntry
        {
            private string _entry;
            public string Entry
            {
                get
                {
                    return _entry;
                }
                set
                {
                    _entry = value;
                }
            }
            /// <summary>
            /// Lines starting with "*" are trimmed and kept flush. Other lines are trimmed and get
            /// a two-space indent. For example, " found x " becomes "  found x", while "*changed"
            /// stays "*changed". A null entry throws.
            /// </summary>
            public LogItemEntry(string entry)
            {
                _entry = string.Format("{0}{1}", entry.StartsWith("*") ? "" : "  ", entry.Trim());
            }
        }

        /// <summary>
        /// Wrapper for BindingList to display in GridEX
        /// </summary>
        public class LogItem
        {
            private Image _image;
            public Image Image
            {
                get
                {
                   return  _image;
                }
                set
                {
                    _image = value;
                }
            }
            string _caption;
            public EntryTypes EntryType { get; set; }

            public bool IsAction
            {
                get
                {
                    return EntryType == EntryTypes.Action;
                }
            }

            public virtual string Caption
            {
                get
                {
                    return _caption;
                }
                set
                {
                    _caption=value;   
                }
              }
            readonly BindingList<LogItemEntry> _entries = new BindingList<LogItemEntry>();
            public virtual BindingList<LogItemEntry> Entries
            {
                get
                {
                    return _entries;
                }
            }
            /// <summary>
            /// Each string is wrapped in a new LogItemEntry, so the indent rule is applied once,
            /// here.
            /// </summary>
            public LogItem(Image image, string caption, IEnumerable<string> entries, EntryTypes entryType)
            {
                _caption = caption;
                _image = image;
                this.EntryType = entryType;
                foreach (string s in entries)
                    _entries.Add(new LogItemEntry(s));
            }
        }
        /// <summary>
        /// The single shared instance used by the static Init and ShowLog.
        /// </summary>
        private static ScanLogViewerForm _form;
        /// <summary>
        /// Bound to bindingSource1 only while the form is shown. FormClosing sets the binding to
        /// null.
        /// </summary>
        readonly BindingList<LogItem> _gridData = new BindingList<LogItem>();

        public ScanLogViewerForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Any earlier instance is closed first, and then the three event handlers are attached to
        /// the new instance.
        /// </summary>
        public static void Init()
        {
            if (_form != null)
                _form.Close();
            _form = new ScanLogViewerForm();
            
            RenneVo.Core.CommanderServiceManager.Current.ScanComplete += _form.ScanCompleteHandler;
            RegWin.Scanner.ScannerInfoEvent += _form.ScannerInfoEventHandler;
            RenneVo.Core.ActionEngine.OnActionLogReady += _form.ActionLogReadyHandler;
        }

        private void ActionLogReadyHandler(object sender, ActionEngine.ActionLogReadyArgs e)
        {
            // The action engine may raise this off the UI thread. Invoke reruns the handler on the
            // UI thread, and the early return stops the off-thread call.
            if (InvokeRequired)
            {
                Invoke(new ActionEngine.ActionLogReadyHandler(ActionLogReadyHandler), new object[] { sender, e });
                return;
            }
            AddToActionLog(e);
        }





        /// <summary>
        /// If Init was never called, a bare form is created here with no event subscriptions. The
        /// data is rebound on every call, because closing clears the binding.
        /// </summary>
        public static void ShowLog()
        {
            if (_form == null)
                _form = new ScanLogViewerForm();
            _form.bindingSource1.DataSource = _form._gridData;
            _form.TopMost = CommanderOptions.Current.StayOnTop;
            _form.Location = new Point(-1000, -1000);
            _form.Show();
            Animate.ShowRight(_form, 20);

        }

        private void ScannerLogViewerForm_Load(object sender, EventArgs e)
        {


        }

        private void ScannerInfoEventHandler(object sender, RegWinScanner.ScannerInfoEventArgs e)
        {
            // The icon is chosen by exact match on the message text "Scanner Stopped".
            Image i = e.Message == "Scanner Stopped"
                          ? Resources.ScannerStopped.ToBitmap()
                          : Resources.Monitor.ToBitmap();
            // Always marked with an asterisk, with count 0 and duration 0. For example, the
            // caption is "*Log Entry: 9:05 AM (0 [0ms])".
            AddToScannerLog(i, new[] {e.Message}, true, 0, 0);
        }




        private void AddToActionLog(ActionEngine.ActionLogReadyArgs e)
        {
            // While hidden, once more than 200 items exist, the oldest is dropped before each add,
            // so the list stays at 201. While visible, it grows without limit.
            if (_gridData.Count > 200 && !Visible)
                _gridData.RemoveAt(0);
            List<string> entries = new List<string>();
            // The first line is the action ID. Each log entry follows as "TimePadded: Message".
            entries.Add(e.ActionID);
            foreach (ActionEngine.LogEntry s in e.ActionLogItems)
                entries.Add(s.TimePadded + ": " + s.Message);
            string caption = string.Format("{0}Log Entry: {1}", "  ", DateTime.Now.ToShortTimeString());
            // The action icon is resized to 16x16 before use.
            LogItem c = new LogItem(Utility.ResizeBitmap(Resources.ActionIcon.ToBitmap(), 16, 16), caption, entries.ToArray(),EntryTypes.Action);
            _gridData.Add(c);
            SelectLastRow(c);
        }

        /// <summary>
        /// showAsterisk sets the caption prefix: "*" or two spaces. For example, count 3 and 120 ms
        /// give "*Log Entry: 9:05 AM (3 [120ms])". The same 200-item cap applies here.
        /// </summary>
        private void AddToScannerLog(Image i, IEnumerable<string> messages, bool showAsterisk, int regWinCount, long durationMS)
        {
            if (_gridData.Count > 200 && !Visible)
                _gridData.RemoveAt(0);

            string caption = string.Format("{0}Log Entry: {1} ({2} [{3}ms])", showAsterisk? "*":"  ", DateTime.Now.ToShortTimeString(), regWinCount, durationMS);
            LogItem c = new LogItem(i, caption, messages,EntryTypes.Scanner);
            _gridData.Add(c);
            SelectLastRow(c);
        }

       

        public delegate void SelectLastRowDelegate(LogItem item);

        /// <summary>
        /// Selects the row of the given item when auto-select is on.
        /// </summary>
        /// <param name="item"></param>
        public void SelectLastRow(LogItem item)
        {
            // Same UI-thread marshalling as ActionLogReadyHandler.
            if (InvokeRequired)
            {
                Invoke(new SelectLastRowDelegate(SelectLastRow), new object[] { item });
                return;
            }
            // Selection only moves when the form is visible, auto-select is checked and Action
            // Only is unchecked. It is skipped when the grid has no row for the item.
            if (Visible && uiCheckBoxAutoSelect.Checked && !chkActionOnly.Checked)
            {
                GridEXRow row = gridEX1.GetRow(item);
                if (row != null)
                    gridEX1.Row = row.Position;
            }

          
        }

        private void ScanCompleteHandler(object sender, CommanderService.ScanCompleteEventArgs e)
        {
            // Scans with an empty trace log add no entry. AvailabilityChanged decides the
            // asterisk.
            if (e.TraceLog.Length > 0)
            {
                AddToScannerLog(Resources.Scanner.ToBitmap(), e.TraceLog, e.AvailabilityChanged, e.RegWinCount, e.DurationMS);
            }
        }
    
        private void gridEX1_LoadingRow(object sender, RowLoadEventArgs e)
        {
            string s = e.ToString();
            
            // Each row is expanded, and its Caption cell takes the LogItem's image.
            e.Row.Expanded = true; 
            e.Row.Cells["Caption"].Image = ((LogItem)e.Row.DataRow).Image;
            
        }

        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
            // Nothing is rebound when no row is selected.
            GridEXRow row = gridEX1.GetRow();
            if (row == null)
                return;
            LogItem m = (LogItem)row.DataRow;
            bindingSource2.DataSource = m.Entries;
            
        }

        private void gridEX1_Click(object sender, EventArgs e)
        {
            // Any click on the list turns auto-select off, so new entries no longer move the
            // user's selection.
            uiCheckBoxAutoSelect.Checked = false;
        }




        private void gridEX2_FormattingRow(object sender, RowLoadEventArgs e)
        {
            LogItemEntry lg = (LogItemEntry)e.Row.DataRow;
            // Every line not containing "Not Found" is drawn green, using a copy of gridEX1's row
            // style.
            if (!lg.Entry.Contains("Not Found"))
            {
                GridEXFormatStyle style = new GridEXFormatStyle(gridEX1.RowFormatStyle);
                style.ForeColor = Color.Green;
                e.Row.RowStyle = style;
            }
        }

        private void ScannerLogViewerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the instance alive, so its handlers keep collecting while
            // it is hidden. Unbinding stops grid updates until ShowLog rebinds.
            Hide();
            e.Cancel = true;
            _form.bindingSource1.DataSource = null;
        }

        private void linkLabelCopyToClipboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GridEXRow row = gridEX1.GetRow();
            if (row == null)
                return;
            LogItem m = (LogItem)row.DataRow;
            StringBuilder sb = new StringBuilder();
            // Each line is followed by "\n".
            foreach (LogItemEntry cg in m.Entries)
            {
                sb.Append(cg.Entry + "\n");
            }
            Clipboard.SetDataObject(sb.ToString());
           

        }

        private void chkActionOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Checking applies the first stored filter condition of gridEX1's root table.
            // Unchecking removes any filter.
            if (chkActionOnly.Checked)
            {
                 _form.gridEX1.RootTable.DynamicFiltering = InheritableBoolean.True;
                 _form.gridEX1.RootTable.ApplyFilter(_form.gridEX1.RootTable.StoredFilters[0].FilterCondition);
               
            }
            else
                _form.gridEX1.RootTable.RemoveFilter();
        }

        private void ScanLogViewerForm_Activated(object sender, EventArgs e)
        {
            // On activation, the last item is selected again under the same conditions as
            // SelectLastRow. A row at position -1 is ignored.
            if (Visible && uiCheckBoxAutoSelect.Checked && !chkActionOnly.Checked && _gridData.Count > 0)
            {
                GridEXRow row = gridEX1.GetRow(_gridData[_gridData.Count - 1]);
                if (row != null && row.Position!=-1)
                {
                    gridEX1.Row = row.Position; 
                }
            }
        }
    }
}
