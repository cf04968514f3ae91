/*
 * Script-facing wrapper around one RegWin. It exposes the window's settings and builds
 * SnippetInfo, MappingInfo, MarkerInfo and ClickItInfo wrappers on each request. It also creates
 * ScreenLinks from paths or screen points and drives the window's position and window state. Scan
 * runs the RegWin's scan and logs the outcome with its timing, and reading IsAvailable triggers
 * such a scan first. Setting ActiveScanning to true starts a nested Scanner whose background
 * thread rescans every ScanInterval milliseconds. When availability changes between two scans, it
 * raises ActiveScanningAvailabilityChanged on the SynchronizationContext captured when the scanner
 * was created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Media;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;
using System.Threading;

using System.Drawing.Drawing2D;
using RenneVo.Logging;

namespace RenneVo.Scripting.Actions
{
    public class RegWinInfo : IScreenLinkProvider
    {
        private readonly RegWin _regWin;
        private readonly AppspaceInfo _appspaceInfo;
        readonly ActionContext _context;

        internal RegWinInfo(RegWin regWin, AppspaceInfo appspaceInfo, ActionContext context)
        {
            // Only regWin is checked; appspaceInfo and context are stored as given.
            if (regWin == null) { throw new Exception("Cannot create RegWinInfo for null regWin"); }
            _regWin = regWin;
            _context = context;
            _appspaceInfo = appspaceInfo;
        }

        /// <summary>
        /// Delegates to RegWin.ClearInstanceCaches. Reload below delegates to RegWin.Reload.
        /// </summary>
        public void Reset()
        {
            _regWin.ClearInstanceCaches();
        }

        public void Reload()
        {
            _regWin.Reload();
        }

        /// <summary>
        /// Every exception is swallowed, so this call never fails. That includes the
        /// NullReferenceException raised when GetRootScreenLink returns null because the RegWin has
        /// no root node link.
        /// </summary>
        public void WaitForInputIdle()
        {
            try
            {
                this.GetRootScreenLink().WaitForInputIdle();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds new wrappers on every call; unlike AppspaceInfo, nothing here is cached.
        /// </summary>
        public SnippetInfo[] GetSnippets()
        {
            List<SnippetInfo> result = new List<SnippetInfo>();
            foreach (Snippet snippet in _regWin.Snippets)
            {
                result.Add(new SnippetInfo(snippet, this, _context));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Interval, in milliseconds, that the Scanner thread passes to Thread.Sleep before each
        /// scan. Zero or a negative value throws, so the default of 2000 stays until a positive
        /// value is set.
        /// </summary>
        public int ScanInterval
        {
            get { return _scanInterval; }
            set {
                if (value <= 0) { throw new Exception("Scan Interval must be greater than zero"); } else { _scanInterval = value; }
            }
        }

        private int _scanInterval = 2000;

        #region Active Scanning support

        /// <summary>
        /// Raised only by the Scanner, and only when two consecutive scans disagree on
        /// availability; the first scan never raises it.
        /// </summary>
        public event EventHandler ActiveScanningAvailabilityChanged;
        /// <summary>
        /// Invokes the handlers with this instance as sender; does nothing when no handler is
        /// attached.
        /// </summary>
        private void FireActiveScannerEvent()
        {
            if (this.ActiveScanningAvailabilityChanged != null)
                ActiveScanningAvailabilityChanged.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Non-null exactly while ActiveScanning reports true.
        /// </summary>
        private Scanner _activeScanner = null;
        /// <summary>
        /// Owns the background scanning thread for one RegWinInfo. Every scanner is also listed in
        /// the static _allScanners, which lets DestroyAll and IsScanningForRegWin reach the
        /// scanners of all RegWinInfo instances.
        /// </summary>
        internal class Scanner
        {
            private SynchronizationContext _ctx;
            private Thread _activeScanningThread;
            private RegWinInfo _regWinInfo;
            /// <summary>
            /// The constructor has already started the thread by the time the scanner is added to
            /// the shared list.
            /// </summary>
            internal static Scanner Create(RegWinInfo regWinInfo)
            {
                Scanner result = new Scanner(regWinInfo);
                _allScanners.Add(result);
                return result;
            }

            /// <summary>
            /// Removes the scanner from the shared list and aborts its thread. Nulling the thread
            /// reference makes a second Destroy on the same scanner skip the abort.
            /// </summary>
            public static void Destroy(Scanner scanner)
            {
                _allScanners.Remove(scanner);
                if (scanner._activeScanningThread != null)
                {
                    scanner._activeScanningThread.Abort();
                    scanner._activeScanningThread = null;
                }
            }

            public static List<Scanner> _allScanners = new List<Scanner>();

            /// <summary>
            /// Iterates a snapshot array because Destroy removes items from _allScanners. Removing
            /// from a List during foreach over it throws InvalidOperationException.
            /// </summary>
            public static void DestroyAll()
            {
                foreach (Scanner scanner in _allScanners.ToArray())
                {
                    Scanner.Destroy(scanner);
                }
            }

            /// <summary>
            /// Captures SynchronizationContext.Current of the thread that turned ActiveScanning on.
            /// When that is a UI thread, the change event is later raised back on it. The thread is
            /// a background thread, so it does not keep the process alive.
            /// </summary>
            private Scanner(RegWinInfo regWinInfo)
            {
                _regWinInfo = regWinInfo;
                _ctx = SynchronizationContext.Current;
                _activeScanningThread = new Thread(new ThreadStart(this.ScanLoop));

                _activeScanningThread.SetApartmentState(ApartmentState.STA); 

                _activeScanningThread.Name = "RegWinInfo ActiveScanning " + _regWinInfo.ID;
                _activeScanningThread.IsBackground = true;
                _activeScanningThread.Start();

            }

            /// <summary>
            /// Each round sleeps first and scans afterwards, so the first scan comes one interval
            /// after start. firstFlag suppresses an event for that first result. Example with the
            /// default 2000 ms: the first scan near 2 s returns false with no event, and a second
            /// scan near 4 s returning true fires the event. The loop only ends when the thread is
            /// aborted.
            /// </summary>
            private void ScanLoop()
            {
                bool firstFlag = true;
                bool oldValue = false;
                while (true)
                {
                    if (_regWinInfo.ScanInterval > 0)
                    {
                        Thread.Sleep(_regWinInfo.ScanInterval);
                    }
                    bool newValue = _regWinInfo.Scan();
                    if (!firstFlag && newValue != oldValue)
                    {
                        // Send blocks the scanner thread until the handlers finish on the captured
                        // context. Without a context, the handlers run directly on the scanner
                        // thread.
                        if (_ctx != null)
                        {
                            _ctx.Send(delegate
                            {
                                _regWinInfo.FireActiveScannerEvent();
                            }, null);
                        }
                        else
                        {
                            _regWinInfo.FireActiveScannerEvent();
                        }
                    }
                    oldValue = newValue;
                    firstFlag = false;
                }
            }

            /// <summary>
            /// Matches by RegWin reference across every live scanner. It works on a snapshot so
            /// that concurrent Create or Destroy calls do not disturb the enumeration.
            /// </summary>
            public static bool IsScanningForRegWin(RegWin regWin)
            {
                foreach (Scanner scanner in _allScanners.ToArray())
                {
                    if (scanner._regWinInfo._regWin == regWin) { return true; }
                }
                return false;
            }
        }

        /// <summary>
        /// Setting true while a scanner exists keeps that scanner, and setting false when none
        /// exists does nothing, so at most one scanner belongs to each wrapper.
        /// </summary>
        public bool ActiveScanning
        {
            get { return _activeScanner != null; }
            set
            {
                if (value)
                {
                    if (_activeScanner == null)
                    {
                        _activeScanner = Scanner.Create(this);
                    }
                }
                else
                {
                    if (_activeScanner != null)
                    {
                        Scanner.Destroy(_activeScanner);
                        _activeScanner = null;
                    }

                }
            }
        }

        #endregion

        /// <summary>
        /// Creates one new MappingInfo per mapping, in the RegWin's order.
        /// </summary>
        public MappingInfo[] GetMappings()
        {
            List<MappingInfo> result = new List<MappingInfo>();
            foreach (Mapping mapping in this._regWin.Mappings)
            {
                result.Add(new MappingInfo(mapping, this, _context));
            }
            return result.ToArray();
        }

        public MarkerInfo[] GetMarkers()
        {
            List<MarkerInfo> result = new List<MarkerInfo>();
            foreach (Marker marker in _regWin.Markers)
            {
                result.Add(new MarkerInfo(marker, this, _context));
            }
            return result.ToArray();
        }

        public ClickItInfo[] GetClickIts()
        {
            List<ClickItInfo> result = new List<ClickItInfo>();
            foreach (ClickIt ci in _regWin.ClickIts)
            {
                result.Add(new ClickItInfo(ci, this, _context));
            }
            return result.ToArray();
        }

        public string Key { get { return _regWin.Key; } }
        public bool ShowButton { get { return _regWin.ShowButton; } }
        public string TitlebarText { get { return _regWin.TitleBarText; } }
        public bool TitlebarIncludesRegex { get { return _regWin.TitleBarIncludesRegex; } }
        public string ClassName { get { return _regWin.ClassName; } }
        public string ProcessName { get { return _regWin.ProcessName; } }

        /// <summary>
        /// Times the RegWin scan with a Stopwatch and logs the ID, the scan result, the elapsed
        /// milliseconds and any error text, e.g. "Scanning for RegWin Main...&lt;result&gt; (35)
        /// [&lt;error&gt;]". It returns RegWin.IsAvailable after the scan rather than the scan
        /// result. Any exception is logged at Debug level and yields false.
        /// </summary>
        public bool Scan()
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                string error;
                RegWinScanResult scanResult = _regWin.Scan(false, out error);
                sw.Stop();
                this._context.AddToLog(String.Format("Scanning for RegWin {0}...{1} ({2}) [{3}]", _regWin.ID, scanResult,
                    sw.ElapsedMilliseconds, error), true);
                return _regWin.IsAvailable;
            }
            catch (Exception e)
            {
                this._context.AddToLog(String.Format("Scanning Exception for RegWin {0}: {1}", _regWin.ID, e.Message), LogLevel.Debug, false);
                return false;
            }
        }

        /// <summary>
        /// Every read performs a full Scan, with its cost and a log entry, before reporting
        /// availability.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                this.Scan();
                return _regWin.IsAvailable;
            }
        }

        public string ID { get { return _regWin.ID; } }
        public string Description { get { return _regWin.Description; } }
        public string Application { get { return _regWin.Application; } }

        internal RegWin GetRegWin() { return _regWin; }

        /// <summary>
        /// Returns a wrapper for the first mapping whose XModel URL Utility.CompareURI matches. If
        /// none matches, it throws an ActionException.
        /// </summary>
        public MappingInfo GetMappingByURI(string xModelURI)
        {
            foreach (Mapping map in _regWin.Mappings)
            {
                if (Utility.CompareURI(map.GetXModel().URL, xModelURI)) { return new MappingInfo(map, this, _context); }
            }
            throw new ActionException("No matching mappings found for " + xModelURI);
        }

        /// <summary>
        /// Compares mapping IDs case-insensitively, whereas GetClickIt and GetMarker compare IDs
        /// exactly.
        /// </summary>
        public MappingInfo GetMappingByID(string mappingID)
        {
            foreach (Mapping map in _regWin.Mappings)
            {
                if (map.ID.ToLower() == mappingID.ToLower()) { return new MappingInfo(map, this, _context); }
            }
            throw new ActionExceptionInvalidID(_regWin, "Mapping", mappingID);
        }

        /// <summary>
        /// Looks up by key in the Snippets collection and throws ActionExceptionInvalidID when the
        /// key is absent.
        /// </summary>
        public SnippetInfo GetSnippet(string snippetID)
        {
            if (_regWin.Snippets.ContainsKey(snippetID))
            {
                return new SnippetInfo(_regWin.Snippets.GetByKey(snippetID), this, _context);
            }
            else
            {
                throw new ActionExceptionInvalidID(_regWin, "Snippet", snippetID);
            }
        }

        /// <summary>
        /// Returns null, not an exception, when the RegWin reports no focused node link;
        /// GetRootScreenLink behaves the same for a missing root.
        /// </summary>
        public ScreenLink GetFocusedScreenLink()
        {
            NodeLink link = _regWin.GetFocusedNodeLink();
            if (link == null) { return null; }
            return new ScreenLink(link, _regWin);
        }

        public ScreenLink GetRootScreenLink()
        {
            NodeLink link = _regWin.GetRootNodeLink();
            if (link == null) { return null; }
            return new ScreenLink(link, _regWin);
        }

        /// <summary>
        /// As an IScreenLinkProvider, a RegWin stands for its root screen link.
        /// </summary>
        ScreenLink IScreenLinkProvider.GetScreenLink()
        {
            return this.GetRootScreenLink();
        }

        RegWinInfo IScreenLinkProvider.RegWinInfo
        {
            get { return this; }
        }

        public ClickItInfo GetClickIt(string clickItID)
        {
            foreach (ClickIt ci in _regWin.ClickIts)
            {
                if (ci.ID == clickItID)
                {
                    return new ClickItInfo(ci, this, _context);
                }
            }
            throw new ActionExceptionInvalidID(_regWin, "ClickIt", clickItID);
        }

        /// <summary>
        /// Markers flagged Skip are passed over, so their IDs cannot be found. Matching is exact
        /// and case-sensitive.
        /// </summary>
        public MarkerInfo GetMarker(string markerID)
        {
            for (int i = 0; i < _regWin.Markers.Count; i++)
            {
                if (_regWin.Markers[i].Skip) { continue; }
                if ((_regWin.Markers[i]).ID == markerID) { return new MarkerInfo(_regWin.Markers[i], this, _context); }
            }
            throw new ActionExceptionInvalidID(_regWin, "Marker", markerID);
        }

        public AppspaceInfo GetAppspace()
        {
            return _appspaceInfo;
        }

        /// <summary>
        /// Any failure, including a null node link, becomes an ActionException that quotes the
        /// path; the inner exception's message is not carried over.
        /// </summary>
        public ScreenLink CreateScreenLink(string path)
        {
            try
            {
                NodeLink link = _regWin.GetNodeLink(path, null, true, null, false);
                if (link == null) { throw new Exception("Failed here"); }
                return new ScreenLink(link, _regWin);
            }
            catch (Exception)
            {
                throw new ActionException("Could not create ScreenLink for path: '" + path + "'");
            }
        }

        /// <summary>
        /// Screen (not window) position
        /// </summary>
        public Rectangle GetPosition()
        {
            // Reads the rectangle directly from the RegWin's window without scanning first.
            return this._regWin.Window.GetWindowRectangle();
        }


        /// <summary>
        /// Screen (not window) position
        /// </summary>
        public void SetPosition(Point? location, Size? size)
        {
            // A null argument keeps the current value. For example, SetPosition(null, new
            // Size(800, 600)) keeps the window's X and Y and only resizes it. Afterwards the call
            // waits up to 1000 ms for the owning process to go idle. WaitForInputIdle throws for
            // processes without a message loop, and that exception is ignored.
            Rectangle pos = this._regWin.Window.GetWindowRectangle();
            if (location == null) { location = new Point(pos.X, pos.Y); };
            if (size == null) { size = new Size(pos.Width, pos.Height); }
            this._regWin.Window.SetWindowPosition(location.Value, size.Value);
            Process process = Process.GetProcessById(this._regWin.Window.ProcessId);
            try
            {
                process.WaitForInputIdle(1000);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Walks the markers from last to first, so where rectangles overlap, a later marker wins.
        /// The first marker containing the point anchors the node lookup under its ID. If no marker
        /// contains the point, the lookup starts from the root node link under the name "Root". Any
        /// failure becomes an ActionException quoting the point.
        /// </summary>
        public ScreenLink CreateScreenLink(Point p)
        {
            try
            {
                for (int i = _regWin.Markers.Count - 1; i >= 0; i--)
                {
                    Marker marker = _regWin.Markers[i];
                    if (Utility.IsPointInRectangle(p, marker.GetRectangle()))
                    {
                        NodeLink link = RenneVo.Core.NodeLink.GetNodeLinkAtPoint(p, marker.GetNodeLink(), marker.ID, new NodeLink.ResolveAnchorDelegate(_regWin.ResolveAnchor), _regWin);
                        if (link == null) { throw new Exception("Failed here"); }
                        return new ScreenLink(link, _regWin);
                    }
                }

                NodeLink linkRW = RenneVo.Core.NodeLink.GetNodeLinkAtPoint(p, _regWin.GetRootNodeLink(), "Root", new NodeLink.ResolveAnchorDelegate(_regWin.ResolveAnchor), _regWin);
                if (linkRW == null) { throw new Exception("Failed here"); }
                return new ScreenLink(linkRW, _regWin);
            }
            catch (Exception)
            {
                throw new ActionException("Could not create ScreenLink for point: '" + p + "'");
            }
        }

        public void BringToFront()
        {
            this.BringToFront(false);
        }

        /// <summary>
        /// With activate true, the call goes through the root node link's BringWindowToTop;
        /// otherwise it goes through RegWin.BringToFront.
        /// </summary>
        public void BringToFront(bool activate)
        {
            if (activate)
            {
                _regWin.GetRootNodeLink().BringWindowToTop();
            }
            else
            {
                _regWin.BringToFront();
            }
        }

        /// <summary>
        /// The macro and its elapsed time are logged before success is checked, so failed macros
        /// are logged too. A failure then throws with the engine's LastMacroError.
        /// </summary>
        public void ExecuteMacro(string macro)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            MacroEngine runner = new MacroEngine();
            bool success = runner.Execute(macro, this._regWin, _regWin.GetRootNodeLink(), true, true);
            sw.Stop();
            this._context.AddToLog(String.Format("Executed macro in " + sw.ElapsedMilliseconds + " ms:\"{0}\"",macro), true, false);
            if (!success) { throw new Exception(runner.LastMacroError); }
        }

        public void Minimize()
        {
            this.Minimize(false);
        }

        /// <summary>
        /// Checks RegWin.IsAvailable as left by the last scan, without rescanning. A null target
        /// window is silently ignored, and a RegWin that is not available throws. Maximize and
        /// Normalize follow the same pattern.
        /// </summary>
        public void Minimize(bool targetMainModule)
        {
            if (this._regWin.IsAvailable)
            {
                Win32Window window = targetMainModule ? this.GetMainModule() : this._regWin.Window;
                if (window != null) { window.Minimize(); }
            }
            else
            {
                throw new Exception("Window cannot be minimized - RegWin not found");
            }
        }

        public void Maximize()
        {
            this.Maximize(false);
        }

        public void Maximize(bool targetMainModule)
        {
            if (this._regWin.IsAvailable)
            {
                Win32Window window = targetMainModule ? this.GetMainModule() : this._regWin.Window;
                if (window != null) { window.Maximize(); }
            }
            else
            {
                throw new Exception("Window cannot be maximized - RegWin not found");
            }
        }

        public void Normalize()
        {
            this.Normalize(false);
        }

        public void Normalize(bool targetMainModule)
        {
            if (this._regWin.IsAvailable)
            {
                Win32Window window = targetMainModule ? this.GetMainModule() : this._regWin.Window;
                if (window != null) { window.Normalize(); }
            }
            else
            {
                throw new Exception("Window cannot be normalized - RegWin not found");
            }
        }

        /// <summary>
        /// Always reads the main-module window; a null window or any exception yields false.
        /// </summary>
        public bool IsMaximized
        {
            get
            {
                try
                {
                    Win32Window window = GetMainModule();
                    return window == null ? false : window.Maximized;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the window itself when it is the main module or its process names none (Mono
        /// names no main window on Linux), otherwise its MainModule; null when no window is attached.
        /// </summary>
        private Win32Window GetMainModule()
        {
            if (this._regWin.Window == null) { return null; }
            return this._regWin.Window.IsMainModule || this._regWin.Window.MainModuleHandle == IntPtr.Zero ? this._regWin.Window : this._regWin.Window.MainModule;
        }

        public bool IsMinimized
        {
            get
            {
                try
                {
                    Win32Window window = GetMainModule();
                    return window == null ? false : window.Minimized;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the RegWin's own window rather than the main module used by IsMaximized and
        /// IsMinimized; a null window or any exception yields false.
        /// </summary>
        public bool IsForegound
        {
            get
            {
                try
                {
                    return this._regWin.Window == null ? false : this._regWin.Window.IsForegound;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

    }
}
