/*
 * Represents one node of the accessibility tree as a link that pairs the live IAccessibleObject
 * with a text path from which the node can be found again, written relative to a named anchor
 * link. Most links come from Create, which compiles a path and evaluates it from the anchor
 * returned by the ResolveAnchorDelegate. Links built from an accessible object get a default path
 * instead, found by walking up to the anchor or, failing that, searching down from it. Navigation
 * methods derive new links by appending axis steps, AltRect or pixel-offset properties to the
 * path, and Location reads those properties back, scaled for DPI, to compute the screen rectangle.
 * Scraping and clicking use that Location, while key sending and clipboard transfer act on focus
 * and the window handles resolved at construction, and Create failures either throw or are stored
 * in the static LastError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using RenneVo.AccessibleObject;
using RenneVo.Logging;

#pragma warning disable 3001, 3002, 3003, 3009

namespace RenneVo.Core
{
	public class NodeLink
	{
		/// <summary>
		/// Thrown by GetDefaultPath only after both the bottom-up walk and the 20-second top-down
		/// search have failed; the message embeds the link's Path at that moment.
		/// </summary>
		public class DefaultPathUnavailableException : System.Exception
		{
			public DefaultPathUnavailableException(string path) : base("The default path of "+path+" cannot be constructed.") {}
		}

		public class Navigator
		{
			private readonly string _path;
			private readonly NodeLink _nodeLink;

			public Navigator(string path, NodeLink nodeLink)
			{
				_nodeLink = nodeLink;
				_path = path;
			}

			public NodeLink Navigate()
			{
				// ResolveAnchor is the lookup, so whatever anchor name the path carries, including
				// the "Root" default that Create substitutes, resolves to the captured link.
				// Failures throw because allow_exceptions is true.
				return NodeLink.Create(_path,new ResolveAnchorDelegate(ResolveAnchor),true,_nodeLink.FindItHost);
			}

			/// <summary>
			/// Returns the captured link for every name, which is what makes a path resolve
			/// relative to that link.
			/// </summary>
			public NodeLink ResolveAnchor(string name)
			{
				return _nodeLink;
			}
		}

		public bool Expired { set; get; }

		public delegate void NodeLinkStatusHandler(object sender, string message);

		// Anchor delegate used in place of directly coding the app's GetNodeLink method.
		public delegate NodeLink ResolveAnchorDelegate(string anchor_name);

		// we keep this as a string so that any changes to DPI settings don't require us to reparse the path
		private string _path = null;

		/// <summary>
		/// Only the process id out-parameter is kept; the thread id returned by the call is
		/// discarded.
		/// </summary>
		public static int GetWindowProcessId(IntPtr hwnd) {
			int processId;
			GetWindowThreadProcessId(hwnd, out processId);
			return processId;
		}

		/// <summary>
		/// Mirrors the region codes GetClipBox returns; the import below is declared to return this
		/// enum directly.
		/// </summary>
		public enum ClipType
		{
			ERROR = 0,
			NULLREGION = 1,
			SIMPLEREGION = 2,
			COMPLEXREGION = 3
		}

		[DllImport( "user32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern int GetClassName(IntPtr hwnd, StringBuilder buffer, int bufferLen);

		[DllImport( "user32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int process_id);

		[DllImport( "gdi32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern ClipType GetClipBox(IntPtr hdc, out Rect rectangle);

		[DllImport( "user32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport( "user32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport( "user32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern int IntersectRect(out Rect result, Rect a, Rect b);

		[DllImport( "gdi32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern int PtVisible(IntPtr hdc, int x, int y);

		[DllImport( "user32.dll" )]
		[SuppressUnmanagedCodeSecurity]
		public static extern IntPtr GetDesktopWindow();

		/// <summary>
		/// Borrows the window's device context only long enough to read its clip box and releases
		/// it before returning. If GetDC fails, the rectangle is default-constructed and ERROR is
		/// returned.
		/// </summary>
		public static ClipType GetWindowClipBox(IntPtr hwnd, out Rect rectangle)
		{
			IntPtr dc = GetDC(hwnd);
			if (dc == IntPtr.Zero)
			{
				rectangle = new Rect();
				return ClipType.ERROR;
			}

			ClipType ct = GetClipBox(dc, out rectangle);		
			ReleaseDC(hwnd, dc);
			return ct;
		}

		/// <summary>
		/// The Win32 return value is dropped; when a and b don't overlap the call leaves c empty,
		/// so callers test the rectangle itself.
		/// </summary>
		public static Rect IntersectRect(Rect a, Rect b)
		{
			Rect c;
			IntersectRect(out c, a, b);
			return c;
		}

		/// <summary>
		/// Tests pt in the logical coordinates of the window's DC against its visible clipping
		/// region; a failed GetDC counts as not visible.
		/// </summary>
		public static bool WindowPtVisible(IntPtr hwnd, Point pt)
		{
			IntPtr dc = GetDC(hwnd);
			if (dc == IntPtr.Zero)
				return false;

			int retval = PtVisible(dc, pt.X, pt.Y);
			ReleaseDC(hwnd, dc);
			return retval != 0;
		}

        /// <summary>
        /// Cacheable only when there is a path, it lacks the #NOCACHE# marker in any letter case
        /// (ToUpper makes "#nocache#" match too), and FindItHost reports no FindIt dependency for
        /// it.
        /// </summary>
        public bool IsCacheable
        {
            get
            {
                if (string.IsNullOrEmpty (Path))
                    return false;
                if (Path.ToUpper().Contains ("#NOCACHE#"))
                    return false;
                if (FindItHost.FindItDependencyExists (Path))
                    return false;
                return true;
            }
        }

		/// <summary>
		/// Climbs parents until a node reports a window handle; returns IntPtr.Zero when the chain
		/// ends first or acc is null. Unlike GetAccWindow there is no step limit.
		/// </summary>
		public static IntPtr AccessibleObjectGetWindow(IAccessibleObject acc)
		{
			while (acc != null)
			{
				IntPtr hwnd = acc.Window;
				if (hwnd != IntPtr.Zero)
					return hwnd;
				acc = acc.NavigateParent();
			}
			return IntPtr.Zero;
		}

		public IntPtr GetAccessibleObjectWindowHandle()
		{
			return AccessibleObjectGetWindow(_acc);
		}

		public override string ToString()
		{
			return Path;
		}

		/// <summary>
		/// Scrapes the whole node: GetDefaultOffsetRect is the node's own size at offset 0,0, which
		/// ConvertOffsetToScreen maps back onto Location.
		/// </summary>
		public string ScrapeText()
		{
            RenneVo.Logging.Logger.Log("ScrapeText", "NodeLink:01");
			return ScrapeText(GetDefaultOffsetRect());
		}

		public string ScrapeText(Rectangle offsetRect)
		{
			return ScrapeText(offsetRect,ScreenScrape.RedrawTarget.SmallestWindow);
		}

		public string ScrapeText(ScreenScrape.RedrawTarget redraw)
		{
			return ScrapeText(GetDefaultOffsetRect(),redraw);
		}

		/// <summary>
		/// Every ScrapeText overload ends here; the offset rectangle is turned into screen
		/// coordinates before ScreenScrape reads that region.
		/// </summary>
		public string ScrapeText(Rectangle offsetRect, ScreenScrape.RedrawTarget redraw)
		{
            RenneVo.Logging.Logger.Log("ScrapeText", "NodeLink:02");
			Rectangle screenRect = ConvertOffsetToScreen(offsetRect);
            RenneVo.Logging.Logger.Log("ScrapeText", "NodeLink:03");
			string retval = ScreenScrape.ScrapeRegion(redraw,screenRect.X,screenRect.Y,screenRect.Width,screenRect.Height,false);
            RenneVo.Logging.Logger.Log("ScrapeText", "NodeLink:04");
			return retval;
		}

		/// <summary>
		/// Rectangle.Empty has the same effect as the default offset rect, because
		/// ConvertOffsetToScreen returns the full Location for Empty.
		/// </summary>
		public Rectangle ScrapeAndFindRegex(string template)
		{
			return ScrapeAndFindRegex(template,Rectangle.Empty);
		}

		public Rectangle ScrapeAndFindRegex(string template, Rectangle offsetRect)
		{
			return ScrapeAndFindRegex(template,offsetRect,ScreenScrape.RedrawTarget.SmallestWindow);
		}

		/// <summary>
		/// Finds the first regex match in the scraped text, then works out which occurrence of that
		/// literal text it is, so ScrapeAndFindText can locate it on screen. Example: text "ok no
		/// ok" with template "o." matches "ok" at 0, the literal scan finds "ok" at 0 and 6, and
		/// occurrence 0 is looked up. Any exception, including one from an invalid template,
		/// returns Rectangle.Empty.
		/// </summary>
		public Rectangle ScrapeAndFindRegex(string template, Rectangle offsetRect, ScreenScrape.RedrawTarget redraw)
		{
			try
			{
				Rectangle screenRect = ConvertOffsetToScreen(offsetRect);
				string text = ScreenScrape.ScrapeRegion(redraw,screenRect.X,screenRect.Y,screenRect.Width,screenRect.Height,false);
				if (text == null || text == "")
					return Rectangle.Empty;
				Match m = Regex.Match(text,template);
				if (!m.Success)
					return Rectangle.Empty;
				// Regex.Escape turns the matched text into a literal pattern. Literal matches
				// don't overlap, so if the regex match starts inside an earlier literal occurrence
				// no index lines up and Empty is returned.
				MatchCollection matches = Regex.Matches(text,Regex.Escape(m.Value));
				for (int i=0;i<matches.Count;i++)
				{
					if (matches[i].Index == m.Index)
						return ScrapeAndFindText(m.Value,i,offsetRect,redraw);
				}
				return Rectangle.Empty;
			}
			catch
			{
				return Rectangle.Empty;
			}
		}

		/// <summary>
		/// Returns the location of the occurance(th) instance of the text supplied.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="occurance"></param>
		/// <returns></returns>
		public Rectangle ScrapeAndFindText(string text, int occurance)
		{
			return ScrapeAndFindText(text,occurance,GetDefaultOffsetRect());
		}

		/// <summary>
		/// Returns the location of the occurance(th) instance of the text supplied. (0-referenced)
		/// ie ScrapeAndFindText(text,0,new Rectangle(10,10,30,30)) will look for the first instance of the text 'text' in a region starting 10 pixels to the right and down from
		/// the upper left corner of the control represented by the NodeLink.  It will look in a rectangle 30 pixels square.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="occurance"></param>
		/// <returns></returns>
		public Rectangle ScrapeAndFindText(string text, int occurance, Rectangle offsetRect)
		{
			return ScrapeAndFindText(text,occurance,offsetRect,ScreenScrape.RedrawTarget.SmallestWindow);
		}

		/// <summary>
		/// Returns the location of the occurance(th) instance of the text supplied. (0-referenced)
		/// ie ScrapeAndFindText(text,0,new Rectangle(10,10,30,30)) will look for the first instance of the text 'text' in a region starting 10 pixels to the right and down from
		/// the upper left corner of the control represented by the NodeLink.  It will look in a rectangle 30 pixels square.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="occurance"></param>
		public Rectangle ScrapeAndFindText(string text, int occurance, Rectangle offsetRect, ScreenScrape.RedrawTarget redraw)
		{
			// Exceptions from the location lookup or from scraping become Rectangle.Empty, which
			// callers read as not found.
			try
			{
				Rectangle screenRect = ConvertOffsetToScreen(offsetRect);
				return ScreenScrape.ScrapeRegionAndFindText(redraw,screenRect.X,screenRect.Y,screenRect.Width,screenRect.Height,text,occurance);
			}
			catch
			{
				return Rectangle.Empty;
			}
		}

		public RenneVo.Scripting.Connectors.ScreenLink CreateScreenLink(RegWin regWin)
		{
			return new RenneVo.Scripting.Connectors.ScreenLink(this,regWin);
		}

		/// <summary>
		/// Converts a rectangle relative to the upper left corner of the node identified by this link into a general screen space rectangle.
		/// Useful for converting rectangles of known names of words relative to the upper left corner of
		/// an NodeLink to a general screen space rectangle to be used in determining where to click or type.
		/// </summary>
		/// <param name="offsetRect"></param>
		/// <returns></returns>
		public Rectangle ConvertOffsetToScreen(Rectangle offsetRect)
		{
			// Rectangle.Empty means the whole node. Example: Location (100,200,50,20) and offset
			// (10,5,30,10) give (110,205,30,10); an offset of (0,0,0,0) equals Empty and so
			// returns the full Location.
			Rectangle r = Location;
			if (offsetRect != Rectangle.Empty)
				return new Rectangle(r.X+offsetRect.X,r.Y+offsetRect.Y,offsetRect.Width,offsetRect.Height);
			return r;
		}

		/// <summary>
		/// Inverse of ConvertOffsetToScreen for non-empty rectangles: only X and Y shift, so
		/// (110,205,30,10) against a Location at (100,200) becomes (10,5,30,10).
		/// </summary>
		public Rectangle ConvertScreenToOffset(Rectangle screenRect)
		{
			Rectangle r = Location;
			return new Rectangle(screenRect.X-r.X,screenRect.Y-r.Y,screenRect.Width,screenRect.Height);
		}

		/// <summary>
		/// Follows NavigateFocused repeatedly, so the result is the deepest focused descendant
		/// rather than the immediate one. The new link shares this link's anchor and anchor name
		/// and gets a default path built. Because allow_exceptions is false, failures return null
		/// and set LastError.
		/// </summary>
		public NodeLink GetFocusedNodeLink (ResolveAnchorDelegate del)
		{
			IAccessibleObject f = _acc.NavigateFocused();
			IAccessibleObject parent = f;
			while (parent != null)
			{
				parent = parent.NavigateFocused();
				if (parent != null)
					f = parent; 
			}
			if (f == null)
				return null;
			return Create(f,_anchor,_anchorName,false,del,FindItHost);
		}

		public Rectangle GetDefaultOffsetRect()
		{
			Rectangle r = Location;
			return new Rectangle(0,0,r.Width,r.Height);
		}

		/// <summary>
		/// Zero-based index of start among all of its parent's children, compared with AccMatch;
		/// throws when there is no parent or start isn't among the children.
		/// </summary>
		private static int GetPathStrategyOrdinal(IAccessibleObject start)
		{
			IAccessibleObject parent = start.NavigateParent();
			if (parent == null)
				throw new System.Exception("MSAA implementation broken, no parent available");
			List<IAccessibleObject> arr = parent.Children;
			int offset = -1;
			for (int i=0;i!=arr.Count;i++)
			{
				if (AccessibleObjects.AccMatch(start,arr[i]))
				{
					offset = i;
					break;
				}
			}
			if (offset != -1)
				return offset;
			throw new System.Exception("MSAA hierarchy broken. Parent/Child relationship cannot be determined");
		}

		/// <summary>
		/// Counts only siblings with child's role, giving the zero-based per-role index used in
		/// steps like PushButton[1]. Example: children with roles Text, PushButton, Text,
		/// PushButton and child being the last one: the first PushButton raises ordinal to 1, and
		/// the match then returns 1.
		/// </summary>
		private static int GetPathStrategyRoleOrdinal(IAccessibleObject parent, IAccessibleObject child)
		{
			AccessibleRole searchRole = child.accRole;
			List<IAccessibleObject> arr = parent.Children;
			int ordinal=0;
			int offset=-1;
			for (int i=0;i!=arr.Count;i++)
			{
				if (arr[i].accRole == searchRole)
				{
					if (AccessibleObjects.AccMatch(child,arr[i]))
					{
						offset = ordinal;
						break;
					}
					ordinal++;
				}
			}
			if (offset != -1)
				return offset;
			throw new System.Exception("MSAA hierarchy broken. Parent/Child relationship cannot be determined");
		}

		/// <summary>
		/// Compares the window class name with the literal this code uses for the desktop window;
		/// nodes without a window handle never count. GetClassName cuts longer names to fit the
		/// 20-character buffer.
		/// </summary>
		public static bool IsDesktopWindow(IAccessibleObject acc)
		{
			IntPtr hwnd = acc.Window;
			if (hwnd == IntPtr.Zero)
				return false;
			StringBuilder str = new StringBuilder(20);
			NodeLink.GetClassName(hwnd,str,str.Capacity);

			string classname = str.ToString();

			return classname == "#32769";
		}

		/// <summary>
		/// Starts at the parent, so acc's own state is not checked, and stops before a
		/// desktop-window node. A single set bit is enough, so the Invisible|Offscreen mask in
		/// IsAncestorVisible is met by an ancestor with either flag.
		/// </summary>
		private static bool IsAncestorStateSet(IAccessibleObject acc, AccessibleStates state)
		{
			acc = acc.NavigateParent();
			while (acc != null && !IsDesktopWindow(acc))
			{
				if ((state & acc.accState) != 0)
					return true;
				acc = acc.NavigateParent();
			}
			return false;
		}

		public static bool IsAncestorVisible(IAccessibleObject acc)
		{
			return (IsAncestorStateSet(acc,AccessibleStates.Invisible | AccessibleStates.Offscreen) != true);
		}

		public static bool IsAncestorAvailable(IAccessibleObject acc)
		{
			return (IsAncestorStateSet(acc,AccessibleStates.Unavailable) != true);
		}

		/// <summary>
		/// Builds a link for the window's top accessible object with an empty path, no anchor and
		/// no default path, so its main window handle is the node's own window.
		/// </summary>
		public static NodeLink GetRootNodeLink(IntPtr hWnd, ResolveAnchorDelegate lookupAnchor, IFindItHost findItHost)
		{
			if (lookupAnchor == null)
				throw new ArgumentNullException("lookupAnchor");
			IAccessibleObject acc = GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(hWnd);
			if (acc == null)
				throw new System.Exception("GetRootNodeLink: Could not find accessible object for window");
			return new NodeLink(acc,null,null,"",lookupAnchor,false,findItHost);
		}

		/// <summary>
		/// Unlike GetRootNodeLink, this builds a default path from the given anchor, so it throws
		/// DefaultPathUnavailableException when the node under the point can't be reached from that
		/// anchor.
		/// </summary>
		public static NodeLink GetNodeLinkAtPoint(Point p, NodeLink anchor, string anchor_name, ResolveAnchorDelegate lookupAnchor, IFindItHost findItHost)
		{
			IAccessibleObject acc = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(p);
			if (acc == null)
				throw new System.Exception("Could not find accessible object at point");
			return new NodeLink(acc,anchor,anchor_name,null,lookupAnchor,true,findItHost);
		}

		public int GetOrdinal()
		{
			return GetPathStrategyOrdinal(_acc);
		}

		public string Path
		{
			get {return _path;}
		}

		/// <summary>
		/// Walks parents from this node, collecting each one until the next parent is the anchor
		/// (or, without an anchor, the desktop window). It then reverses the chain and writes one
		/// /Role[roleOrdinal] step per node after an optional (anchorName) prefix. Example: anchor
		/// Main whose Client child holds the target as its third PushButton gives
		/// "(Main)/Client[0]/PushButton[2]". When the node is the anchor itself the result is "",
		/// with no prefix.
		/// </summary>
		private string GetDefaultPathBottomUp()
		{
			IAccessibleObject acc = _acc;
			List<IAccessibleObject> chain = new List<IAccessibleObject>();
			if (_anchor != null && AccessibleObjects.AccMatch(_anchor._acc,acc))
				return "";
			while (true)
			{
				IAccessibleObject parent = acc.NavigateParent();
				// A null parent before reaching the anchor or desktop ends the walk, and the path
				// covers only the nodes collected so far.
				if (parent == null)
					break;
				if (_anchor != null)
				{
					if (AccessibleObjects.AccMatch(_anchor._acc,parent))
					{
						chain.Add(acc);
						break;
					}
					// With an anchor, reaching the desktop means the anchor was never passed;
					// GetDefaultPath catches this and falls back to the top-down search.
					if (IsDesktopWindow(parent))
						throw new System.Exception("This screen link does not appear to be a child of anchor node: "+_anchor.AnchorName+", so a default path could not be created. Use 'Advanced Path Editor' to construct an appropriate path.");
				}
				else if (IsDesktopWindow(parent))
				{
					chain.Add(acc);
					break;
				}
				chain.Add(acc);
				acc = parent;
			}
			chain.Reverse();
			StringBuilder ret = new StringBuilder();
			if (_anchorName != null)
				ret.Append(String.Format("({0})",_anchorName));
			for (int i=0;i!=chain.Count;i++)
				ret.AppendFormat("/{0}[{1}]",Enum.GetName(typeof(AccessibleRole),chain[i].accRole),GetPathStrategyRoleOrdinal(chain[i].NavigateParent(),chain[i]));
			return ret.ToString();
		}

		/// <summary>
		/// Bottom-up is tried first. Any exception falls back to a top-down search from the anchor
		/// with a deadline 20 seconds from now, and if that also fails the caller gets
		/// DefaultPathUnavailableException. The top-down search reads _anchor._acc, so without an
		/// anchor the fallback throws and leads straight to that exception.
		/// </summary>
		public string GetDefaultPath()
		{
			try
			{
				return GetDefaultPathBottomUp();
			}
			catch (Exception)
			{
				try
				{
					return GetDefaultPathTopDown(DateTime.Now.AddSeconds(20));
				}
				catch (Exception)
				{
					throw new DefaultPathUnavailableException(Path);
				}
			}
		}

		/// <summary>
		/// Prefixes the anchor name in parentheses; a null result means the target wasn't found
		/// anywhere under the anchor.
		/// </summary>
		private string GetDefaultPathTopDown(DateTime timeout)
		{
			string path = _GetDefaultPathTopDown(timeout,_acc,_anchor._acc);
			if (path == null)
				throw new System.Exception("Topdown path analysis found no matching node");
			return String.Format("({0}){1}",_anchorName,path);
		}

		/// <summary>
		/// Depth-first search over children in their listed order. An empty string marks the target
		/// itself, null means it isn't in this subtree, and the first hit builds the path back up
		/// with one /Role[roleOrdinal] step per level. The deadline is checked at every node
		/// entered, so a large tree throws instead of running on.
		/// </summary>
		private static string _GetDefaultPathTopDown(DateTime timeout, IAccessibleObject targetAcc, IAccessibleObject startingAcc)
		{
			if (DateTime.Now >= timeout)
				throw new System.Exception("Topdown path analysis has timed out.");
			if (AccessibleObjects.AccMatch(startingAcc,targetAcc))
				return "";
			IAccessibleObject parent = startingAcc;
			foreach (IAccessibleObject child in parent.Children)
			{
				string subPath = _GetDefaultPathTopDown(timeout,targetAcc,child);
				if (subPath != null)
					return String.Format("/{0}[{1}]{2}",Enum.GetName(typeof(AccessibleRole),child.accRole),GetPathStrategyRoleOrdinal(parent,child),subPath);
			}
			return null;
		}

		/// <summary>
		/// True only for strict ancestors: the walk starts at the parent and tests each node, a
		/// desktop-window node included, before stopping there or at a null parent.
		/// </summary>
		public bool IsAncestor(NodeLink other)
		{
			IAccessibleObject acc = _acc;
			IAccessibleObject otherAcc = other._acc;
			do
			{
				acc = acc.NavigateParent();
				if (acc == null)
					return false;
				if (AccessibleObjects.AccMatch(otherAcc,acc))
					return true;
			}
			while (!IsDesktopWindow(acc));
			return false;
		}

		/// <summary>
		/// Any exception from IsAlive counts as a dead link.
		/// </summary>
		public bool IsLinkAlive()
		{
			try
			{
				return _acc.IsAlive();
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// _path is set before GetDefaultPath runs, so DefaultPathUnavailableException's message
		/// uses the passed path; when createDefaultPath is true the computed path replaces it.
		/// Without an anchor the main window is the node's own window; with one it comes from
		/// Win32Window's MainModuleHandle for that window.
		/// </summary>
		private NodeLink(IAccessibleObject acc, NodeLink anchor, string anchor_name, string path, ResolveAnchorDelegate lookupAnchor, bool createDefaultPath, IFindItHost findItHost)
		{
			FindItHost = findItHost;
			_acc = acc;
			_anchor = anchor;
			_anchorName = anchor_name;
			_path = path;
			_lookupAnchor = lookupAnchor;
			_windowHandle = GetAccWindow(_acc);
			if (anchor == null)
				_mainHwnd = _windowHandle;
			else
				_mainHwnd = new Win32Window(_windowHandle).MainModuleHandle;

			if (createDefaultPath)
				_path = GetDefaultPath();
		}

		public IFindItHost FindItHost { get; set; }

		readonly IntPtr _windowHandle = IntPtr.Zero;

		/// <summary>
		/// Climbs at most 50 levels looking for a node with a window handle. If the chain runs out
		/// first, the next step reads Window on a null node, and the catch turns that, like any
		/// other failure, into IntPtr.Zero.
		/// </summary>
		private IntPtr GetAccWindow(IAccessibleObject targetAcc)
		{
			try
			{
				int trys = 0;
				IAccessibleObject acc = targetAcc;
				do
				{
					trys++;
					if (acc.Window != IntPtr.Zero)
						return acc.Window;
					acc = acc.NavigateParent();
				}
				while (trys < 50);
				return IntPtr.Zero;
			}
			catch (Exception)
			{
				return IntPtr.Zero;
			}
		}

		readonly IntPtr _mainHwnd = IntPtr.Zero;

		/// <summary>
		/// Used by the navigation helpers: it copies the other link's anchor, anchor name, lookup
		/// delegate and main window handle instead of recomputing them, takes the path as given and
		/// never builds a default path. The anchor copied is other's anchor, not other itself.
		/// </summary>
		internal NodeLink(IAccessibleObject acc, NodeLink other, string path, IFindItHost findItHost)
		{
			FindItHost = findItHost;
			_acc = acc;
			_anchor = other._anchor;
			_anchorName = other._anchorName;
			_path = path;
			_lookupAnchor = other._lookupAnchor;
			_windowHandle = GetAccWindow(_acc);
			_mainHwnd = other._mainHwnd;
		}

		/// <summary>
		/// Create an NodeLink object that represents a specific path in the MSAA tree of GUI elements.
		/// </summary>
		public static NodeLink Create(string path, ResolveAnchorDelegate lookupAnchor, bool allow_exceptions, IFindItHost findItHost)
		{
			// Compiles the path, which also yields its anchor name ("Root" when none is given),
			// resolves that anchor through lookupAnchor and evaluates the expression from the
			// anchor's node with a 20-second limit, keeping the first match. An empty expression
			// gives a link to the anchor node itself.
			try
			{
				string anchor_name;
				CompiledExpression ce = new CompiledExpression(path,out anchor_name, findItHost);
				if (anchor_name == null)
					anchor_name = "Root";
				NodeLink anchor = lookupAnchor(anchor_name);
				if (anchor == null)
					return (NodeLink)HandleError(allow_exceptions,"Anchor '"+anchor_name+"' not found");
				if (ce.NullExpression())
					return new NodeLink(anchor._acc,anchor,anchor_name,path,lookupAnchor,false, findItHost);
				List<IAccessibleObject> arr = ce.Evaluate(anchor._acc,TimeSpan.FromSeconds(20));
				// When allow_exceptions is true, the exception HandleError throws here is caught
				// below and thrown again as a new Exception with the same message.
				if (arr == null)
					return (NodeLink)HandleError(allow_exceptions,"Could not find node");
				return new NodeLink(arr[0],anchor,anchor_name,path,lookupAnchor,false, findItHost);
			}
			catch (Exception e)
			{
				return (NodeLink)HandleError(allow_exceptions,e.Message);
			}
		}

		/// <summary>
		/// This is the last created NodeLink's error, to obtain an exception generated by a failed Create, instantiate an NodeLink with allowExceptions true
		/// else it will fail silently and return null, putting an error in LastError.
		/// </summary>
		public static string LastError
		{
			get {return _lastError;}
		}
		private static string _lastError;

		/// <summary>
		/// Either throws with the message or stores it in the static _lastError and returns null,
		/// which each call site casts to a null NodeLink. A later successful Create leaves the
		/// stored message in place.
		/// </summary>
		private static object HandleError(bool allowExceptions, string exceptionMessage)
		{
			if (allowExceptions)
				throw new Exception(exceptionMessage);
			_lastError = exceptionMessage;
			return null;
		}

		/// <summary>
		/// Create an NodeLink object that represents an IAccessiblObject directly.
		/// </summary>
		public static NodeLink Create(IAccessibleObject acc, NodeLink anchor, string anchorName, bool allow_exceptions, ResolveAnchorDelegate lookupAnchor, IFindItHost findItHost)
		{
			// Always builds a default path, so DefaultPathUnavailableException surfaces here,
			// either thrown or stored in LastError.
			try
			{
				return new NodeLink(acc,anchor,anchorName,null,lookupAnchor,true,findItHost);
			}
			catch (Exception e)
			{
				return (NodeLink)HandleError(allow_exceptions,e.Message);
			}
		}

		public IntPtr WindowHandle
		{
			get {return _windowHandle;}
		}

		public List<NodeLink> GetChildLinks()
		{
			return GetChildLinks(null);
		}

		/// <summary>
		/// The first call builds and caches the list, so later calls return it unchanged whatever
		/// handler they pass. A list cut short by cancellation is cached as well.
		/// </summary>
		public List<NodeLink> GetChildLinks(CancelEventHandler progressCancelHandler)
		{
			if (_childLinks != null)
				return _childLinks;
			_childLinks = CreateChildLinks(_path,progressCancelHandler);
			return _childLinks;
		}

		private List<NodeLink> CreateChildLinks(string parentPath, CancelEventHandler progressCancelHandler)
		{
			List<NodeLink> children = new List<NodeLink>();
			string prepartialPath = RemoveAltRect(parentPath);

			foreach (IAccessibleObject acc in _acc.Children)
			{
				try
				{
					int iRole = (int)acc.accRole;
					string name = Enum.GetName(typeof(AccessibleRole),iRole);
					NodeLink nl = Create(prepartialPath+String.Format("/{0}{1}[{2}]",IsLastAxis(parentPath,"Child")?"":"Child:/",name,GetPathStrategyRoleOrdinal(_acc,acc)),_lookupAnchor,true,FindItHost);
					children.Add(nl);
				}
				catch
				{
					_childrenOmitted = true;
				}
				// The handler runs after every child, failed ones included, and setting Cancel
				// ends the loop with the children gathered so far.
				if (progressCancelHandler != null)
				{
					CancelEventArgs cargs = new CancelEventArgs(false);
					progressCancelHandler(this,cargs);
					if (cargs.Cancel)
						break;
				}
			}

			return children;
		}

		private List<NodeLink> _childLinks;
		/// <summary>
		/// Set by both CreateChildLinks and the filtered GetAllChildLinks, and never cleared.
		/// </summary>
		private bool _childrenOmitted;

		public bool ChildrenOmitted
		{
			get {return _childrenOmitted;}
		}

		/// <summary>
		/// The string should be something like 'Child' or 'SiblingNext'
		/// </summary>
		public static bool IsLastAxis(string path, string axisID)
		{
			// Trailing path properties are stripped first, so colons inside a /#P:...# block are
			// ignored. A path with no colon counts as being on the Child axis. The test is a
			// suffix check, so any axis name ending in axisID just before the last colon matches.
			path = RemoveProperties(path);
			int n = path.LastIndexOf(":");
			if (n == -1)
				return (axisID == "Child");
			// Reads the axisID.Length characters just before the last ':'. If the colon sits
			// closer to the start than that length, the axis cannot match.
			if (n < axisID.Length)
				return false;
			return (path.Substring(n-axisID.Length,axisID.Length) == axisID);
		}

		public string Description
		{
			get
			{
				try
				{
					// A null description and any exception both become an empty string.
					string desc =_acc.accDescription;
					if (desc == null)
						return String.Empty;
					return desc;
				}
				catch
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Unlike the other wrappers, Value lets exceptions from the accessible object through on
		/// both read and write.
		/// </summary>
		public string Value
		{
			get {return _acc.accValue;}
			set {_acc.accValue = value;}
		}

		public string Name
		{
			get {return _acc.accName;}
		}

		public AccessibleStates States
		{
			get
			{
				// A failing call yields None, so every flag test built on States sees no bits set.
				try
				{
					return _acc.accState;
				}
				catch
				{
					return AccessibleStates.None;
				}
			}
		}

		public bool ContainsAltRect()
		{
			return PathContainsAltRect(Path);
		}

		public static bool PathContainsAltRect(string path)
		{
			return (!String.IsNullOrEmpty(path) && _altRectRegex.IsMatch(path));
		}

        /// <summary>
        /// Checks both FindIt notations: the /:FindIt(id='…') step anywhere in the path and the
        /// FindIt=… form closing the path.
        /// </summary>
        public static bool PathContainsFindIt (string path)
        {
            return (!string.IsNullOrEmpty (path) && (FindItRegexProperties.IsMatch (path) || FindItRegexAnchor.IsMatch (path)));
        }

		/// <summary>
		/// Raw call to acc.Location, make no adjustments
		/// </summary>
		public Rectangle LocationActual
		{
			get
			{
				try
				{
					return (Rectangle)_acc.accLocation;
				}
				catch
				{
					return Rectangle.Empty;
				}
			}
		}

		/// <summary>
		/// Scales a coordinate recorded at encodedDpiX to the current horizontal DPI using
		/// truncating integer division; 0 means unrecorded and leaves x unchanged. Example: x=100
		/// recorded at 96 with a current 120 gives 12000/96 = 125.
		/// </summary>
		public static int AdjustForDPI(int x, int encodedDpiX)
		{
			if (encodedDpiX == 0)
				return x;
			if (CurrentDpiX == encodedDpiX)
				return x;
			return (x * CurrentDpiX) / encodedDpiX;
		}

		/// <summary>
		/// Both DPI values must be non-zero and at least one must differ from the current ones;
		/// each axis is scaled on its own. Example: (40,10,20,10) recorded at 96x96 on a 144x144
		/// display becomes (60,15,30,15).
		/// </summary>
		public static Rectangle AdjustRectForDPI(Rectangle rect, int encodedDpiX, int encodedDpiY)
		{
			if (encodedDpiX == 0 || encodedDpiY == 0)
				return rect;
			if (CurrentDpiX == encodedDpiX && CurrentDpiY == encodedDpiY)
				return rect;
			int x = (rect.X * CurrentDpiX) / encodedDpiX;
			int y = (rect.Y * CurrentDpiY) / encodedDpiY;
			int w = (rect.Width * CurrentDpiX) / encodedDpiX;
			int h = (rect.Height * CurrentDpiY) / encodedDpiY;
			return new Rectangle(x,y,w,h);
		}

		/// <summary>
		/// Both are filled together on the first read of either CurrentDpiX or CurrentDpiY and kept
		/// for the life of the process, so later DPI changes are not seen.
		/// </summary>
		private static int? _currentDpiX;
		private static int? _currentDpiY;

		public static int CurrentDpiX
		{
			get
			{
				if (_currentDpiX != null)
					return (int)_currentDpiX;
				using (Graphics g = Graphics.FromHwnd(GetDesktopWindow()))
				{
					_currentDpiX = (int)g.DpiX;
					_currentDpiY = (int)g.DpiY;
				}
				return (int)_currentDpiX;
			}
		}

		public static int CurrentDpiY
		{
			get
			{
				if (_currentDpiY != null)
					return (int)_currentDpiY;
				using (Graphics g = Graphics.FromHwnd(GetDesktopWindow()))
				{
					_currentDpiX = (int)g.DpiX;
					_currentDpiY = (int)g.DpiY;
				}
				return (int)_currentDpiY;
			}
		}

		/// <summary>
		/// Tries the /:FindIt(id='…') step first, then the trailing FindIt=… form; group 2 of
		/// either regex is the ID. Example: a path containing "/:FindIt(id='Save')" yields "Save",
		/// and a path with no FindIt yields null.
		/// </summary>
		public string GetFindItID()
		{
			if (string.IsNullOrEmpty (Path))
				return null;
			Match m = FindItRegexProperties.Match (Path);
			if (!m.Success)
				m = FindItRegexAnchor.Match (Path);
			if (!m.Success)
				return null;
			return m.Groups [2].Value;
		}

		public Rectangle Location
		{
			get
			{
				// The rectangle is chosen in priority order: a FindIt ID asks FindItHost.Find
				// using the raw accessible location; otherwise a PixelOffsetAndAltLocation step
				// gives a rectangle relative to the anchor's Location; otherwise an AltRect shifts
				// the node's own origin and replaces its size; otherwise the raw location is
				// returned. Any exception, parse failures included, gives Rectangle.Empty.
				try
				{
                    string findItID = GetFindItID ();
                    if (findItID != null)
                    {
                        Rectangle r;
                        Point p;
                        IAccessibleObject o;
                        if (!FindItHost.Find (findItID, (Rectangle)_acc.accLocation, out r, out p, out o))
                            return Rectangle.Empty;
                        return r;
                    }

                    // Parsed once per link and cached, with Rectangle.Empty recording that the
                    // path has no such step; _path is only set in the constructors.
                    if (_pixelOffsetAndAltLocationOffsets == null)
					{
						Match m = _pixelOffsetAndAltLocationRegex.Match(Path);
						if (m.Success)
						{
							int pax = int.Parse(m.Groups[2].Value);
							int pay = int.Parse(m.Groups[4].Value);
							int paw = int.Parse(m.Groups[5].Value);
							int pah = int.Parse(m.Groups[6].Value);
							// The step stores the centre, so half the size comes off to get the
							// top-left. Example: x='50', w='20' gives 50-10 = 40, the x that
							// PixelOffsetAndAltLocation was given.
							int pax2 = pax-(paw/2);
							int pay2 = pay-(pah/2);
							_pixelOffsetAndAltLocationOffsets = new Rectangle(pax2,pay2,paw,pah);
							int dpiX = int.TryParse(m.Groups[8].Value,out dpiX) ? dpiX : 96; // if not specified assumes 96dpi
							int dpiY = int.TryParse(m.Groups[9].Value,out dpiY) ? dpiY : 96; // if not specified assumes 96dpi
							_pixelOffsetAndAltLocationOffsets = AdjustRectForDPI((Rectangle)_pixelOffsetAndAltLocationOffsets, dpiX, dpiY);
						}
						else
							_pixelOffsetAndAltLocationOffsets = Rectangle.Empty;
					}

					if (_altRectOffsets == null)
					{
						Match m = _altRectRegex.Match(Path);
						if (m.Success)
						{
							// Groups 2, 4, 5 and 6 are x, y, w and h; 8 and 9 are the optional DPI
							// pair. A value such as x='' matches the pattern but fails int.Parse,
							// so Location drops to its catch, returns Empty and leaves the cache
							// unset.
							_altRectOffsets = new Rectangle(int.Parse(m.Groups[2].Value),int.Parse(m.Groups[4].Value),int.Parse(m.Groups[5].Value),int.Parse(m.Groups[6].Value));
							int dpiX = int.TryParse(m.Groups[8].Value,out dpiX) ? dpiX : 96; // if not specified assumes 96dpi
							int dpiY = int.TryParse(m.Groups[9].Value,out dpiY) ? dpiY : 96; // if not specified assumes 96dpi
							_altRectOffsets = AdjustRectForDPI((Rectangle)_altRectOffsets,dpiX,dpiY);
						}
						else
							_altRectOffsets = Rectangle.Empty;
					}

					// this happens when the AltRect is established with reference to location instead of 
					// global coordinates using the PixelOffset thingie
					if (_pixelOffsetAndAltLocationOffsets != Rectangle.Empty)
					{
						// Example: anchor at (300,100) with offsets (40,10,20,10) gives
						// (340,110,20,10).
						Rectangle anchorLoc = _anchor.Location;
						Rectangle alt = (Rectangle)_pixelOffsetAndAltLocationOffsets;
						return new Rectangle(anchorLoc.Left+alt.X,anchorLoc.Top+alt.Y,alt.Width,alt.Height);
					}

					Rectangle? r2 = _acc.accLocation; // Abstract object only ever uses screen coordinates
					if (r2 == null)
						return Rectangle.Empty;
					if (_altRectOffsets == Rectangle.Empty)
						return (Rectangle)r2;
					// Example: node at (100,200,80,30) with AltRect x='5', y='-3', w='20', h='10'
					// gives (105,197,20,10).
					Rectangle offset = (Rectangle)_altRectOffsets;
					Rectangle offsetRect = (Rectangle)r2;
					return new Rectangle(offsetRect.Left+offset.X,offsetRect.Top+offset.Y,offset.Width,offset.Height);
				}
				catch
				{
					return Rectangle.Empty;
				}
			}
		}

		private Rectangle? _altRectOffsets = null;
		private Rectangle? _pixelOffsetAndAltLocationOffsets = null;
		/// <summary>
		/// Case-insensitive; the dpiX/dpiY pair is optional but must appear together and in that
		/// order, and each value may hold only digits, + and -.
		/// </summary>
		private static readonly Regex _altRectRegex = new Regex(@"(?i)AltRect\(\s*(x|X)\s*=\s*'([0123456789+-]*)'\s*,\s*(y|Y)\s*=\s*'([0123456789+-]*)'\s*,\s*w\s*=\s*'([0123456789+-]*)'\s*,\s*h\s*=\s*'([0123456789+-]*)'\s*(,\s*dpiX\s*=\s*'([0123456789+-]*)',\s*dpiY\s*=\s*'([0123456789+-]*)')?\)", RegexOptions.IgnoreCase);

		public IntPtr MainWindowHandle
		{
			get {return _mainHwnd;}
		}

		public string DefaultAction
		{
			get
			{
				// As with Description, a null value or a failing call gives an empty string.
				try
				{
					string desc =_acc.accDefaultAction;
					if (desc == null)
						return String.Empty;
					return desc;
				}
				catch
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Exceptions are swallowed, so a failed selection or focus change passes silently.
		/// </summary>
		public void Select(AccessibleSelection selection)
		{
			try
			{
				_acc.accSelect(selection);
			}
			catch
			{}
		}

		/// <summary>
		/// Exceptions are swallowed, so a failed default action passes silently.
		/// </summary>
		public void DoDefaultAction()
		{
			try
			{
				_acc.accExecuteDefaultAction();
			}
			catch
			{}
		}

		/// <summary>
		/// Lists every set flag by name in Enum.GetValues order, joined by ", "; a multi-bit enum
		/// value is listed only when all its bits are set. Example: Focused and Focusable set give
		/// "Focused, Focusable". The variable first stays false until a name has been written, and
		/// only then are separators added.
		/// </summary>
		public string GetStatesDescription()
		{
			StringBuilder ret = new StringBuilder();

			bool first=false;
			
			foreach (AccessibleStates s in Enum.GetValues(typeof(AccessibleStates)))
			{
				if ((int)s == 0) // none
					continue;
				if ((States & s) == s)
				{
					if (first)
						ret.Append(", ");
					first=true;
					ret.Append(Enum.GetName(typeof(AccessibleStates),s));
				}
			}
			return ret.ToString();
		}

		public bool IsOffscreen
		{
			get {return (States & AccessibleStates.Offscreen) == AccessibleStates.Offscreen;}
		}

		public bool IsFocused
		{
			get {return (States & AccessibleStates.Focused) == AccessibleStates.Focused;}
		}

		public bool IsBlocked
		{
			// Blocked when any of four tests holds: unavailable here or in an ancestor, not
			// visible, read-only, or the main window blocked modally.
			get {return (!IsAvailable) || (!IsVisible) || IsReadOnly || IsBlockedModally;}
		}

		public bool IsBlockedModally
		{
			get
			{
                Win32Window w = new Win32Window (MainWindowHandle);
				return w.IsBlockedModally;
			}
		}

		/// <summary>
		/// True when the object the factory finds at screen point p is this node by AccMatch; a
		/// child lying under the point makes it false.
		/// </summary>
		public bool HitTest (Point p)
		{
			if (_acc == null)
				return false;
			IAccessibleObject acc = _acc.Factory.AccessibleObjectFromPoint (p);
			if (acc == null)
				return false;
			return AccessibleObjects.AccMatch(_acc,acc);
		}

		public bool IsVisible
		{
			// Invisible always means hidden. An empty or zero-size location counts as hidden only
			// for focusable nodes, so non-focusable nodes with no area still read as visible.
			// Location is recomputed for each of these checks.
			get
			{
                if ((States & AccessibleStates.Invisible) != 0)
                    return false;
                if (Location.IsEmpty || Location.Height == 0 || Location.Width == 0)
                {
                    if ((States & AccessibleStates.Focusable) != 0)
                        return false;
                }
                return true;
			}
		}

		public bool IsAvailable
		{
			// This node and every ancestor up to the desktop window must all lack Unavailable.
			get
			{
				if ((States & AccessibleStates.Unavailable) == AccessibleStates.Unavailable)
					return false;
				return IsAncestorAvailable(_acc);
			}
		}

		public bool IsChecked
		{
			get {return (States & AccessibleStates.Checked) == AccessibleStates.Checked;}
		}

		public bool IsSelected
		{
			get {return (States & AccessibleStates.Selected) == AccessibleStates.Selected;}
		}

		public bool IsCollapsed
		{
			get {return (States & AccessibleStates.Collapsed) == AccessibleStates.Collapsed;}
		}

		public bool IsFocusable
		{
			get {return (States & AccessibleStates.Focusable) == AccessibleStates.Focusable;}
		}

		public bool IsReadOnly
		{
			get {return (States & AccessibleStates.ReadOnly) == AccessibleStates.ReadOnly;}
		}

		public bool IsProtected
		{
			get {return (States & AccessibleStates.Protected) == AccessibleStates.Protected;}
		}
		
		public string AnchorName
		{
			get {return _anchorName;}
		}

		public NodeLink FindFirstChildLink(AccessibleRole role)
		{
			return FindFirstChildLink(role,null,null);
		}

		/// <summary>
		/// Depth-first pre-order: each child is tested, then its subtree, before the next sibling.
		/// A null name or value matches anything, otherwise the comparison is exact. Every visited
		/// link builds and caches its own child list.
		/// </summary>
		public NodeLink FindFirstChildLink(AccessibleRole role, String name, String value)
		{
			List<NodeLink> links = GetChildLinks();
			foreach (NodeLink nl in links)
			{
				if (nl.Role == role)
					if (name == null || name == nl.Name)
						if (value == null || value == nl.Value)
							return nl;
				NodeLink retval = nl.FindFirstChildLink(role,name,value);
				if (retval != null)
					return retval;
			}
			return null;
		}

		/// <summary>
		/// Direct children only, with n counting from 1: n=1 returns the first child with that
		/// role, and n of 0 or less never matches.
		/// </summary>
		public NodeLink FindNthChildLink(AccessibleRole role, int n)
		{
			int ntests=0;

			List<NodeLink> links = GetChildLinks();
			foreach (NodeLink nl in links)
				if (nl.Role == role)
					if (++ntests == n)
						return nl;

			return null;
		}

		public NodeLink NavigateToPath(string path)
		{
			Navigator nav = new Navigator(path,this);
			return nav.Navigate();
		}

		/// <summary>
		/// n counts from 1 over the role-filtered descendants, taken in pre-order.
		/// </summary>
		public NodeLink FindNthChildLinkRecursive(AccessibleRole role, int n)
		{
			int ntests=0;

			List<NodeLink> links = GetAllChildLinks(role);
			foreach (NodeLink nl in links)
				if (nl.Role == role)
					if (++ntests == n)
						return nl;

			return null;
		}

		public List<NodeLink> GetAllChildLinks()
		{
			return GetAllChildLinks(AccessibleRole.None);
		}

		/// <summary>
		/// AccessibleRole.None means no filter. Descendants are gathered in pre-order through
		/// GetChildLinks, so the child lists of the whole subtree get built and cached.
		/// </summary>
		public List<NodeLink> GetAllChildLinks(AccessibleRole filter)
		{
			List<NodeLink> collection = new List<NodeLink>();
			GetAllChildLinks(filter,collection);
			return collection;
		}

		/// <summary>
		/// Looks at direct children only and builds fresh links without caching. A child is kept
		/// only if it has every requiredOnStates flag, doesn't have all requiredOffStates together,
		/// and its name and value match the given regexes; a null or empty pattern skips that test,
		/// and a null name or value fails one. Example: requiredOffStates {Invisible, Offscreen}
		/// skips only children that are both.
		/// </summary>
		public List<NodeLink> GetAllChildLinks(AccessibleRole filter, string namePattern, string valuePattern, AccessibleStates[] requiredOnStates, AccessibleStates[] requiredOffStates)
		{
			List<NodeLink> children = new List<NodeLink>();
			string prepartialPath = RemoveAltRect(_path);

			foreach (IAccessibleObject acc in _acc.Children)
			{
				if (requiredOnStates != null && requiredOnStates.Length > 0 && !IsMatchingStates(requiredOnStates,acc))
					continue;
				if (requiredOffStates != null && requiredOffStates.Length > 0 && IsMatchingStates(requiredOffStates,acc))
					continue;

				string name = acc.accName;
				if (namePattern != null && namePattern != "")
				{
					try
					{
						if (name == null || !Regex.IsMatch(name,namePattern))
							continue; // doesn't meet the name requirements, skip
					}
					catch (Exception e)
					{
						// An invalid pattern is rethrown carrying the original exception's text,
						// which ends the whole call.
						throw new Exception( "Name regex failed: "+e );
					}
				}

				string value = acc.accValue;
				if (valuePattern != null && valuePattern != "")
				{
					try
					{
						if (value == null || !Regex.IsMatch(value,valuePattern))
							continue; // doesn't meet the value requirements, skip
					}
					catch (Exception e)
					{
						throw new Exception( "Value regex failed: "+e );
					}
				}

				try
				{
					int iRole = (int)acc.accRole;
					string txt = Enum.GetName(typeof(AccessibleRole),iRole);
					NodeLink nl = Create(prepartialPath+String.Format("/{0}{1}[{2}]",IsLastAxis(_path,"Child")?"":"Child:/",txt,GetPathStrategyRoleOrdinal(_acc,acc)),_lookupAnchor,true,FindItHost);
					children.Add(nl);
				}
				catch
				{
					_childrenOmitted = true;
				}
			}

			return children;
		}

		/// <summary>
		/// True only when every listed flag, and every bit of a multi-bit flag, is set on child; an
		/// empty array gives true.
		/// </summary>
		private static bool IsMatchingStates(AccessibleStates[] requiredStates, IAccessibleObject child)
		{
			foreach (AccessibleStates s in requiredStates)
				if ((child.accState & s) != s)
					return false;
			return true;
		}

		private void GetAllChildLinks(AccessibleRole filter, List<NodeLink> collection)
		{
			List<NodeLink> children = GetChildLinks();
			foreach (NodeLink nl in children)
			{
				if (filter == AccessibleRole.None || nl.Role == filter)
					collection.Add(nl);
				nl.GetAllChildLinks(filter,collection);
			}
		}

		public string GetToolTip()
		{
			// Without a path there is no tooltip; otherwise each property is read live, so a
			// failing accessible object shows the wrappers' fallback values.
			if (Path == null)
				return null;
			return String.Format("Role={0}\nName={1}\nDescription={2}\nValue={3}\nWindowClass={4}\nState={5}\nAction={6}\nVisible={7}\nAvailable={8}\nOffscreen={9}\nSelected={10}\nReadOnly={11}\nChecked={12}\nPath:\n{13}",
				Role,QuoteThis(Name),QuoteThis(Description),QuoteThis(Value),WindowClass,GetStatesDescription(),DefaultAction,IsVisible,IsAvailable,IsOffscreen,IsSelected,IsReadOnly,IsChecked,Path);
		}

		private static string QuoteThis(string s)
		{
			if (!String.IsNullOrEmpty(s))
				return "'"+s+"'";
			return "";
		}

		/// <summary>
		/// Braces every SendKeys special character, drops carriage returns and turns each newline
		/// into multiLineKeys, then puts the result in place of {PasteData} in template, which
		/// itself is sent unescaped. Example: data "a+b\r\nc", multiLineKeys "{ENTER}", template
		/// "{PasteData}{TAB}" sends "a{+}b{ENTER}c{TAB}".
		/// </summary>
		public void SendKeys(string data, string template, string multiLineKeys)
		{
			StringBuilder newData = new StringBuilder();

			for (int i=0;i<data.Length;i++)
			{
				string s = data.Substring(i,1);
				if (s == "{")
					newData.Append("{{}");
				else if (s == "}")
					newData.Append("{}}");
				else if (s == "(")
					newData.Append("{(}");
				else if (s == ")")
					newData.Append("{)}");
				else if (s == "[")
					newData.Append("{[}");
				else if (s == "]")
					newData.Append("{]}");
				else if (s == "+")
					newData.Append("{+}");
				else if (s == "~")
					newData.Append("{~}");
				else if (s == "%") 
					newData.Append("{%}");
				else if (s == "^")
					newData.Append("{^}");
				else if (s == "\r")
					newData.Append("");
				else if (s == "\n")
					newData.Append(multiLineKeys);
				else
					newData.Append(s);
			}
			data = newData.ToString();
			// The keys go to whatever has focus, so the window is raised and the node focused
			// first; the 200 ms sleep sits between focusing and typing.
			BringWindowToTop();
			Select(AccessibleSelection.TakeFocus);
			System.Threading.Thread.Sleep(200);
			System.Windows.Forms.SendKeys.SendWait(template.Replace("{PasteData}",data));
			System.Windows.Forms.SendKeys.Flush();
		}

		/// <summary>
		/// Send a mouse click event to the control's upper left corner, works on static labels where Select and AccDoDefault fail.
		/// </summary>
		public void SendMouseClick2()
		{
			// Clicks the node's top-left with messages to its window instead of moving the cursor.
			// The point is made client-relative and packed with x in the low word and y in the
			// high word: (10,20) gives 10 + 20*65536 = 1310730. If ScreenToClient fails, nothing
			// is sent.
			BringWindowToTop();

			Point pt = new Point(Location.X, Location.Y);
			Win32Window wnd = new Win32Window(WindowHandle);
			bool result = wnd.ScreenToClient(ref pt);
			if (result == false)
				return;
			int _lparam = pt.X + pt.Y * 0x10000;

			// For the messages explanations see the MSDN library

			//WM_LBUTTONDOWN 
			wnd.SendMessage(0x0201, 1, _lparam);

			//WM_LBUTTONUP 
			wnd.SendMessage(0x0202, 0, _lparam);
		}

		public void SetFocus()
		{
			Select(AccessibleSelection.TakeFocus);
		}

		public void BringWindowToTop()
		{
			// Acts on the main window handle set at construction, not on the node's own window.
			Win32Window w = new Win32Window(MainWindowHandle);
			w.BringWindowToTop();
			Win32Window.ForegroundWindow = w;
		}

		/// <summary>
		/// Half the width and height, truncated: a 101x40 node gives (50,20).
		/// </summary>
		private void CalcDeadCenterOffset(out int x, out int y)
		{
			x = Location.Width/2;
			y = Location.Height/2;
		}

		public void SendMouseClick(int offsetX, int offsetY)
		{
			// Offsets are from the node's top-left; the real cursor is moved onto the target for
			// the click and then put back.
			BringWindowToTop();
			// a bit of problem, it seems, to do a SendMessage Mouse_DOWN to some controls, like a toolbar, without the mouse being there...
			Point mouseToPoint = new Point(Location.X+offsetX,Location.Y+offsetY);
			Point oldPoint = Cursor.Position;
			Cursor.Position = mouseToPoint;
			RxInput.MouseClick(mouseToPoint,RxInput.MouseClickMessageType.Send);
			Cursor.Position = oldPoint;
		}

		public void PostMouseClick(int offsetX, int offsetY)
		{
			// Same sequence as SendMouseClick, but the click is posted instead of sent.
			BringWindowToTop();
			// a bit of problem, it seems, to do a SendMessage Mouse_DOWN to some controls, like a toolbar, without the mouse being there...
			Point mouseToPoint = new Point(Location.X+offsetX,Location.Y+offsetY);
			Point oldPoint = Cursor.Position;
			Cursor.Position = mouseToPoint;
			RxInput.MouseClick(mouseToPoint,RxInput.MouseClickMessageType.Post);
			Cursor.Position = oldPoint;
		}

		/// <summary>
		/// Clicks the centre and returns the offset used, relative to the node rather than the
		/// screen.
		/// </summary>
		public Point SendMouseClick()
		{
			int offsetX;
			int offsetY;
			CalcDeadCenterOffset(out offsetX,out offsetY);
			SendMouseClick(offsetX,offsetY);
			return new Point(offsetX,offsetY);
		}

		public Point PostMouseClick()
		{
			int offsetX;
			int offsetY;
			CalcDeadCenterOffset(out offsetX,out offsetY);
			PostMouseClick(offsetX,offsetY);
			return new Point(offsetX,offsetY);
		}

		public IDataObject CopyFromWindowUsingClipboard()
		{
			// Selects all text with EM_SETSEL from 0 to -1, has the control copy it, then reads
			// the clipboard, so the clipboard's previous content is replaced.
			Win32Window wnd = new Win32Window(WindowHandle);

			int EM_SETSEL = 0x00B1;

			// Select all text of the control
			wnd.SendMessage(EM_SETSEL, 0, -1);

			// For the messages explanations see the MSDN library
			//WM_COPY 
			int WM_COPY = 0x0301;

			wnd.SendMessage( WM_COPY, 0, 0 );
			return Clipboard.GetDataObject();
		}

		public void CopyToWindowUsingClipboard(object data)
		{
			// Selects all, puts data on the clipboard and sends WM_PASTE, so the control's whole
			// text is replaced and data stays on the clipboard afterwards.
			Win32Window wnd = new Win32Window(WindowHandle);

			int EM_SETSEL = 0x00B1;
			int WM_PASTE = 0x0302;

			// Select all text of the control
			wnd.SendMessage(EM_SETSEL, 0, -1);

			Clipboard.SetDataObject(data);

			wnd.SendMessage( WM_PASTE, 0, 0 );
		}

		public string WindowClass
		{
			get
			{
				// Class of WindowHandle read into a 255-character buffer; longer names are cut
				// off.
				StringBuilder str = new StringBuilder(255);
				GetClassName(WindowHandle,str,str.Capacity);
				return str.ToString();
			}
		}
		
		public AccessibleRole Role 
		{
			get
			{
				// A role of 0 or a failing call reads as Client, so this property never returns 0.
				try
				{
					AccessibleRole ret = _acc.accRole;
					if ((int)ret == 0)
						return AccessibleRole.Client;
					return ret;
				}
				catch
				{
					return AccessibleRole.Client;
				}
			}
		}

		public IAccessibleObject AccessibleObject
		{
			get {return _acc;}
		}

		/// <summary>
		/// Smallest rectangle holding every link's Location, seeded from the first one. Example:
		/// (0,0,10,10) and (5,5,10,10) give (0,0,15,15). A link whose Location failed contributes
		/// (0,0,0,0) and stretches the box to the origin.
		/// </summary>
		public static Rectangle GetPerimeterOf(NodeLink[] nodeLinks)
		{
			if (nodeLinks == null || nodeLinks.Length == 0)
				return Rectangle.Empty;

			int top=0;
			int left=0;
			int bottom=0;
			int right=0;
			int ntests=0;

			foreach (NodeLink nl in nodeLinks)
			{
				Rectangle nlR = nl.Location;
				if (ntests == 0 || nlR.X < left)
					left = nlR.X;
				if (ntests == 0 || nlR.Y < top)
					top = nlR.Y;
				if (ntests == 0 || (nlR.Height + nlR.Y) > bottom)
					bottom = nlR.Height + nlR.Y;
				if (ntests == 0 || (nlR.Width + nlR.X) > right)
					right = nlR.Width + nlR.X;
				ntests++;
			}

			return new Rectangle(left,top,right-left,bottom-top);
		}

		public NodeLink Up()
		{
			IAccessibleObject acc = _acc.NavigateUp();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"Up")?"/*":"/Up:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		/// <summary>
		/// Same scheme as Up, on the Down axis.
		/// </summary>
		public NodeLink Down()
		{
			IAccessibleObject acc = _acc.NavigateDown();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"Down")?"/*":"/Down:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		/// <summary>
		/// Same scheme as Up, on the Left axis.
		/// </summary>
		public NodeLink Left()
		{
			IAccessibleObject acc = _acc.NavigateLeft();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"Left")?"/*":"/Left:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		/// <summary>
		/// Same scheme as Up, on the Right axis.
		/// </summary>
		public NodeLink Right()
		{
			IAccessibleObject acc = _acc.NavigateRight();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"Right")?"/*":"/Right:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		/// <summary>
		/// Same scheme as Up, on the LogicalPrev axis, using NavigatePrevious.
		/// </summary>
		public NodeLink Previous()
		{
			IAccessibleObject acc = _acc.NavigatePrevious();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"LogicalPrev")?"/*":"/LogicalPrev:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		/// <summary>
		/// Same scheme as Up, on the LogicalNext axis, using NavigateNext.
		/// </summary>
		public NodeLink Next()
		{
			IAccessibleObject acc = _acc.NavigateNext();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"LogicalNext")?"/*":"/LogicalNext:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		public static string RemoveProperties(string path)
		{
			string props;
			return RemoveProperties(path,out props);
		}

		/// <summary>
		/// Matches from the first "/#P:" to a '#' that ends the path, taking everything between
		/// greedily.
		/// </summary>
		private static readonly Regex removePropertiesRegex = new Regex(@"/#P:.*#$");

		/// <summary>
		/// Cuts the trailing properties block out of the path and returns it in props for
		/// ReApplyProperties. Example: "(A)/X[0]/#P:AltRect(x='1',y='2',w='3',h='4')#" gives
		/// "(A)/X[0]" with props "/#P:AltRect(x='1',y='2',w='3',h='4')#"; with no block, props is
		/// "". Replace removes every copy of that text, not only the trailing one.
		/// </summary>
		public static string RemoveProperties(string path, out string props)
		{
			Match m = removePropertiesRegex.Match(path);
			if (m.Success)
			{
				props = m.Groups[0].Value;
				return path.Replace(props,"");
			}
			props = "";
			return path;
		}

		/// <summary>
		/// Removes the AltRect text, then drops the properties block only if nothing but whitespace
		/// remains in it. Example: "(A)/X[0]/#P:AltRect(x='1',y='2',w='3',h='4')#" passes through
		/// "(A)/X[0]/#P:#" and ends as "(A)/X[0]".
		/// </summary>
		public static string RemoveAltRect(string path)
		{
			Match m = _altRectRegex.Match(path);
			if (m.Success)
			{
				string value = m.Groups[0].Value;
				path = path.Replace(value,"");
				return PathPropertiesRemoveIfEmpty(path);
			}
			return path;
		}

		public Point ClickPoint
		{
            get {
                // FindIt links use the point FindItHost.Find reports; others use the centre of
                // Location, so (100,200,50,20) gives (125,210) and a failed Location gives (0,0).
                string findItID = GetFindItID ();
                if (findItID != null)
                {
                    Rectangle r;
                    Point p;
                    IAccessibleObject o;
                    if (!FindItHost.Find (findItID, (Rectangle)_acc.accLocation, out r, out p, out o))
                        return Point.Empty;
                    return p;
                }
                Rectangle r2 = Location;
                return new Point (r2.X + r2.Width / 2, r2.Y + r2.Height / 2);
            }
		}

        /// <summary>
		/// Returns a new path with the FindIt statement removed (or the original path if there wasn't any FindIt statement)
		/// </summary>
		public static string RemoveFindIt(string path)
		{
            // Only the /:FindIt(id='…') step form is removed; a trailing FindIt=… form stays in
            // the path.
            Match m = FindItRegexProperties.Match(path);
            if (m.Success)
            {
                string value = m.Groups[0].Value;
                path = path.Replace(value,"");
                return PathPropertiesRemoveIfEmpty(path);
            }
            return path;
        }

		public static string PathPropertiesRemoveIfEmpty(string path)
		{
			if (PathPropertiesEmpty(path))
				return RemoveProperties(path);
			return path;
		}

		/// <summary>
		/// A properties block holding only whitespace at the very end of the path.
		/// </summary>
		private static readonly Regex _emptyPathPropertiesRegex = new Regex(@"/#P:\s*#$");

		public static bool PathPropertiesEmpty(string path)
		{
			return _emptyPathPropertiesRegex.Match(path).Success;
		}

		/// <summary>
		/// Plain concatenation; props is expected to be the block RemoveProperties returned,
		/// leading slash included.
		/// </summary>
		public static string ReApplyProperties(string path, string props)
		{
			return path+props;
		}

		/// <summary>
		/// Returns a link to the same node whose path carries the given offset rectangle; Location
		/// later adds addX and addY to the node's top-left and uses width and height as the size.
		/// An existing AltRect is replaced in place, otherwise a new /#P:…# block is appended.
		/// Example at 96x96: AltRect(5,0,20,10) writes AltRect(x='5',y='0',w='20',h='10').
		/// </summary>
		public NodeLink AltRect(int addX, int addY, int width, int height)
		{
			string pathToUse = _path;
			string s;
			// Dpi settings are only required if they differ from default 96x96
			if (CurrentDpiX == 96 && CurrentDpiY == 96)
				s = string.Format("AltRect(x='{0}',y='{1}',w='{2}',h='{3}')",addX,addY,width,height);
			else
				s = string.Format("AltRect(x='{0}',y='{1}',w='{2}',h='{3}',dpiX='{4}',dpiY='{5}')",addX,addY,width,height,CurrentDpiX,CurrentDpiY);
			if (ContainsAltRect())
				pathToUse = _altRectRegex.Replace(pathToUse,s);
			else
				pathToUse+="/#P:"+s+"#";
            return new NodeLink(_acc, this, pathToUse, FindItHost);
		}

		/// <summary>
		/// Same scheme as Up, on the Parent axis, using NavigateParent.
		/// </summary>
		public NodeLink Parent()
		{
			IAccessibleObject acc = _acc.NavigateParent();
			if (acc == null)
				return null;
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"Parent")?"/*":"/Parent:/*";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

		/// <summary>
		/// Finds the node at a pixel offset through the parser and throws if there is none. The
		/// step records only non-default settings: x and y when non-zero, each DPI when not 96,
		/// sameProcess only when false, and adds the found node's role as a predicate. Example:
		/// x=10, y=0, 96x96, same process, landing on a push button appends
		/// "/:PixelOffset(x='10')[Role='PushButton']".
		/// </summary>
		public NodeLink PixelOffset(int x, int y, int dpix, int dpiy, bool require_same_process)
		{
			IAccessibleObject acc = RenneVo.AccessibleObject.Parser.PixelOffset(_acc,x,y,dpix,dpiy,require_same_process);
			if (acc == null)
				throw new Exception("Pixel offset failed");

			List<string> p = new List<string>();
			if (x != 0)
				p.Add("x='"+x+"'");
			if (y != 0)
				p.Add("y='"+y+"'");
			if (dpix != 96)
				p.Add("dpix='"+dpix+"'");
			if (dpiy != 96)
				p.Add("dpiy='"+dpiy+"'");
			if (!require_same_process)
				p.Add("sameProcess='0'");

			string pathRet = RemoveAltRect(_path);
			pathRet += "/:PixelOffset(" + string.Join(",", p.ToArray()) + ")[Role='"+Enum.Parse(typeof(AccessibleRole),acc.accRole.ToString())+"']";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}

        public NodeLink PixelOffsetAndAltLocation (int x, int y, int width, int height, int dpix, int dpiy, bool require_same_process)
		{
			// The parser gets the centre of the given rectangle, so x=40, y=10, w=20, h=10 probes
			// (50,15) and writes x='50', y='15', w='20', h='10'. Both DPI entries are written when
			// either differs from 96. Location later reads this step back from the end of the path
			// and subtracts half the size to get the top-left again.
			int xc = x + (width/2);
			int yc = y + (height/2);
			IAccessibleObject acc = Parser.PixelOffsetAndAltLocation(_acc,xc,yc,dpix,dpiy,require_same_process);
			if (acc == null)
				throw new Exception("Pixel offset and alt location failed");

			List<string> p = new List<string>();
			// Each coordinate is written only when the centre value written is non-zero. The
			// Location regex needs x, y, w and h all present, so a zero centre or size leaves the
			// offset unparsed.
			if (xc != 0)
				p.Add("x='"+xc+"'");
			if (yc != 0)
				p.Add("y='"+yc+"'");
			if (width != 0)
				p.Add("w='"+width+"'");
			if (height != 0)
				p.Add("h='"+height+"'");
			if (dpix != 96 || dpiy != 96)
				p.Add("dpix='"+dpix+"'");
			if (dpix != 96 || dpiy != 96)
				p.Add("dpiy='"+dpiy+"'");
			if (!require_same_process)
				p.Add("sameProcess='0'");

			string pathRet = RemoveAltRect(_path);
			pathRet += "/:PixelOffsetAndAltLocation(" + string.Join(",", p.ToArray()) + ")";
            return new NodeLink(acc, this, pathRet, FindItHost);
		}
		/// <summary>
		/// Anchored to the end of the path, so it matches only when this step comes last;
		/// sameProcess='0' may follow the DPI pair.
		/// </summary>
		private static readonly Regex _pixelOffsetAndAltLocationRegex = new Regex(@"(?i)PixelOffsetAndAltLocation\(\s*(x|X)\s*=\s*'([0123456789+-]*)'\s*,\s*(y|Y)\s*=\s*'([0123456789+-]*)'\s*,\s*w\s*=\s*'([0123456789+-]*)'\s*,\s*h\s*=\s*'([0123456789+-]*)'\s*(,\s*dpiX\s*=\s*'([0123456789+-]*)',\s*dpiY\s*=\s*'([0123456789+-]*)')?(?:\s*,\s*sameProcess\s*=\s*'0')?\)$", RegexOptions.IgnoreCase);

		/// <summary>
		/// Unlike the other navigation helpers, this resolves the extended path again through
		/// Create with exceptions off, so a failure returns null and leaves its message in
		/// LastError.
		/// </summary>
		public NodeLink SiblingNext()
		{
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"SiblingNext")?"/*":"/SiblingNext:/*";
			return Create(pathRet,_lookupAnchor,false,FindItHost);
		}

		/// <summary>
		/// Same as SiblingNext, on the SiblingPrev axis.
		/// </summary>
		public NodeLink SiblingPrev()
		{
			string pathRet = RemoveAltRect(_path);
			pathRet+=IsLastAxis(pathRet,"SiblingPrev")?"/*":"/SiblingPrev:/*";
			return Create(pathRet,_lookupAnchor,false,FindItHost);
		}

		/// <summary>
		/// Group 2 is the ID, which can't contain spaces.
		/// </summary>
		public static readonly Regex FindItRegexProperties = new Regex(@"(?i)/:FindIt\(\s*(id|ID|Id)\s*=\s*'([^ ]*)'\s*'?\)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Group 2 is everything after "FindIt=" up to the closing parenthesis that ends the path.
        /// </summary>
        public static readonly Regex FindItRegexAnchor = new Regex(@"(?i)(FindIt)=([^\)]*)\)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The link the path is resolved from; the pixel-offset branch of Location and both
        /// default-path builders read it.
        /// </summary>
        private readonly NodeLink _anchor;
        private readonly ResolveAnchorDelegate _lookupAnchor;
		private readonly IAccessibleObject _acc;
        private readonly string _anchorName;

        private const int WM_MOUSEMOVE = 512;
    }
}
