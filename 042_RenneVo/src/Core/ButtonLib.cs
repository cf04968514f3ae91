// The magic-button library's public surface that Core and the editors use: the anchor enum, the locator interface
// and its rectangle. No part of the suite holds the button library, so these live here, in the namespaces the
// files name.
namespace RenneVo.ButtonLib
{
    /// <summary>
    /// Where a magic button is placed on its window. The callers name each place in more than one way, so the
    /// names are aliases of four values: no anchor (the location's connector works out the position: None, NotSet,
    /// Unanchored, Connector), inside the title bar's right end (TopRightInside, Titlebar, Caption), above the
    /// window's top right corner (TopRightOuter, Top, TopRight) and at the top of the right edge (RightTop, Right,
    /// CenterRight). The options' Top/Right/Titlebar style picks among the three anchored places of a window.
    /// </summary>
    public enum ButtonAnchorLocations
    {
        None = 0,
        NotSet = None,
        Unanchored = None,
        Connector = None,
        TopRightInside = 1,
        Titlebar = TopRightInside,
        Caption = TopRightInside,
        TopRightOuter = 2,
        Top = TopRightOuter,
        TopRight = TopRightOuter,
        RightTop = 3,
        Right = RightTop,
        CenterRight = RightTop
    }
}

namespace RenneVo.ButtonLib.Win32
{
    /// <summary>
    /// Screen rectangle by its edges, as the window API gives it.
    /// </summary>
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}

namespace RenneVo.ButtonLib.Btn
{
    using RenneVo.ButtonLib.Win32;

    /// <summary>
    /// Works out where a button goes, in screen coordinates.
    /// </summary>
    public interface IButtonLocator
    {
        RECT GetLocation();
    }
}
