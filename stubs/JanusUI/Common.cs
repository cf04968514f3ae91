// Stand-in for the shared types of the Janus UI library (Janus.Windows.UI): the enumerations the suite's code sets
// and the format style object the controls expose (colours and font, applied where the WinForms base can show them).
using System.Drawing;

namespace Janus.Windows.UI
{
    public enum InheritableBoolean { Default, True, False }
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010, OfficeXP, VS2005, Windows7 }
    public enum Appearance { Normal, Flat }
    public enum BackgroundGradientMode { None, Solid, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal }
    public enum BorderStyle { None, Flat, Sunken, Raised }
    public enum OfficeColorScheme { Blue, Silver, Black, Custom }

    public class UIFormatStyle
    {
        public Color BackColor { get; set; }
        public Color BackColorGradient { get; set; }
        public BackgroundGradientMode BackgroundGradientMode { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public int Alpha { get; set; } = 255;
    }

    internal static class Flags
    {
        internal static bool IsTrue(InheritableBoolean value, bool dflt)
        {
            return value == InheritableBoolean.Default ? dflt : value == InheritableBoolean.True;
        }
    }
}
