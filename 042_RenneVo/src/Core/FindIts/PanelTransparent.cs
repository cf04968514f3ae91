using System.Windows.Forms;

namespace RenneVo.Core.FindIts
{
    /// <summary>
    /// A panel that accepts a translucent BackColor, so what lies under it shows through.
    /// </summary>
    public class PanelTransparent : Panel
    {
        public PanelTransparent()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
