using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using RenneVo.AccessibleObject;
using RenneVo.ButtonLib;

namespace RenneVo.Core
{
    /// <summary>
    /// A registered window of an appspace: how to recognise it (process name, window class, title bar text, each
    /// matched exactly or as a regular expression, plus its ConditionForRegWin markers) and the parts defined on it
    /// (snippets, markers, ClickIts, FindIts, mappings, shortcuts). Scan looks for the window among the top-level
    /// windows; while it is found, Window holds it and IsAvailable is true. Saved inside its appspace as XML.
    /// </summary>
    public class RegWin : IWin32Window, IFindItHost, IComparable, ICloneable
    {
        static readonly RegWinScanner _scanner = new RegWinScanner();

        private SnippetCollection _snippets;
        private MarkerCollection _markers;
        private ClickItCollection _clickIts;
        private FindItCollection _findIts;
        private MappingCollection _mappings;
        private RwEventCollection _shortcuts;
        private MagicButtonConfig _magicButtonConfig = new MagicButtonConfig();

        private Win32Window _window;
        private string _lastScanMessage = "";
        private readonly Dictionary<string, NodeLink> _nodeLinkCache = new Dictionary<string, NodeLink>();
        private readonly ExpiringCache _scopedCache = new ExpiringCache();

        public RegWin()
        {
            _snippets = new SnippetCollection(this);
            _markers = new MarkerCollection(this);
            _clickIts = new ClickItCollection(this);
            _findIts = new FindItCollection(this);
            _mappings = new MappingCollection(this);
            _shortcuts = new RwEventCollection(this);
        }

        #region Static

        /// <summary>
        /// The scanner that watches the registered windows for Commander and the editors.
        /// </summary>
        public static RegWinScanner Scanner
        {
            get { return _scanner; }
        }

        /// <summary>
        /// A window registration of the whole desktop.
        /// </summary>
        public static RegWin Desktop
        {
            get
            {
                RegWin desktop = new RegWin();
                desktop.ID = "Desktop";
                desktop.Window = Win32Window.DesktopWindow;
                return desktop;
            }
        }

        #endregion

        #region Saved properties

        public string ID { get; set; }

        public string Description { get; set; }

        public string Application { get; set; }

        /// <summary>
        /// "Visible" makes the wizard's markers check that their element is visible.
        /// </summary>
        public string WizardCondition { get; set; }

        /// <summary>
        /// The message shown while the window is found but its conditions are not yet met.
        /// </summary>
        public string DeferredMessage { get; set; }

        public string ProcessName { get; set; }

        public bool ProcessNameIncludesRegex { get; set; }

        public string ClassName { get; set; }

        public bool ClassNameIncludesRegex { get; set; }

        public string TitleBarText { get; set; }

        public bool TitleBarIncludesRegex { get; set; }

        /// <summary>
        /// A disabled window is not scanned for.
        /// </summary>
        public bool Disabled { get; set; }

        public bool ShowButton { get; set; }

        /// <summary>
        /// Node links on this window are resolved again on every use (browser pages change under them).
        /// </summary>
        public bool NoCaching { get; set; }

        public MagicButtonConfig MagicButtonConfig
        {
            get { return _magicButtonConfig; }
            set { _magicButtonConfig = value; }
        }

        public SnippetCollection Snippets
        {
            get { return _snippets; }
            set { _snippets = Rebind(new SnippetCollection(this), value); }
        }

        public MarkerCollection Markers
        {
            get { return _markers; }
            set { _markers = Rebind(new MarkerCollection(this), value); }
        }

        public ClickItCollection ClickIts
        {
            get { return _clickIts; }
            set { _clickIts = Rebind(new ClickItCollection(this), value); }
        }

        public FindItCollection FindIts
        {
            get { return _findIts; }
            set { _findIts = Rebind(new FindItCollection(this), value); }
        }

        public MappingCollection Mappings
        {
            get { return _mappings; }
            set { _mappings = Rebind(new MappingCollection(this), value); }
        }

        public RwEventCollection Shortcuts
        {
            get { return _shortcuts; }
            set
            {
                _shortcuts = new RwEventCollection(this);
                if (value != null)
                {
                    foreach (RwEvent rwEvent in value.ToArray())
                    {
                        rwEvent.BoundToCollection = null;
                        _shortcuts.Add(rwEvent);
                    }
                }
            }
        }

