// Stand-in for the enumerations of the Janus GridEX library (Janus.Windows.GridEX): only the values the suite's code
// sets; most of them only tune the look of the grid and are kept for the callers to compile.
namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean { Default, True, False }
    public enum VisualStyle { Standard, Normal, Office2003, Office2007, Office2010, VS2005 }
    public enum Appearance { Normal, Flat, FlatBorderless }
    public enum BackgroundGradientMode { Solid, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal }
    public enum BorderStyle { Default, None, Flat, Sunken, Raised, RaisedLight, SunkenLight, none = None }
    public enum ButtonAppearance { Regular, Flat, PopUp }
    public enum CellToolTip { NoToolTip, TruncatedText, Explicit, Cell, KeepBelow, Show, ToolTipText, ToolTipValue, Validation }
    public enum ControlThemedAreas { None, Border, BorderOnly, Button, All }
    public enum EditMode { EditOff, EditOn }
    public enum EnterKeyBehavior { None, NextCell, NextRow }
    public enum FocusStyle { None, Solid, Dotted }
    public enum GridArea { Nowhere, Row, Cell, ColumnHeader, RecordHeader, GroupTotals, GroupByBox }
    public enum GridLines { None, Horizontal, Vertical, Both }
    public enum GroupRowVisualStyle { Default, UseRowStyle, Outlook, Outlook2003 }
    public enum HideSelection { Highlight, HighlightInactive, HideUnfocusedAndHideSelection, WhenFocusLost, WhenInactive }
    public enum RowType { Record, GroupHeader, GroupFooter, NewRecord }
    public enum TabKeyBehavior { ControlToControl, ColumnToColumn }
    public enum TextAlignment { Near, Center, Far }
    public enum ThemedArea { None, All }
    public enum TriState { Empty, True, False }
}
