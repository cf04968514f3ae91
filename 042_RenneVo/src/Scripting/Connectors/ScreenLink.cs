using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using RenneVo.Scripting.Actions;
using RenneVo.Core;
using RenneVo.Logging;

namespace RenneVo.Scripting.Connectors
{
  /// <summary>
  /// ScreenLink is a proxy for RenneVo.Core.NodeLink. It serves two purposes, the first of which us to
  /// keep the Api compliant with whatever/whenever NodeLink changes. The second is to act as an container
  /// around the NodeLink class. This NodeLink gets stale so it has to be reinitialized whenever the DisplaySensor
  /// grabs a new tree from the server.
  /// 
  /// Implicit in the contract with the server is a GraphNode. This is just a bit container around
  /// a NodeLink with extra stuff. In particular, a GraphNode could be a stale NodeLink that cannot be updated/reinitialize
  /// because the client simply doesn't have enough information to do so.
  /// </summary>
  public class ScreenLink
  {
    /// <summary>
    /// Holds the possibly stale link; read it through _NodeLink so an expired link is fetched again
    /// by path before use.
    /// </summary>
    private NodeLink _nodeLink; // This is backed by ScreenLink. Don't use it directly unless it's marked so
    private readonly RegWin _regWin;
    private ScreenLinkCollection _childLinks;
    private Win32Window _window;
    private Win32Window _mainWindow;

    /// <summary>
    /// Construct a new ScreenLink with BaseNodeLink already set.
    /// </summary>
    /// <param name="nodeLink"></param>
    internal ScreenLink(NodeLink nodeLink, RegWin regWin)
    {
      if (nodeLink == null || regWin == null)
      {
        throw new ArgumentException("ScreenLink constructor requires non null arguments");
      }
      // Assigned through the property setter, which stores the link without checking whether it
      // has expired.
      _NodeLink = nodeLink;
      _regWin = regWin;
    }

    /// <summary>
    /// The underlying NodeLink, refreshed from the registered window whenever it has expired.
    /// </summary>
    private NodeLink _NodeLink
    {
      get
      {
        // An expired link is looked up again from the registered window by its path, so every
        // member that reads _NodeLink sees a refreshed node.
        if (_nodeLink.Expired)
        {
          _nodeLink = _regWin.GetNodeLink(_nodeLink.Path, null, true, null, false);
        }
        return _nodeLink;
      }
      set
      {
        _nodeLink = value;
      }
    }

    /// <summary>
    /// The IAP path associated with this ScreenLink.
    /// </summary>
    public string Path
    {
      get
      {
        return _NodeLink.Path;
      }
    }

    /// <summary>
    /// The (X, Y) point inside this object's bounding rectangle. Points are always inside the bounding rectangle.
    /// </summary>
    public Point ClickPoint
    {
      get
      {
        return _NodeLink.ClickPoint;
      }
    }

    /// <summary>
    /// Sends a synchronous left click to the current ScreenLink. Offsets are relative to the top-left corner of the ScreenLink.
    /// </summary>
    /// <param name="offsetX">X-offset from the center of object.</param>
    /// <param name="offsetY">Y-offset from the center of object.</param>
    public void SendMouseClick(int offsetX, int offsetY)
    {
      _NodeLink.SendMouseClick(offsetX, offsetY);
    }
    /// <summary>
    /// Sends a synchronous left click to the current ScreenLink. 
    /// </summary>
    public Point SendMouseClick()
    {
      return _NodeLink.SendMouseClick();
    }

    /// <summary>
    /// Sends an asynchronous left click to the current ScreenLink. Offsets are relative to the top-left corner of the ScreenLink.
    /// </summary>
    /// <param name="offsetX">X-offset from the center of object.</param>
    /// <param name="offsetY">Y-offset from the center of object.</param>
    public void PostMouseClick(int offsetX, int offsetY)
    {
      _NodeLink.PostMouseClick(offsetX, offsetY);
    }

