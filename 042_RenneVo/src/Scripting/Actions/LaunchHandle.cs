/*
 * Wraps a started Process for scripts, exposing whether it has exited, the raw Process, and a
 * Close that tries a window close before killing.
 */
using System.Diagnostics;
using RenneVo.Extensibility;

namespace RenneVo.Scripting.Actions
{
    public class LaunchHandle : ILaunchHandle
    {
        private readonly Process _process;
        
        internal LaunchHandle(Process process)
        {
            _process = process;
        }
        #region ILaunchHandle Members

        public void Close()
        {
            if (_process.HasExited)
            {
                return;
            }
            // CloseMainWindow returns false when no close message could be sent, for example with
            // no main window, and only then is the process killed.
            if (!_process.CloseMainWindow())
            {
                _process.Kill();
            }
        }

        public bool HasExited
        {
            get { return _process.HasExited; }
        }

        public Process GetProcess()
        {
            return _process;
        }

        #endregion
    }
}