        private static TCollection Rebind<TCollection, T>(TCollection target, ItemCollection<T> source)
            where TCollection : ItemCollection<T>
            where T : class
        {
            // Items of an assigned collection are moved into one bound to this window.
            if (source != null)
            {
                T[] items = source.ToArray();
                source.Clear();
                target.AddRange(items);
            }
            return target;
        }

        #endregion

        #region Runtime properties

        /// <summary>
        /// Sends the override of the deferred message from the marker editor.
        /// </summary>
        [XmlIgnore]
        public string DeferredMessageOverride
        {
            set { DeferredMessage = value; }
        }

        [XmlIgnore]
        public RegWinCollection BoundToCollection { get; set; }

        [XmlIgnore]
        public Appspace BoundToAppspace
        {
            get { return BoundToCollection == null ? null : BoundToCollection.BoundToAppspace; }
        }

        /// <summary>
        /// The appspace key, a slash and the ID, as Appspace.GetRegWinByKey reads it.
        /// </summary>
        [XmlIgnore]
        public string Key
        {
            get { return string.Format("{0}/{1}", BoundToAppspace == null ? "Unbound" : BoundToAppspace.Key, ID); }
        }

        [XmlIgnore]
        public string DisplayName
        {
            get { return BoundToAppspace == null ? ID : string.Format("{0}.{1}", BoundToAppspace.ID, ID); }
        }

        /// <summary>
        /// The window found by the last scan; null while the window is not available. Setting it raises
        /// AvailabilityChanged when the availability changes.
        /// </summary>
        [XmlIgnore]
        public Win32Window Window
        {
            get { return _window; }
            set
            {
                bool wasAvailable = _window != null;
                _window = value;
                if (wasAvailable != (_window != null) && AvailabilityChanged != null)
                    AvailabilityChanged(this, EventArgs.Empty);
            }
        }

        [XmlIgnore]
        public bool IsAvailable
        {
            get { return _window != null; }
        }

        public event EventHandler AvailabilityChanged;

        /// <summary>
        /// Scanned for unless disabled, and only when something identifies the window.
        /// </summary>
        [XmlIgnore]
        public bool ScannerCandidate
        {
            get
            {
                return !Disabled && !(string.IsNullOrEmpty(ProcessName) && string.IsNullOrEmpty(ClassName) && string.IsNullOrEmpty(TitleBarText));
            }
        }

        /// <summary>
        /// The window's availability depends on its elements (ConditionForRegWin markers) or its button setting asks
        /// for it, so it must be checked on every scan cycle.
        /// </summary>
        [XmlIgnore]
        public bool IsPollingRequired
        {
            get
            {
                if (MagicButtonConfig != null && MagicButtonConfig.ForcedPolling)
                    return true;
                foreach (Marker marker in Markers)
                {
                    if (marker.Type == MarkerTypes.ConditionForRegWin)
                        return true;
                }
                return false;
            }
        }

        [XmlIgnore]
        public bool IsChrome
        {
            get { return string.Equals(ProcessName, "chrome", StringComparison.OrdinalIgnoreCase); }
        }

