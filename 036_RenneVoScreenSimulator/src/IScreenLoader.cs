using System.Windows.Forms;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Loads the screen a nav leads to, in the running simulation's window or in a new one.
    /// </summary>
    public interface IScreenLoader
    {
        void LoadSameScreen(string fileName);
        void LoadNewWindowModal(string fileName);
        void LoadNewWindowNonModal(string fileName);
        event KeyEventHandler KeyPressed;
    }
}
