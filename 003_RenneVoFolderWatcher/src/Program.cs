using System;
using System.Windows.Forms;

namespace RenneVo.FolderWatcher
{
    static class Program
    {
        /// <summary>
        /// Started by the Commander with the watcher's arguments; they are handed to the form before it loads.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FolderWatcherForm { Args = args });
        }
    }
}
