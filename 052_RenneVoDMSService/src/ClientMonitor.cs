using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using RenneVo.DMS.Service.Log;

namespace RenneVo.DMS.Service
{
    /// <summary>
    /// Tracks the client processes that use the host (SetClientProcessID) and ends the host once
    /// every registered client has exited. A host that never had a client keeps running.
    /// </summary>
    public class ClientMonitor
    {
        private const int KEEP_ALIVE_INTERVAL = 5000;
        private static readonly ClientMonitor _instance = new ClientMonitor();
        private readonly HashSet<int> _clientProcessIds = new HashSet<int>();
        private Thread _keepAliveThread;

        public static ClientMonitor Instance
        {
            get { return _instance; }
        }

        public void AddClientProcessId(int processId)
        {
            lock (_clientProcessIds)
                _clientProcessIds.Add(processId);
        }

        public void StartKeepAlive()
        {
            if (_keepAliveThread != null)
                return;
            _keepAliveThread = new Thread(() =>
            {
                while (!CheckClients())
                    Thread.Sleep(KEEP_ALIVE_INTERVAL);
                Environment.Exit(0);
            });
            _keepAliveThread.IsBackground = true;
            _keepAliveThread.Start();
        }

        /// <summary>
        /// Drops clients that have exited; true when clients were registered and none is left.
        /// </summary>
        public bool CheckClients()
        {
            lock (_clientProcessIds)
            {
                if (_clientProcessIds.Count == 0)
                    return false;
                _clientProcessIds.RemoveWhere(id => !IsRunning(id));
                if (_clientProcessIds.Count == 0)
                {
                    LogHelper.Logger?.TraceInfo("All clients have exited, the service host closes");
                    return true;
                }
                return false;
            }
        }

        private static bool IsRunning(int processId)
        {
            try
            {
                return !Process.GetProcessById(processId).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