    /// <summary>
    /// Sends an asynchronous left click to the current ScreenLink.
    /// </summary>
    public Point PostMouseClick()
    {
      return _NodeLink.PostMouseClick();
    }

    /// <summary>
    /// Description of how to activate the current ScreenLink.
    /// </summary>
    /// <seealso cref="AccessibleObject.DefaultAction"/>
    public string DefaultAction
    {
      get
      {
        return _NodeLink.DefaultAction;
      }
    }

    /// <summary>
    /// Get the description text of the current ScreenLink
    /// </summary>
    /// <seealso cref="AccessibleObject.Description"/>
    public string Description
    {
      get
      {
        return _NodeLink.Description;
      }
    }

    /// <summary>
    /// IsBlocked returns true if the current ScreenLink is blocked.
    /// </summary>
    public bool IsBlocked
    {
      get
      {
        return _NodeLink.IsBlocked;
      }
    }

    /// <summary>
    /// ChildLinks are the nodes in the tree that are beneath the current ScreenLink. They are strictly visual links and are
    /// not based on semantic notions of parenthood.
    /// </summary>
    public IEnumerable<ScreenLink> ChildLinks
    {
      get
      {
        // The children are built once and cached, so later reads keep the first set of child links
        // even if the window changes; each child still refreshes its own node when it expires.
        if (_childLinks == null)
        {
          _childLinks = new ScreenLinkCollection();
          foreach (var nl in _NodeLink.GetChildLinks())
          {
            _childLinks.Add(new ScreenLink(nl, _regWin));
          }
        }
        // Returns a copy of the cached collection so callers cannot add to or remove from the
        // cache.
        return _childLinks.ToArray();
      }
    }

    /// <summary>
    /// Redraws the image into a new bitmap of the given pixel format and size. The caller owns the
    /// returned bitmap.
    /// </summary>
    static Bitmap ConvertToFormat(Image image, System.Drawing.Imaging.PixelFormat format)
    {
      Bitmap copy = new Bitmap(image.Width, image.Height, format);
      using (Graphics gr = Graphics.FromImage(copy))
      {
        gr.DrawImage(image, new Rectangle(0, 0, copy.Width, copy.Height));
      }
      return copy;
    }