        [XmlIgnore]
        public bool IsEdge
        {
            get { return string.Equals(ProcessName, "msedge", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Values connectors keep while they work on this window (ConnectorRuntime.RegWinCache).
        /// </summary>
        [XmlIgnore]
        public ExpiringCache ScopedCache
        {
            get { return _scopedCache; }
        }

        IntPtr IWin32Window.Handle
        {
            get { return _window == null ? IntPtr.Zero : _window.HWnd; }
        }

        #endregion

        #region Scanning

        /// <summary>
        /// Looks for the window and reports what changed.
        /// </summary>
        public RegWinScanResult Scan()
        {
            string traceLog;
            return Scan(IsAvailable, out traceLog);
        }

        /// <summary>
        /// Looks for the window. Found: it was not available and now is; Lost: it was and is no more; Changed: it is
        /// now another window; Confirmed: still the same window; NotFound: still missing.
        /// </summary>
        public RegWinScanResult Scan(bool wasAvailable, out string traceLog)
        {
            Win32Window previous = _window;
            Win32Window found = ScanForWindow(out traceLog);
            Window = found;

            if (found == null)
                return wasAvailable ? RegWinScanResult.Lost : RegWinScanResult.NotFound;
            if (!wasAvailable)
                return RegWinScanResult.Found;
            if (previous != null && previous.HWnd != found.HWnd)
                return RegWinScanResult.Changed;
            return RegWinScanResult.Confirmed;
        }

        /// <summary>
        /// True when the message of the last scan mentions the text (for example "Titlebar" or "Regex" when only the
        /// title did not match).
        /// </summary>
        public bool ScanMessageContains(string text)
        {
            return _lastScanMessage != null && _lastScanMessage.Contains(text);
        }

        /// <summary>
        /// The first top-level window that matches this registration, or null; message is "Window found", or tells why
        /// windows of the process did not match.
        /// </summary>
        public Win32Window ScanForWindow(out string message)
        {
            StringBuilder log = new StringBuilder();
            Win32Window result = null;

            // The current window is kept while it still matches, so a window does not jump between instances.
            if (_window != null && _window.IsValid() && IsMatch(_window, log) && ConditionsMet(_window, log))
                result = _window;
            else
            {
                Win32WindowScan scan = new Win32WindowScan();
                foreach (Win32Window candidate in scan.ScanForTopLevelVisibleWindows())
                {
                    // A window whose process ended after the scan listed it is skipped.
                    try
                    {
                        if (IsMatch(candidate, log) && ConditionsMet(candidate, log))
                        {
                            result = candidate;
                            break;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }

            if (result == null && log.Length == 0)
                log.Append(ID).Append(": no window of the process found");
            message = result != null ? "Window found" : log.ToString();
            _lastScanMessage = message;
            return result;
        }

        private bool IsMatch(Win32Window window, StringBuilder log)
        {
            if (!IsTextMatch(window.ProcessName, ProcessName, ProcessNameIncludesRegex))
                return false;
            if (!IsTextMatch(window.ClassName, ClassName, ClassNameIncludesRegex))
            {
                log.AppendFormat("{0}: class \"{1}\" does not match\r\n", ID, window.ClassName);
                return false;
            }
            if (!IsTextMatch(window.Text, TitleBarText, TitleBarIncludesRegex))
            {
                log.AppendFormat("{0}: Titlebar \"{1}\" does not match{2}\r\n", ID, window.Text, TitleBarIncludesRegex ? " (Regex)" : "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty pattern matches anything; otherwise the text must equal it (ignoring case) or, with regex, match it.
        /// </summary>
        private static bool IsTextMatch(string text, string pattern, bool isRegex)
        {
            if (string.IsNullOrEmpty(pattern))
                return true;
            if (text == null)
                return false;
            if (isRegex)
                return Regex.IsMatch(text, pattern);
            return string.Equals(text, pattern, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Every ConditionForRegWin marker must hold on the window.
        /// </summary>
        private bool ConditionsMet(Win32Window window, StringBuilder log)
        {
            Win32Window current = _window;
            try
            {
                _window = window;
                ClearNodeLinkCache();
                foreach (Marker marker in Markers)
                {
                    if (marker.Type != MarkerTypes.ConditionForRegWin)
                        continue;
                    string resultMessage;
                    NodeLink nodeLink = GetNodeLink(marker.Path, null, false, null, true);
                    if (nodeLink == null || !marker.NodeValidator.IsValid(nodeLink, this, out resultMessage))
                    {
                        log.AppendFormat("{0}: condition {1} not met\r\n", ID, marker.ID);
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                _window = current;
            }
        }

        /// <summary>
        /// Checks that every snippet, marker and ClickIt path still leads to an element: true when one or more do not,
        /// and message lists them.
        /// </summary>
        public bool BrokenLinkCheck(out string message)
        {
            StringBuilder log = new StringBuilder();
            List<PathProvider> items = new List<PathProvider>();
            foreach (Snippet snippet in Snippets)
                items.Add(snippet);
            foreach (Marker marker in Markers)
                items.Add(marker);
            foreach (ClickIt clickIt in ClickIts)
                items.Add(clickIt);
            foreach (PathProvider item in items)
            {
                if (string.IsNullOrEmpty(item.Path))
                    continue;
                if (GetNodeLink(item.Path, null, false, null, true) == null)
                    log.AppendFormat("{0}: {1}\r\n", item.MenuName, NodeLink.LastError);
            }
            message = log.ToString();
            return log.Length > 0;
        }

        /// <summary>
        /// Drops the node links and connector values kept for the current window.
        /// </summary>
        public void ClearInstanceCaches()
        {
            ClearNodeLinkCache();
            _scopedCache.Clear();
        }

        private void ClearNodeLinkCache()
        {
            lock (_nodeLinkCache)
                _nodeLinkCache.Clear();
        }

        /// <summary>
        /// Scans again after the registration changed.
        /// </summary>
        public void Reload()
        {
            ClearInstanceCaches();
            Scan();
        }

        #endregion

        #region Node links

        public NodeLink GetRootNodeLink()
        {
            return NodeLink.GetRootNodeLink(_window.HWnd, ResolveAnchor, this);
        }

        public NodeLink GetFocusedNodeLink()
        {
            return GetRootNodeLink().GetFocusedNodeLink(ResolveAnchor);
        }

        public IAnchor GetRootAnchor()
        {
            return RootAnchor.Create(this);
        }

        /// <summary>
        /// The node link of an anchor named in a path: "Root", "Marker=ID" or "FindIt=ID"; null when unknown.
        /// </summary>
        public NodeLink ResolveAnchor(string anchorName)
        {
            if (anchorName == "Root")
                return GetRootNodeLink();
            IAnchor anchor = PathProvider.GetAnchorForPath("(" + anchorName + ")", this);
            return anchor == null ? null : anchor.GetNodeLink();
        }

        /// <summary>
        /// Resolves a path on this window. An anchor passed in stands for anchorName in the path. Unless noCache or
        /// NoCaching is set, a link that may be cached is kept until the window changes.
        /// </summary>
        public NodeLink GetNodeLink(string path, NodeLink anchor, bool allowExceptions, string anchorName, bool noCache)
        {
            bool useCache = !noCache && !NoCaching && anchor == null && path != null;
            NodeLink nodeLink;
            if (useCache)
            {
                lock (_nodeLinkCache)
                {
                    if (_nodeLinkCache.TryGetValue(path, out nodeLink) && nodeLink.IsLinkAlive())
                        return nodeLink;
                }
            }

            NodeLink.ResolveAnchorDelegate lookup = ResolveAnchor;
            if (anchor != null)
                lookup = name => name == anchorName ? anchor : ResolveAnchor(name);
            nodeLink = NodeLink.Create(path, lookup, allowExceptions, this);

            if (useCache && nodeLink != null && nodeLink.IsCacheable)
            {
                lock (_nodeLinkCache)
                    _nodeLinkCache[path] = nodeLink;
            }
            return nodeLink;
        }

        public NodeLink GetNodeLink(string path, NodeLink anchor, bool allowExceptions)
        {
            return GetNodeLink(path, anchor, allowExceptions, null, false);
        }

        #endregion

        #region IFindItHost

        /// <summary>
        /// Runs the FindIt named id inside area; found is the match's rectangle, centre its click point.
        /// </summary>
        public bool Find(string id, Rectangle area, out Rectangle found, out Point centre, out IAccessibleObject foundIt)
        {
            found = Rectangle.Empty;
            centre = Point.Empty;
            foundIt = null;
            FindIt findIt = FindIts.GetByKey(id);
            if (findIt == null || _window == null)
                return false;

            RenneVo.Core.FindIts.FindItRuntime runtime = new RenneVo.Core.FindIts.FindItRuntime(findIt.Package, findIt);
            runtime.Find(area, _window.HWnd);
            if (runtime.Selected == null)
                return false;
            found = IsFindItTypeInnerMatchRectangle(id) ? runtime.Selected.InnerMatchScreenLocation : runtime.Selected.OuterMatchScreenLocation;
            centre = runtime.Selected.InnerMatchPoint;
            foundIt = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(centre);
            return true;
        }

        public bool IsFindItTypeInnerMatchRectangle(string id)
        {
            FindIt findIt = FindIts.GetByKey(id);
            return findIt != null && findIt.Package.ScreenLinkCoordinates ==
                RenneVo.Core.FindIts.FindItPackage.ScreenLinkCoordinateProviderTypes.InnerMatchRectangle;
        }

        /// <summary>
        /// True when the path goes through a FindIt of this window.
        /// </summary>
        public bool FindItDependencyExists(string path)
        {
            return path != null && path.Contains("(FindIt=");
        }

        #endregion

        #region Lookups

        public Snippet GetSnippetByKey(string key)
        {
            foreach (Snippet snippet in Snippets)
            {
                if (snippet.Key == key)
                    return snippet;
            }
            return null;
        }

        public Marker GetMarkerByKey(string key)
        {
            foreach (Marker marker in Markers)
            {
                if (marker.Key == key)
                    return marker;
            }
            return null;
        }

        public ClickIt GetClickItByKey(string key)
        {
            foreach (ClickIt clickIt in ClickIts)
            {
                if (clickIt.Key == key)
                    return clickIt;
            }
            return null;
        }

        public Mapping GetMappingByID(string id)
        {
            return Mappings.GetByKey(id);
        }

        /// <summary>
        /// The shortcuts that start the mapping's action; a mapping they name cannot be removed.
        /// </summary>
        public string[] GetMappingDependents(string mappingID)
        {
            List<string> dependents = new List<string>();
            foreach (RwEvent rwEvent in Shortcuts)
            {
                RwEventShortcut shortcut = rwEvent as RwEventShortcut;
                if (shortcut != null && shortcut.MappingID == mappingID)
                    dependents.Add("Shortcut: " + shortcut.ID);
            }
            return dependents.ToArray();
        }

        #endregion

        #region References

        /// <summary>
        /// Follows a key rename (of the appspace or a snippet) in the snippet bindings of the mappings and in the
        /// complex snippets.
        /// </summary>
        public void UpdateReferences(string oldKey, string newKey)
        {
            // A key set for the first time (or cleared) renames nothing.
            if (string.IsNullOrEmpty(oldKey) || newKey == null)
                return;
            foreach (Mapping mapping in Mappings)
            {
                foreach (MappingElement element in mapping.MappingElements)
                {
                    // Only snippet bindings hold keys; one without a key yet has nothing to rename.
                    BindingSnippet binding = element.Binding as BindingSnippet;
                    if (binding != null && binding.Key != null)
                        binding.KeyUpdate(oldKey, newKey);
                }
            }
            foreach (Snippet snippet in Snippets)
            {
                string[] keys = snippet.ComplexSnippetKeys ?? new string[0];
                for (int i = 0; i < keys.Length; i++)
                {
                    if (keys[i] == oldKey)
                        keys[i] = newKey;
                }
            }
        }

        /// <summary>
        /// Follows the rename of a marker or FindIt in the paths anchored on it.
        /// </summary>
        public void UpdateAnchorID(string oldID, string newID)
        {
            foreach (PathProvider item in GetPathProviders())
            {
                if (item.Path == null)
                    continue;
                item.Path = item.Path.Replace("(Marker=" + oldID + ")", "(Marker=" + newID + ")")
                    .Replace("(FindIt=" + oldID + ")", "(FindIt=" + newID + ")");
            }
            ClearNodeLinkCache();
        }

        /// <summary>
        /// True, after telling the user, when other paths of this window are anchored on the marker.
        /// </summary>
        public bool IsAnchorADependency(Marker marker, IRwEditorControl editor)
        {
            List<string> dependents = new List<string>();
            foreach (PathProvider item in GetPathProviders())
            {
                if (item != marker && item.IsAnchorAncestor(marker))
                    dependents.Add(item.MenuName);
            }
            if (dependents.Count == 0)
                return false;
            MessageBox.Show("Cannot remove marker due to dependencies:\n\n" + string.Join("\n", dependents.ToArray()), "Dependencies Detected");
            return true;
        }

        private List<PathProvider> GetPathProviders()
        {
            List<PathProvider> items = new List<PathProvider>();
            foreach (Snippet snippet in Snippets)
                items.Add(snippet);
            foreach (Marker marker in Markers)
                items.Add(marker);
            foreach (ClickIt clickIt in ClickIts)
                items.Add(clickIt);
            foreach (FindIt findIt in FindIts)
                items.Add(findIt);
            return items;
        }

        #endregion

        #region Window

        public void BringToFront()
        {
            if (_window == null)
                return;
            if (_window.Minimized)
                _window.Restore();
            _window.BringWindowToTop();
        }

        public void Activate()
        {
            if (_window == null)
                return;
            BringToFront();
            Win32Window.ForegroundWindow = _window;
        }

        public Icon GetIcon(IconSize size)
        {
            return _window == null ? null : _window.GetIcon(size);
        }

        /// <summary>
        /// The window the magic button is placed on.
        /// </summary>
        public Win32Window GetButtonWindow()
        {
            return _window;
        }

        /// <summary>
        /// The button location of this window for the preferred anchor: the configured location with that anchor,
        /// else the first configured one, else the preferred anchor itself.
        /// </summary>
        public MagicButtonLocation GetPreferredMagicButtonSetting(ButtonAnchorLocations preferred)
        {
            if (MagicButtonConfig == null || MagicButtonConfig.Locations == null || MagicButtonConfig.Locations.Length == 0)
                return new MagicButtonLocation(preferred);
            foreach (MagicButtonLocation location in MagicButtonConfig.Locations)
            {
                if (location.Anchor == preferred)
                    return location;
            }
            return MagicButtonConfig.Locations[0];
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsWow64Process(IntPtr process, out bool wow64Process);

        /// <summary>
        /// True when the window's process runs 64-bit; whenUnknown when that cannot be found out.
        /// </summary>
        public bool Is64Bit(bool whenUnknown)
        {
            if (!Environment.Is64BitOperatingSystem)
                return false;
            try
            {
                using (Process process = Process.GetProcessById(_window.ProcessId))
                {
                    bool wow64;
                    if (!IsWow64Process(process.Handle, out wow64))
                        return whenUnknown;
                    return !wow64;
                }
            }
            catch (Exception)
            {
                return whenUnknown;
            }
        }

        /// <summary>
        /// True for a 64-bit Internet Explorer window.
        /// </summary>
        public bool IsIE10bit64()
        {
            return _window != null && string.Equals(_window.ProcessName, "iexplore", StringComparison.OrdinalIgnoreCase) && Is64Bit(false);
        }

        #endregion

        public int CompareTo(object obj)
        {
            return string.Compare(ID, ((RegWin)obj).ID, StringComparison.Ordinal);
        }

        /// <summary>
        /// A full copy that stays in the original's appspace: it is added to the same collection, as the editor's
        /// clone and the window scan test expect.
        /// </summary>
        public object Clone()
        {
            RegWin copy = Clone(true);
            if (BoundToCollection != null)
                BoundToCollection.Add(copy);
            return copy;
        }

        /// <summary>
        /// A copy with copies of the parts, not bound to any appspace; with withParts false only the registration.
        /// </summary>
        public RegWin Clone(bool withParts)
        {
            RegWin copy = new RegWin();
            copy.ID = ID;
            copy.Description = Description;
            copy.Application = Application;
            copy.WizardCondition = WizardCondition;
            copy.DeferredMessage = DeferredMessage;
            copy.ProcessName = ProcessName;
            copy.ProcessNameIncludesRegex = ProcessNameIncludesRegex;
            copy.ClassName = ClassName;
            copy.ClassNameIncludesRegex = ClassNameIncludesRegex;
            copy.TitleBarText = TitleBarText;
            copy.TitleBarIncludesRegex = TitleBarIncludesRegex;
            copy.Disabled = Disabled;
            copy.ShowButton = ShowButton;
            copy.NoCaching = NoCaching;
            copy.MagicButtonConfig = MagicButtonConfig == null ? null : (MagicButtonConfig)MagicButtonConfig.Clone();
            if (withParts)
            {
                foreach (Snippet snippet in Snippets)
                    copy.Snippets.Add((Snippet)snippet.Clone());
                foreach (Marker marker in Markers)
                    copy.Markers.Add((Marker)marker.Clone());
                foreach (ClickIt clickIt in ClickIts)
                    copy.ClickIts.Add((ClickIt)clickIt.Clone());
                foreach (FindIt findIt in FindIts)
                    copy.FindIts.Add((FindIt)findIt.Clone());
                foreach (Mapping mapping in Mappings)
                    copy.Mappings.Add((Mapping)mapping.Clone());
                foreach (RwEvent rwEvent in Shortcuts)
                    copy.Shortcuts.Add((RwEvent)rwEvent.Clone());
            }
            return copy;
        }

        public override string ToString()
        {
            return ID;
        }
    }
}
