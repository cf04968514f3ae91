/*
 * Lets a user draw a rectangle on any screen, scrapes the text inside it through one of two
 * service clients, and shows the text, its blocks, the time taken and the clients' log lines.
 * Closing a drawing form records the rectangle, finds the window under its centre and starts a
 * scrape. Scrape chains a coordinator thread that joins the previous run before calling
 * WaitThread. WaitThread reads the UI settings, starts the requested number of worker threads,
 * joins them and shows the first result. Workers serialize client calls by locking _client and
 * append to shared result and time lists, while log callbacks feed the view model and, during
 * filtering, a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using RenneVo.Common;
using TextScraperForm;
using RenneVo.Common.Logger;
using RenneVo.DMS.ServiceClient.TextScraperClient;
using RenneVo.DMS.ServiceClient.AccessibilityClient;
using System.Windows.Controls;
using System.Xml;
using RenneVo.DMS.Utilities;
using System.Windows.Input;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Interop;
using System.Windows.Media;
using System.Diagnostics;
using System.Drawing;

namespace TextScraperServiceForm
{
    public partial class MainWindow
    {
        #region Fields
        /// <summary>
        /// Holds one DrawForm per screen, so that closing any one of them can close all the others.
        /// </summary>
        private List<DrawForm> _drawForms = new List<DrawForm>();
        private DrawForm _drawForm;
        /// <summary>
        /// Holds the rectangle from the last finished drawing in screen coordinates; every worker
        /// copies it when it is created.
        /// </summary>
        private Rectangle _location = Rectangle.Empty;
        private TextScraperClient _client = TextScraperClient.Instance;
        private AccessibilityClient _accessibilityClient = AccessibilityClient.Instance;
        /// <summary>
        /// Filled by the workers of the current run under the lock on _client and cleared at the
        /// start of each WaitThread; only the first entry is shown.
        /// </summary>
        private List<TextResult> _allTextResults = new List<TextResult>();
        /// <summary>
        /// Holds the milliseconds measured by each worker, added in the same locked section as the
        /// results.
        /// </summary>
        private List<int> _allProcessTime = new List<int>();
        private Grid _topGrid;
        private HightlightRectangle _hightLightLocation = new HightlightRectangle();
        /// <summary>
        /// Holds the unfiltered log lines only while a text filter is active; null means
        /// LogCollection already shows everything.
        /// </summary>
        LogData[] _originalLogData;
        private object _sync = new object();
        /// <summary>
        /// The same id subscribes and unsubscribes both clients.
        /// </summary>
        Guid _subID = Guid.NewGuid();
        /// <summary>
        /// Holds the main window found under the centre of the drawn rectangle, used as the
        /// highlight target and for the DPI readings.
        /// </summary>
        IntPtr _topWindow = IntPtr.Zero;
        /// <summary>
        /// Holds the latest coordinator thread; each new run joins the one before it.
        /// </summary>
        private Thread _waitThread;
        /// <summary>
        /// Stays null until the configuration dialog first returns a value, and is then passed back
        /// into the dialog each time.
        /// </summary>
        AccessibilityConfiguration _accessibilityConfig;
        private MainWindowVM _vm;
        #endregion

        #region Constructor
        /// <summary>
        /// Binds the view model and subscribes both clients with _subID, routing Debug, Warning,
        /// Info and Error logs to the UI callback. Only the text scraper client has those types
        /// enabled here, and Verbose is not enabled for either.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            _vm = new MainWindowVM();

            DataContext = _vm;

            // If the content is not a Grid, _topGrid stays null and the expander handlers skip the
            // row resizing.
            _topGrid = this.Content as Grid;

            if (_client != null)
            {
                _client.Subscribe(_subID);
                _client.EnableLog(MessageType.Debug | MessageType.Warning | MessageType.Info | MessageType.Error);
                _client.SubcribeLogCallback(MessageType.Debug | MessageType.Warning | MessageType.Info | MessageType.Error, _uiLogger_OnReceiveLog);
            }
            if (_accessibilityClient != null)
            {
                _accessibilityClient.Subscribe(_subID);
                _accessibilityClient.SubcribeLogCallback(MessageType.Debug | MessageType.Warning | MessageType.Info | MessageType.Error, _uiLogger_OnReceiveLog);
            }
        }
        #endregion

        #region UI Event
        /// <summary>
        /// Opens a full-screen DrawForm on each monitor with its index, so the rectangle can be
        /// drawn on any screen. After the loop _drawForm refers to the last screen's form.
        /// </summary>
        private void _btnDraw_Click(object sender, RoutedEventArgs e)
        {
            int screenIndex = 0;
            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                _drawForm = new DrawForm(screen.Bounds.Left, screen.Bounds.Top, screen.Bounds.Width, screen.Bounds.Height, screenIndex);
                _drawForm.OnDrawFormClosed += _drawForm_OnDrawFormClosed;
                _drawForms.Add(_drawForm);
                _drawForm.Show();

                screenIndex++;
            }
        }

        /// <summary>
        /// Takes the rectangle from whichever form closed and closes and forgets every form. It
        /// then finds the target window and, on the UI thread, fills the four boxes and starts a
        /// scrape.
        /// </summary>
        void _drawForm_OnDrawFormClosed(object sender, EventArgs e)
        {
            _location = (sender as DrawForm).GetDrawLocation();
            Console.WriteLine(string.Format("{0} {1} {2} {3}", _location.Left, _location.Top, _location.Width, _location.Height));

            foreach (var drawForm in _drawForms)
                drawForm.Close();

            _drawForms.Clear();

            System.Drawing.Point middlePoint = new System.Drawing.Point();
            // The centre is the midpoint of each edge pair, for example Left 100, Right 300, Top
            // 50, Bottom 150 give the point (200, 100).
            middlePoint.X = (_location.Right + _location.Left) / 2;
            middlePoint.Y = (_location.Top + _location.Bottom) / 2;
            IntPtr windowHnd = Utility.WindowFromPoint(middlePoint.X, middlePoint.Y);

            // The window directly under the centre may be a child control, so it is mapped to its
            // main window before being stored.
            _topWindow = Win32.GetMainWindow(windowHnd);

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                _tbxLeft.Text = Convert.ToString(_location.Left);
                _tbxTop.Text = Convert.ToString(_location.Top);
                _tbxWidth.Text = Convert.ToString(_location.Width);
                _tbxHeight.Text = Convert.ToString(_location.Height);

                Scrape();
            }));
        }

        /// <summary>
        /// Moves the highlight to the selected block's rectangle inside the target window; a change
        /// that only removes the selection leaves the highlight where it was.
        /// </summary>
        private void _lstViewData_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems == null || e.AddedItems.Count == 0)
                return;

            BlockData block = e.AddedItems[0] as BlockData;
            _hightLightLocation.Handle = _topWindow;
            _hightLightLocation.Rect = block.Location;
        }

        private void _btnStopHook_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Releases subscriptions, the coordinator thread and the highlight before shutting the
        /// application down.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Release();
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => { Application.Current.Shutdown(); }));
        }

        /// <summary>
        /// Both clients may call this from other threads, so the line is queued onto the UI thread
        /// with BeginInvoke and the caller is not blocked.
        /// </summary>
        private void _uiLogger_OnReceiveLog(object sender, LogEventArgs e)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                LogData logData = new LogData { Message = e.Message, Type = e.Type };
                _vm.LogCollection.Add(logData);
                KeepInSnapshot(logData);
            }));
        }

        /// <summary>
        /// Dropping the snapshot as well means a filter typed afterwards starts from the now empty
        /// list.
        /// </summary>
        private void _btnClearLog_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                _vm.LogCollection.Clear();
                _originalLogData = null;
            }));
        }

        /// <summary>
        /// Each log-level checkbox toggles the same message type on both clients; the null checks
        /// cover either client singleton being absent.
        /// </summary>
        private void _checkError_Checked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.EnableLog(MessageType.Error);
            if (_accessibilityClient != null)
                _accessibilityClient.EnableLog(MessageType.Error);
        }

        private void _checkError_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.DisableLog(MessageType.Error);
            if (_accessibilityClient != null)
                _accessibilityClient.DisableLog(MessageType.Error);
        }

        private void _checkInfo_Checked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.EnableLog(MessageType.Info);
            if (_accessibilityClient != null)
                _accessibilityClient.EnableLog(MessageType.Info);
        }

        private void _checkInfo_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.DisableLog(MessageType.Info);
            if (_accessibilityClient != null)
                _accessibilityClient.DisableLog(MessageType.Info);
        }

        private void _checkDebug_Checked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.EnableLog(MessageType.Debug);
            if (_accessibilityClient != null)
                _accessibilityClient.EnableLog(MessageType.Debug);
        }

        private void _checkDebug_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.DisableLog(MessageType.Debug);
            if (_accessibilityClient != null)
                _accessibilityClient.DisableLog(MessageType.Debug);
        }

        private void _checkWarning_Checked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.EnableLog(MessageType.Warning);
            if (_accessibilityClient != null)
                _accessibilityClient.EnableLog(MessageType.Warning);
        }

        private void _checkWarning_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.DisableLog(MessageType.Warning);
            if (_accessibilityClient != null)
                _accessibilityClient.DisableLog(MessageType.Warning);
        }

        private void _checkVerbose_Checked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.EnableLog(MessageType.Verbose);
            if (_accessibilityClient != null)
                _accessibilityClient.EnableLog(MessageType.Verbose);
        }

        private void _checkVerbose_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_client != null)
                _client.DisableLog(MessageType.Verbose);
            if (_accessibilityClient != null)
                _accessibilityClient.DisableLog(MessageType.Verbose);
        }

        private void _btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearUI();
        }

        /// <summary>
        /// Collapsing fixes grid row 5 at 25 and hides the list inside the expander, and
        /// SizeToContent.Height lets the window shrink to fit. The grid must have at least six
        /// rows.
        /// </summary>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            this.SizeToContent = SizeToContent.Height;

            if (_topGrid != null)
            {
                GridLengthConverter gridLengthConverter = new GridLengthConverter();
                _topGrid.RowDefinitions[5].Height = (GridLength)gridLengthConverter.ConvertFrom("25");
            }

            Expander expander = sender as Expander;
            if (expander != null)
            {
                ListView listView = expander.Content as ListView;
                if (listView != null)
                {
                    listView.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Expanding gives row 5 star sizing again so the list takes the remaining height.
        /// </summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            this.SizeToContent = SizeToContent.Height;

            if (_topGrid != null)
            {
                GridLengthConverter gridLengthConverter = new GridLengthConverter();
                _topGrid.RowDefinitions[5].Height = (GridLength)gridLengthConverter.ConvertFrom("*");
            }

            Expander expander = sender as Expander;
            if (expander != null)
            {
                ListView listView = expander.Content as ListView;
                if (listView != null)
                {
                    listView.Visibility = Visibility.Visible;
                }
            }
        }

        private void Scrape()
        {
            // The previous thread is captured before the field is replaced, so the new thread
            // joins the old run and not itself.
            Thread previousThread = _waitThread;
            _waitThread = new Thread(() =>
            {
                // A new run waits for the previous one, so the shared result lists serve one run at a time.
                if (previousThread != null)
                    previousThread.Join();
                // Dropping the captured reference after the join keeps finished threads from
                // staying reachable through a chain of closures.
                previousThread = null;
                WaitThread();
            });
            _waitThread.Start();
        }

        private void _btnScrape_Click(object sender, RoutedEventArgs e)
        {
            Scrape();
        }

        private void _tbxTime_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any typed text containing a non-digit is marked handled and so rejected, keeping the
            // thread count box numeric.
            Regex regex = new Regex(@"[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Ticking All sets the four level boxes, whose own Checked handlers then enable those
        /// types on both clients; Verbose is not included.
        /// </summary>
        private void _checkAll_Checked(object sender, RoutedEventArgs e)
        {
            _checkDebug.IsChecked = true;
            _checkWarning.IsChecked = true;
            _checkInfo.IsChecked = true;
            _checkError.IsChecked = true;
        }

        private void _checkAll_Unchecked(object sender, RoutedEventArgs e)
        {
            _checkDebug.IsChecked = false;
            _checkWarning.IsChecked = false;
            _checkInfo.IsChecked = false;
            _checkError.IsChecked = false;
        }

        /// <summary>
        /// Runs on the UI thread and is the only user of _sync. The first non-empty filter
        /// snapshots the list, and each filter is then applied to the full snapshot, not to the
        /// previous result. For example, with "Start" and "Error x" logged, the filter "err" keeps
        /// only "Error x" because matching ignores case.
        /// </summary>
        private void _tbxFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            lock (_sync)
            {
                var expectedPattern = _tbxFilter.Text;
                if (!string.IsNullOrEmpty(expectedPattern))
                {
                    if(_originalLogData == null)
                        _originalLogData = _vm.LogCollection.ToArray();
                    // The list is refilled from the snapshot before it is filtered again.
                    if (_originalLogData != null && _originalLogData.Count() > 0)
                    {
                        _vm.LogCollection.Clear();
                        foreach (var logData in _originalLogData)
                            _vm.LogCollection.Add(logData);
                    }
                    for (int i = 0; i < _vm.LogCollection.Count; i++)
                    {
                        if (!_vm.LogCollection[i].Message.ToLower().Contains(expectedPattern.ToLower()))
                        {
                            _vm.LogCollection.RemoveAt(i);
                            // Stepping back re-checks the index that the next line moved into
                            // after the removal.
                            i--;
                        }
                    }
                }
                else
                {
                    // An empty filter puts the snapshot back and drops it, so new lines are again
                    // added to the list only.
                    _vm.LogCollection.Clear();
                    if (_originalLogData != null && _originalLogData.Count() > 0)
                    {
                        foreach (var logData in _originalLogData)
                            _vm.LogCollection.Add(logData);

                        _originalLogData = null;
                    }
                }
            }
        }

        private void _comboWindow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_client != null)
            {
                ComboBox box = sender as ComboBox;
                if (box.SelectedIndex > -1)
                {
                    // The combo index is cast straight to RedrawWindowType, so the item order in
                    // the combo must match the enum order.
                    RenneVo.Common.TextScraper.RedrawWindowType refreshType = (RenneVo.Common.TextScraper.RedrawWindowType)box.SelectedIndex;
                    _client.SetConfiguration(refreshType);
                }
            }
        }

        /// <summary>
        /// Index 0 selects the text scraper client, which enables the redraw combo and disables the
        /// accessibility settings; any other index does the reverse. The null checks cover the
        /// event firing while the XAML is still loading and later controls do not yet exist.
        /// </summary>
        private void _comboTech_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_comboTech.SelectedIndex == 0)
            {
                if (_btnAccessibilityConfig != null)
                    _btnAccessibilityConfig.IsEnabled = false;
                if (_comboWindow != null)
                    _comboWindow.IsEnabled = true;
                if (_gridControlTypes != null)
                    _gridControlTypes.IsEnabled = false;
            }
            else
            {
                if (_btnAccessibilityConfig != null)
                    _btnAccessibilityConfig.IsEnabled = true;
                if (_comboWindow != null)
                    _comboWindow.IsEnabled = false;
                if (_gridControlTypes != null)
                    _gridControlTypes.IsEnabled = true;
            }
        }

        /// <summary>
        /// The dialog starts from the current configuration; only when it reports HasValue is the
        /// new one kept and sent to the accessibility client.
        /// </summary>
        private void _btnAccessibilityConfig_Click(object sender, RoutedEventArgs e)
        {
            AccessibilityConfigurationWindow configWindow = new AccessibilityConfigurationWindow(_accessibilityConfig);
            configWindow.ShowDialog();
            if (configWindow.HasValue == true)
            {
                _accessibilityConfig = configWindow.Configuration;
                _accessibilityClient.SetAccessibilityConfiguration(_accessibilityConfig);
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// Turns the result metadata into blocks: each Block element at any depth yields its Value
        /// text and a rectangle from Location's Left, Top, Width and Height. For example, Value
        /// "OK" with 10, 20, 30, 40 gives LocationString "10 20 30 40". Any failure, such as bad
        /// XML, a missing child or a non-numeric number, discards every block and returns an empty
        /// list.
        /// </summary>
        private List<BlockData> XMLToBlocks(string xmlBlocks)
        {
            List<BlockData> blocks = new List<BlockData>();

            try
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, external resources referenced by the XML are not fetched.
                document.XmlResolver = null;
                document.LoadXml(xmlBlocks);
                XmlNodeList blockNodes = document.SelectNodes("//Block");

                if (blockNodes != null && blockNodes.Count > 0)
                {
                    foreach (XmlNode blockNode in blockNodes)
                    {
                        BlockData block = new BlockData();
                        block.Text = blockNode["Value"].InnerText;
                        XmlElement locationElement = blockNode["Location"];
                        block.Location = new Rectangle(Convert.ToInt32(locationElement["Left"].InnerText), Convert.ToInt32(locationElement["Top"].InnerText),
                            Convert.ToInt32(locationElement["Width"].InnerText), Convert.ToInt32(locationElement["Height"].InnerText));
                        block.LocationString = string.Format("{0} {1} {2} {3}", block.Location.Left, block.Location.Top, block.Location.Width, block.Location.Height);
                        blocks.Add(block);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                blocks.Clear();
            }

            return blocks;
        }

        /// <summary>
        /// The highlight is moved off screen to a 10 by 10 box at (-100, -100) instead of being
        /// closed, so it can be shown again on the next selection.
        /// </summary>
        private void ClearUI()
        {
            _vm.BlockCollection.Clear();
            _tbxResult.Text = string.Empty;
            _hightLightLocation.Rect = new Rectangle(-100, -100, 10, 10);
            _lblTime.Content = "0 ms";
        }

        /// <summary>
        /// Unsubscribes both clients and aborts the coordinator thread, writing any exception to
        /// the console. The client uninit and the highlight close after the try block run whether
        /// or not it threw.
        /// </summary>
        private void Release()
        {
            try
            {
                if (_client != null)
                {
                    _client.UnSubscribe(_subID);
                    _client.UnsubcribeLogCallback(_uiLogger_OnReceiveLog);
                }
                if (_accessibilityClient != null)
                {
                    _accessibilityClient.UnSubscribe(_subID);
                    _accessibilityClient.UnsubcribeLogCallback(_uiLogger_OnReceiveLog);
                }
                _waitThread.Abort();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            TextScraperClient.UnInit();
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => { _hightLightLocation.Close(); }));
        }

        /// <summary>
        /// Aborts the coordinator thread, then runs the full release and shuts the application down
        /// on the UI thread.
        /// </summary>
        private void Exit(object sender, EventArgs e)
        {
            try
            {
                _waitThread.Abort();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            Release();

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => { Application.Current.Shutdown(); }));
        }

        /// <summary>
        /// While a filter is active, a new line is also added to the snapshot so it is not lost.
        /// </summary>
        private void KeepInSnapshot(LogData logData)
        {
            // Concat builds a new array, so the snapshot grows by one line per call while a filter
            // is active.
            if (_originalLogData != null)
                _originalLogData = _originalLogData.Concat(new[] { logData }).ToArray();
        }

        /// <summary>
        /// Invoke blocks a worker until the line is added; when already on the UI thread, as from
        /// the DPI trace, the call runs directly.
        /// </summary>
        private void Trace(string message, MessageType messageType)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => 
            { 
                LogData logData = new LogData { Message = message, Type = messageType };
                _vm.LogCollection.Add(logData);
                KeepInSnapshot(logData);
            }));
        }

        /// <summary>
        /// Coordinates one scrape run on a background thread, so every read or write of controls
        /// goes through the dispatcher. Scrape has already joined the previous run before this
        /// starts.
        /// </summary>
        private void WaitThread()
        {
            List<Thread> threads = new List<Thread>();

            // Clearing happens before any worker of this run exists, so the lists hold only this
            // run's entries.
            _allTextResults.Clear();
            _allProcessTime.Clear();
            int numOfThread = 0;
            bool isRecognize = false, isSearchRegex = false, isSearchText = false;
            string searchText = string.Empty;

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() 
                =>
            {
                // A failed parse leaves numOfThread at 0, which starts no workers and ends in the
                // no-text message. With "3", three workers each scrape the same rectangle.
                int.TryParse(_tbxTime.Text, out numOfThread);
                isRecognize = _radioRecognize.IsChecked.Value;
                isSearchRegex = _radioSearchRegex.IsChecked.Value;
                isSearchText = _radioSearchText.IsChecked.Value;
                searchText = _tbxRegex.Text;
            }));

            // Only the first checked mode among recognize, regex and text is used; with none
            // checked, no worker starts.
            if (isRecognize)
            {
                for (int i = 0; i < numOfThread; i++)
                {
                    // Each worker gets its own parameter object, copying the rectangle and search
                    // text as they are now.
                    ScraperThreadParameter param = new ScraperThreadParameter()
                        { Location = this._location, SearchText = searchText };

                    var thread = new Thread(() => { RecognizeThread(param); });
                    threads.Add(thread);
                    thread.Start();
                }
            }
            else if (isSearchRegex)
            {
                for (int i = 0; i < numOfThread; i++)
                {
                    ScraperThreadParameter param = new ScraperThreadParameter()
                        { Location = this._location, SearchText = searchText };

                    var thread = new Thread(() => { FindRegexThread(param); });
                    threads.Add(thread);
                    thread.Start();
                }
            }
            else if (isSearchText)
            {
                for (int i = 0; i < numOfThread; i++)
                {
                    ScraperThreadParameter param = new ScraperThreadParameter()
                        { Location = this._location, SearchText = searchText };

                    var thread = new Thread(() => { FindTextThread(param); });
                    threads.Add(thread);
                    thread.Start();
                }
            }

            // Joining every worker guarantees the result lists are complete before they are read.
            foreach (var thread in threads)
                thread.Join();

            bool isTextScrape = false;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                isTextScrape = _comboTech.SelectedIndex == 0;
            }));
            // With no results, the message box is shown from this background thread and the
            // previous output stays on screen.
            if (_allTextResults.Count == 0)
            {
                MessageBox.Show("Error: Cannot detect any text");
                return;
            }
            else
            {
                // Results are added in the order workers acquired the lock, so this is the first
                // scrape to finish.
                TextResult textResult = _allTextResults.First();

                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    ClearUI();

                    // A recognize worker can add a null result; then the UI is only cleared and
                    // nothing else is shown.
                    if (textResult != null)
                    {
                        if (!textResult.Success)
                        {
                            // A failed result is logged as an Error line, queued to run after this
                            // callback returns.
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                LogData logData = new LogData { Message = textResult.Message, Type = MessageType.Error };
                                _vm.LogCollection.Add(logData);
                                KeepInSnapshot(logData);
                            }));
                        }
                        else
                        {
                            // On success, the plain text goes to the result box and the blocks
                            // parsed from the metadata fill the block list.
                            _tbxResult.Text = textResult.Value;
                            var blocks = XMLToBlocks(textResult.MetaData);
                            for (int j = 0; j < blocks.Count; j++)
                                _vm.BlockCollection.Add(blocks[j]);
                        }
                    }
                }));

                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    _lblTime.Content = Convert.ToString(string.Format("{0} ms", _allProcessTime.First()));
                }));
            }
        }

        /// <summary>
        /// Reads the technique on the UI thread and, on Windows 8.1 or later, logs the scale and
        /// DPI of the target window, desktop, system and this window. The scrape then runs inside
        /// the lock on _client, so workers of a run call the clients one at a time.
        /// </summary>
        private void RecognizeThread(ScraperThreadParameter param)
        {
            bool isTextScrape = false;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                isTextScrape = _comboTech.SelectedIndex == 0;

                if (Utility.IsWin81AndAbove())
                {
                    double scale = DPiHelpers.GetScreenScale(_topWindow);
                    float desktopDpi = Utility.GetWindowDpi(IntPtr.Zero);
                    int systemDpi = DPiHelpers.GetSystemDPI();
                    PROCESS_DPI_AWARENESS dpiState = DPiHelpers.GetDpiState(_topWindow);
                    float clientAppDpi = Utility.GetWindowDpi(new WindowInteropHelper(this).Handle);
                    Trace(string.Format("Screen Scale ratio: {0}, Desktop DPI {1}, System DPi {2} , clientAppDpi {3}, {4}", scale, desktopDpi, systemDpi, clientAppDpi, dpiState), MessageType.Info);
                }
            }));

            // TickCount is in milliseconds and is read inside the lock, so the time excludes
            // waiting for other workers.
            var startTime = 0;
            var finishTime = 0;
            lock (_client)
            {
                startTime = Environment.TickCount;

                string[] controlTypes = _vm.ControlTypes;
                // Index 0 uses the text scraper client. Otherwise the accessibility client is
                // used, restricted to the view model's control types when any are set.
                TextResult textResult = isTextScrape ? _client.ScrapeText(param.Location) :
                    (controlTypes != null && controlTypes.Any()) ? _accessibilityClient.ScrapeTextWithControlTypes(param.Location, controlTypes) :
                    _accessibilityClient.ScrapeText(param.Location);
                finishTime = Environment.TickCount;

                // This result is added even when it is null, while the regex and text workers skip
                // null results.
                _allTextResults.Add(textResult);
                _allProcessTime.Add(finishTime - startTime);
            }
        }

        /// <summary>
        /// Same locking and timing as RecognizeThread; the technique picks which client runs the
        /// regex search, and a null result is not stored though its time is.
        /// </summary>
        private void FindRegexThread(ScraperThreadParameter param)
        {
            bool isTextScrape = false;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                isTextScrape = _comboTech.SelectedIndex == 0;
            }));

            var startTime = 0;
            var finishTime = 0;
            lock (_client)
            {
                startTime = Environment.TickCount;
                TextResult textResult = null;
                if (isTextScrape)
                {
                    textResult = _client.ScrapeAndFindRegex(param.Location, param.SearchText); 
                }
                else
                {
                    textResult = _accessibilityClient.ScrapeAndFindRegex(param.Location, param.SearchText); ;
                }
                finishTime = Environment.TickCount;

                if (textResult != null)
                    _allTextResults.Add(textResult);
                _allProcessTime.Add(finishTime - startTime);
            }
        }

        /// <summary>
        /// Same as the regex worker but with a plain text search: the technique selects the client,
        /// and only non-null results are stored.
        /// </summary>
        private void FindTextThread(ScraperThreadParameter param)
        {
            bool isTextScrape = false;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                isTextScrape = _comboTech.SelectedIndex == 0;
            }));

            var startTime = 0;
            var finishTime = 0;
            lock (_client)
            {
                startTime = Environment.TickCount;
                TextResult textResult = isTextScrape ? _client.ScrapeAndFindText(param.Location, param.SearchText) :
                    _accessibilityClient.ScrapeAndFindText(param.Location, param.SearchText);
                finishTime = Environment.TickCount;

                if (textResult != null)
                    _allTextResults.Add(textResult);
                _allProcessTime.Add(finishTime - startTime);
            }
        }
        #endregion
    }
}
