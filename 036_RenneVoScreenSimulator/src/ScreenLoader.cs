using RenneVo.Core;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Screen loader methods
    /// </summary>
    public static class ScreenLoader
    {     
       
        /// <summary>
        /// Gets the currently actice screen loader
        /// </summary>
        public static IScreenLoader Current { get; set; }
    }
}
