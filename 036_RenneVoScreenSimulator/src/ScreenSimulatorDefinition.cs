using System.Drawing;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Definition of the screen simulator
    /// </summary>
    public class ScreenSimulatorDefinition
    {
        /// <summary>
        /// The bitmap that should be shown in the client area
        /// </summary>
        public Bitmap ClientBitmap { get; set; }
        
    }
}