    /// <summary>
    /// This computes the topmost, leftmost point of a rectangle that contains the bitmap object
    /// passed in. If the bitmap does not fit within the ScreenLink, an exception is generated. 
    /// This will bring the window that contains the current ScreenLink to the top if 'bringToFront' parameter is set.
    /// </summary>
    /// <param name="targetBitmap">The search bitmap</param>
    /// <param name="searchZone">Boundary of search zone</param>
    /// <param name="similarityThreshold">1.0 means the search bitmap must be the same as something on the screen. 0.0 means treat any intensity as a match.
    /// 0.5 is a good value</param>
    /// <param name="bringToFront">An optimization, set to False if you know the window is in the right place already.</param>
    /// <param name="timeout">Optional deadline for search</param>
    /// <returns>Either Empty rectangle if bitmap not found, or the portion of the ScreenLink that
    /// contains the bitmap.</returns>
    public Rectangle[] FindBitmap(Bitmap targetBitmap, Rectangle searchZone, float similarityThreshold, bool bringToFront, TimeSpan timeout)
    {
      // The search bitmap is converted to 24 bits per pixel first, so images with other formats,
      // such as 32-bit with alpha, are compared in the same layout as the screen capture.
      targetBitmap = ConvertToFormat(targetBitmap, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

      if (!IsAvailable)
      {
        throw new Exception("Search for bitmap requires an 'available' ScreenLink");
      }
      // The threshold must lie between 0.0 and 1.0 inclusive; 1.0 asks for an exact match and 0.0
      // accepts any pixel.
      if (similarityThreshold < 0.0 || similarityThreshold > 1.0)
      {
        throw new Exception("Search for Bitmap failed: similarity threshold must be between 0.0 and 1.0");
      }
      // Raising the main window first keeps other windows from covering the region that is
      // captured next.
      if (bringToFront) MainWindow.BringWindowToTop();
      // Only the area inside this link's bounding rectangle is captured, so searchZone and the
      // returned rectangles are relative to that capture.
      using (Image location = Win32Window.GetScreenBitmap(Location))
      {
        return ImageSearchProxy.FindImage((Bitmap)location, targetBitmap, searchZone, similarityThreshold, timeout);
      }
    }

    public Color GetPixelColor(int offsetX, int offsetY)
    {
      // Captures the whole bounding rectangle just to read a single pixel.
      using (Bitmap b = ((Bitmap)Win32Window.GetScreenBitmap(Location)))
      {
        // Offsets are zero-based and relative to the top-left corner of the link. For a 100x20
        // link the valid X range is 0 to 99 and the valid Y range is 0 to 19.
        if (offsetX >= b.Width || offsetY >= b.Height || offsetX < 0 || offsetY < 0)
        {
          throw new Exception("Offset value not found inside boundary of ScreenLink");
        }
        return b.GetPixel(offsetX, offsetY);
      }
    }

    /// <summary>
    /// Returns an image that represents the displayed appearance of the UI Object's Region Rectangle
    /// on the screen.
    /// </summary>
    /// <returns>A bitmap of the screen</returns>
    public System.Drawing.Image GetScreenshot()
    {
      return Win32Window.GetScreenBitmap(Location);
    }

    /// <summary>
    /// IsAvailable returns false if the current ScreenLink is in some way disabled. A ScreenLink is disabled if the underlying
    /// window is disabled. This is usually because the window is blocked modally by another window.
    /// </summary>
    public bool IsAvailable
    {
      get
      {
        return _NodeLink.IsAvailable;
      }
    }

    /// <summary>
    /// IsProtected returns true if the ScreenLink refers to a "password protected" piece of text (say, in a text editbox).
    /// Password protected text does not end up resolving as a replacement string (which is preferable to cleartext password
    /// representation).
    /// </summary>
    public bool IsProtected
    {
      get
      {
        return _NodeLink.IsProtected;
      }
    }

    /// <summary>
    /// IsChecked returns true if the ScreenLink has a state of "checked". This is typically seen for 'radiobuttons' and 'checkboxes' that
    /// are set with a value of checked. Semantically we are checking if the radio button or checkbox is enabled.
    /// </summary>
    public bool IsChecked
    {
      get
      {
        return _NodeLink.IsChecked;
      }
    }

    /// <summary>
    /// IsSelected returns true if the ScreenLinked object is selected. This is typically the TabPage that is currently in use.
    /// </summary>
    public bool IsSelected
    {
      get
      {
        return _NodeLink.IsSelected;
      }
    }

    /// <summary>
    /// IsCollapsed returns true if the ScreenLink refers to an object that can be collapsed and is collapsed. An example of this would be
    /// a TreeView node which contains child nodes that are collapsed (hidden).
    /// </summary>
    public bool IsCollapsed
    {
      get
      {
        return _NodeLink.IsCollapsed;
      }
    }

    /// <summary>
    /// IsFocusable returns true if the current ScreenLink can receive user input.
    /// </summary>
    public bool IsFocusable
    {
      get
      {
        return _NodeLink.IsFocusable;
      }
    }

    /// <summary>
    /// IsReadOnly returns true if the current ScreenLink cannot be edited.
    /// </summary>
    public bool IsReadOnly
    {
      get
      {
        return _NodeLink.IsReadOnly;
      }
    }

    /// <summary>
    /// IsFocused returns true if the current ScreenLink has the keyboard focus.
    /// </summary>
    public bool IsFocused
    {
      get
      {
        return _NodeLink.IsFocused;
      }
    }

    /// <summary>
    /// IsOffscreen returns true if the current ScreenLink is not physically available on the display. This can happen if the
    /// window was scrolled out of view or moved off-screen (e.g. due to an error).
    /// </summary>
    public bool IsOffscreen
    {
      get
      {
        return _NodeLink.IsOffscreen;
      }
    }

    /// <summary>
    /// IsBlockedModally returns true if the current ScreenLink has been halted because of an overlying window.
    /// </summary>
    public bool IsBlockedModally
    {
      get
      {
        return _NodeLink.IsBlockedModally;
      }
    }

    /// <summary>
    /// IsVisible returns true if the current ScreenLink is visible--even if it is offscreen. If IsOffScreen returns true, IsVisible
    /// should return true also (although this is not guaranteed). Hidden ScreenLinks created by completing disclosure or dropdown
    /// applications return false.
    /// </summary>
    public bool IsVisible
    {
      get
      {
        return _NodeLink.IsVisible;
      }
    }

    /// <summary>
    /// The native Window that contains the current ScreenLink.
    /// </summary>
    public WindowInfo Window
    {
      get
      {
        // The native window wrapper is created once from the handle of the node at that time and
        // kept for later calls, while a new WindowInfo is returned on each read.
        if (_window == null)
        {
          _window = new Win32Window(_NodeLink.WindowHandle);
        }
        return new WindowInfo(_window);
      }
    }

    public static ScreenLink Desktop
    {
      get
      {
        RegWin rw = RegWin.Desktop;
        return new ScreenLink(rw.GetRootNodeLink(), rw);
      }
    }

    public IntPtr WindowHandle
    {
      get
      {
        // Window never returns null, so this check always passes.
        return Window != null ? Window.HWnd : IntPtr.Zero;
      }
    }

    /// <summary>
    /// The main native Window of the application that contains the ScreenLink.
    /// </summary>
    public WindowInfo MainWindow
    {
      get
      {
        // Cached like Window: the main window handle is read once, the first time this is called.
        if (_mainWindow == null)
        {
          _mainWindow = new Win32Window(_NodeLink.MainWindowHandle);
        }
        return new WindowInfo(_mainWindow);
      }
    }

    public IntPtr MainWindowHandle
    {
      get
      {
        return MainWindow != null ? MainWindow.HWnd : IntPtr.Zero;
      }
    }

    /// <summary>
    /// The ScreenLink Name typically contains the text (if text exists) of a control.
    /// </summary>
    public String Name
    {
      get
      {
        // Reading the name signals API activity before the node is read.
        MKAActivity.SignalAPIActivity();
        return _NodeLink.Name;
      }
    }

    /// <summary>
    /// The Value of a ScreenScrape NodeLink.
    /// </summary>
    public String Value
    {
      get
      {
        return _NodeLink.Value;
      }

      set
      {
        _NodeLink.Value = value;
      }
    }

    /// <summary>
    /// The Role of a ScreenScrape NodeLink.
    /// </summary>
    public AccessibleRole Role
    {
      get
      {
        return _NodeLink.Role;
      }
    }

    /// <summary>
    /// The bounding rectangle of a ScreenLink. The rectangle is defined in standard
    /// Cartesian fashion in screen coordinates.
    /// </summary>
    public Rectangle Location
    {
      get
      {
        return _NodeLink.Location;
      }
    }

    public String WindowClass
    {
      get
      {
        return _NodeLink.WindowClass;
      }
    }

    /// <summary>
    /// Brings the window that contains the current ScreenLink to the top.
    /// </summary>
    public void BringWindowToTop()
    {
      _NodeLink.BringWindowToTop();
    }

    /// <summary>
    /// Reads the text shown inside the current ScreenLink.
    /// </summary>
    public string ScrapeText()
    {
      Logger.Log("ScrapeText", "ScreenLink:01");
      MKAActivity.SignalAPIActivity();
      return _NodeLink.ScrapeText();
    }

    public Rectangle ScrapeAndFindRegex(string template)
    {
      return _NodeLink.ScrapeAndFindRegex(template);
    }

    public Rectangle ScrapeAndFindRegex(string template, Rectangle offsetRect)
    {
      return _NodeLink.ScrapeAndFindRegex(template, offsetRect);
    }

    public Rectangle ScrapeAndFindRegex(string template, Rectangle offsetRect, int redrawTarget)
    {
      // The integer is cast straight to ScreenScrape.RedrawTarget, so callers must pass one of
      // that enum's numeric values.
      return _NodeLink.ScrapeAndFindRegex(template, offsetRect, (ScreenScrape.RedrawTarget)redrawTarget);
    }

    public Rectangle ScrapeAndFindText(string text, int occurance)
    {
      return _NodeLink.ScrapeAndFindText(text, occurance);
    }

    public Rectangle ScrapeAndFindText(string text, int occurance, Rectangle offsetRect)
    {
      return _NodeLink.ScrapeAndFindText(text, occurance, offsetRect);
    }

    public Rectangle ScrapeAndFindText(string text, int occurance, Rectangle offsetRect, int redrawTarget)
    {
      return _NodeLink.ScrapeAndFindText(text, occurance, offsetRect, (ScreenScrape.RedrawTarget)redrawTarget);
    }

    public string ScrapeText(Rectangle offset)
    {
      return _NodeLink.ScrapeText(offset);
    }

    public string ScrapeText(int redrawTarget)
    {
      return _NodeLink.ScrapeText((ScreenScrape.RedrawTarget)redrawTarget);
    }

    public string ScrapeText(Rectangle offset, int redrawTarget)
    {
      return _NodeLink.ScrapeText(offset, (ScreenScrape.RedrawTarget)redrawTarget);
    }

    /// <summary>
    /// Waits until the process that owns the main window is idle and waiting for input.
    /// </summary>
    public void WaitForInputIdle()
    {
      // Throws if the owning process has exited, because the process is looked up by the id of the
      // main window.
      Process.GetProcessById(MainWindow.ProcessId).WaitForInputIdle();
    }

    public void DoDefaultAction()
    {
      MKAActivity.SignalAPIActivity();
      _NodeLink.DoDefaultAction();
    }

    public void Select()
    {
      Select(AccessibleSelection.TakeFocus);
    }

    /// <summary>
    /// Sends text to the window of the current ScreenLink through the window API.
    /// </summary>
    public void SendTextAPI(string s)
    {
      RxInput.SendKeys(_NodeLink.WindowHandle, s);
    }

    /// <summary>
    /// Sends text as keyboard input.
    /// </summary>
    public void SendTextKB(string s)
    {
      // This goes to whatever window has keyboard focus, not to this link's window.
      RxInput.SendKeys2(s, true);
    }

    public void SelectText()
    {
      RxInput.SelectAll(_NodeLink.WindowHandle);
    }

    public void Select(AccessibleSelection selection)
    {
      MKAActivity.SignalAPIActivity();
      _NodeLink.Select(selection);
    }

    public ScreenLink FindFirstChild(AccessibleRole role)
    {
      return FindFirstChild(role, null, null);
    }

    public ScreenLink FindFirstChild(AccessibleRole role, string name, string value)
    {
      NodeLink child = _NodeLink.FindFirstChildLink(role, name, value);
      if (child != null)
      {
        return new ScreenLink(child, _regWin);
      }
      return null;
    }

    public ScreenLink NavigateToPath(string path)
    {
      NodeLink target = _NodeLink.NavigateToPath(path);
      if (target != null)
      {
        return new ScreenLink(target, _regWin);
      }
      return null;
    }

    /// <summary>
    /// Joins the Name of the current ScreenLink with the text of all its children.
    /// </summary>
    public string AssembleChildText()
    {
      StringBuilder text = new StringBuilder();
      text.Append(Name);
      foreach (ScreenLink child in ChildLinks)
      {
        // Recurses through the whole subtree, so the cost grows with the size of the tree under
        // this link.
        string childText = child.AssembleChildText();
        if (!Utility.IsBlank(childText))
        {
          // A space is added only when the child text does not already start with one, so words
          // from different nodes stay apart. The text is assembled a second time here.
          text.Append((childText.StartsWith(" ") ? "" : " ") + child.AssembleChildText());
        }
      }
      // The result is trimmed, so a blank name or missing children never leave leading or trailing
      // spaces.
      return text.ToString().Trim();
    }

    public void ErrorIfBlocked()
    {
      string error = null;
      if (!IsVisible)
      {
        error = "Snippet is not visible";
      }
      else if (IsReadOnly)
      {
        error = "Snippet is read only";
      }
      else if (!IsAvailable)
      {
        error = "Snippet is not available";
      }
      if (error != null)
      {
        throw new ApplicationException(error);
      }
    }

    public ScreenLink[] GetAllChildLinks()
    {
      return GetAllChildLinks(AccessibleRole.None);
    }

    public ScreenLink[] GetAllChildLinks(AccessibleRole filter)
    {
      List<NodeLink> nodeLinks = _NodeLink.GetAllChildLinks(filter);
      // The array is sized from the list count, so it holds exactly one ScreenLink for each node
      // returned.
      ScreenLink[] links = new ScreenLink[nodeLinks.Count];
      int index = 0;
      foreach (NodeLink nl in nodeLinks)
      {
        links[index++] = new ScreenLink(nl, _regWin);
      }
      return links;
    }

    public ScreenLink[] GetAllChildLinks(AccessibleRole filter, string namePattern, string valuePattern, AccessibleStates[] requiredOnStates, AccessibleStates[] requiredOffStates)
    {
      List<NodeLink> nodeLinks = _NodeLink.GetAllChildLinks(filter, namePattern, valuePattern, requiredOnStates, requiredOffStates);
      ScreenLink[] links = new ScreenLink[nodeLinks.Count];
      int index = 0;
      foreach (NodeLink nl in nodeLinks)
      {
        links[index++] = new ScreenLink(nl, _regWin);
      }
      return links;
    }

    public ScreenLink FindNthChild(AccessibleRole role, int n)
    {
      NodeLink child = _NodeLink.FindNthChildLink(role, n);
      if (child == null)
      {
        return null;
      }
      return new ScreenLink(child, _regWin);
    }

    public ScreenLink FindNthChildLinkRecursive(AccessibleRole role, int n)
    {
      NodeLink child = _NodeLink.FindNthChildLinkRecursive(role, n);
      if (child == null)
      {
        return null;
      }
      return new ScreenLink(child, _regWin);
    }

    public bool HitTest(Point p)
    {
      return _NodeLink.HitTest(p);
    }

    public void CopyToWindowUsingClipboard(object data)
    {
      _NodeLink.CopyToWindowUsingClipboard(data);
    }

    public IDataObject CopyFromWindowUsingClipboard()
    {
      return _NodeLink.CopyFromWindowUsingClipboard();
    }

    public ScreenLink GetFocusedScreenLink()
    {
      // The registered window's ResolveAnchor is passed to the node lookup. A null result means no
      // focused node was found.
      NodeLink focused = _NodeLink.GetFocusedNodeLink(_regWin.ResolveAnchor);
      if (focused != null)
      {
        return new ScreenLink(focused, _regWin);
      }
      return null;
    }

    internal NodeLink GetNodeLink()
    {
      return _NodeLink;
    }

    [Obsolete]
    public string GetName(bool includeChildren)
    {
      if (includeChildren)
      {
        return AssembleChildText();
      }
      return Name;
    }

    public string ToXML()
    {
      // The full export reads every child, visible or not, together with its state flags and
      // location.
      ScreenLinkXML xml = new ScreenLinkXML(this);
      return xml.SerializeToXML();
    }

    public string ToXMLSimple()
    {
      ScreenLinkXMLSimple xml = new ScreenLinkXMLSimple(this);
      return xml.SerializeToXML();
    }
  }
}
