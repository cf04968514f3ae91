/*
 * Starts one external folder-watcher process for each non-empty line of the configured command
 * list, passing that line and the first open form's window handle as arguments. Open calls Close
 * first, which asks every running process with the watcher's name to close its main window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.Commander {
    public static class FolderWatcherManager {
        #region Static Properties

        public static string[] Lines { get; set; }

        #endregion


        public static void Open() {
            Close();

            string commandList = CommanderOptions.Current.GetFolderWatcherRealValue();
            if (string.IsNullOrEmpty(commandList)) return;

            // Splitting on both CR and LF and removing empty entries drops the blank piece between
            // each CRLF pair.
            Lines = commandList.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in Lines) {
                Process.Start(Path.Combine(Application.StartupPath, "RenneVo.FolderWatcher.exe"), s + " " + Application.OpenForms[0].Handle.ToString());
            }
        }


        public static void Close() {
            foreach (Process p in Process.GetProcessesByName("RenneVo.FolderWatcher")) {
                p.CloseMainWindow();
            }
        }


    }
}
