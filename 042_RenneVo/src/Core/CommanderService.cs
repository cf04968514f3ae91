/*
 * Central service that creates the sleep, appspace and action managers and tracks which registered
 * windows the scanner currently reports as present. Init must run before the other members,
 * because it creates the managers they dereference. ScannerOn gathers the scanner candidates from
 * every appspace, subscribes to the scanner's events and starts it. The Found and Lost handlers
 * maintain a locked list of available keys and re-raise ScannerFound and ScannerLost, while cycle
 * completion stores the trace log and raises ScanComplete. The lookup methods resolve that key
 * list through the appspaces, and adding or removing an appspace stops and restarts the scanner
 * around the change.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RenneVo.Core
{
    public class CommanderService
    {
        public SleepingStateManager SleepManager;
        /// <summary>
        /// Static, so every instance shares whichever icon was passed to Init last.
        /// </summary>
        private static NotifyIcon _notifyIcon;
        /// <summary>
        /// Keys of registered windows the scanner has reported as found and not since lost. The
        /// Found handler keeps the list free of duplicates. The add, remove and copy paths all lock
        /// on its SyncRoot.
        /// </summary>
        private readonly ArrayList _availableRegWinKeyList = new ArrayList();
        public ActionManager ActionManager;
        public AppspaceManager AppspaceManager;
        private SettingsPropertyCollection _settings;
        private bool _isMagicButtonShowing = false;
        private bool _xModelClippingsChanged = false;
        /// <summary>
        /// Holds the trace lines of the last completed scan cycle. It starts as an empty array, so
        /// GetScanTrace returns something before the first cycle completes.
        /// </summary>
        private string[] _scannerTraceLog = new string[]{};

        internal CommanderService()
        {
        }

        /// <summary>
        /// Call this before any other member: it creates the managers the rest use and stores the
        /// icon that balloon tips are shown on.
        /// </summary>
        internal void Init(ISleepTarget sleepTarget, NotifyIcon icon)
        {
            this.SleepManager = new SleepingStateManager(sleepTarget);
            this.AppspaceManager = new AppspaceManager();
            this.ActionManager = new ActionManager();
            _notifyIcon = icon;
            RwEventMonitor.Init();
        }

        /// <summary>
        /// Application.OpenForms[0] must exist, so at least one form must be open. BeginInvoke only
        /// queues the call, so this returns before the balloon appears.
        /// </summary>
        public void ShowBalloonTip(string title, string message,ToolTipIcon icon, int msTimeout)
        {
            // Mono's balloon is a form of the thread that shows it: the main form's thread, whose message loop draws
            // it and runs its timeout, shows it rather than the action's thread.
            Application.OpenForms[0].BeginInvoke(new MethodInvoker(() => _notifyIcon.ShowBalloonTip(msTimeout, title, message, icon)));
        }

        /// <summary>
        /// Returns null, rather than throwing, when no registered window has the key.
        /// </summary>
        public Icon GetApplicationIcon(string regWinKey, IconSize size)
        {          
            RegWin rw =this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey);
            
            return rw != null ? rw.GetIcon(size) : null;
        }


        /// <summary>
        /// Does nothing for an unknown key or for a window that is not currently available.
        /// Otherwise it shows the window without activating it, on the calling thread.
        /// </summary>
        public void BringRegWinToFront(string regWinKey)
        {
            RegWin rw =this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey);
            if(rw!=null && rw.IsAvailable)
            {
                ShowNoActivate(rw);
            }
        }

        /// <summary>
        /// Makes the same checks as BringRegWinToFront, but routes ShowNoActivate through a
        /// delegate's BeginInvoke. The window is then shown asynchronously, and the caller returns
        /// without waiting.
        /// </summary>
        public void BringRegWinToFrontAsync(string regWinKey)
        {
            RegWin rw = this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey);
            if (rw != null && rw.IsAvailable)
            {
                ShowNoActivateDelegate del = ShowNoActivate;
                del.BeginInvoke(rw, null, null);
            }
        }

        private delegate void ShowNoActivateDelegate(RegWin rw);

        private static void ShowNoActivate(RegWin rw)
        {
            rw.Window.ShowNoActivate();
        }

        /// <summary>
        /// Brings the snippet's bound window to the front first, then opens the connector test form
        /// for the snippet against that same window.
        /// </summary>
        public void ShowSnippetTester(Snippet snippet)
        {           
            snippet.BoundToRegWin.BringToFront();
            ConnectorTestForm.TestSnippet(snippet, snippet.BoundToRegWin, true, 20);         
        }


        /// <summary>
        /// Only windows flagged as scanner candidates are handed to the scanner. If AppspaceManager
        /// is still null, the scanner starts with an empty array.
        /// </summary>
        public void ScannerOn()
        {
            
            List<RegWin> regWins = new List<RegWin>();
            if (AppspaceManager != null)
            {

                foreach (Appspace appspace in AppspaceManager.Appspaces)
                {
                    foreach (RegWin rw in appspace.RegWins)
                    {
                        if (rw.ScannerCandidate)
                        {
                            regWins.Add(rw);
                        }
                    }
                }
            }

            // The handlers are attached before Start, so the events of the first cycle reach them.
            RegWin.Scanner.Lost += new RegWinScanner.LostFoundEventHandler(ScannerLostHandler);
            RegWin.Scanner.Found += new RegWinScanner.LostFoundEventHandler (ScannerFoundHandler);
            RegWin.Scanner.CycleComplete += new RegWinScanner.CycleCompleteEventHandler(ScannerCycleCompleteHandler);
            RegWin.Scanner.ScannerStopped += new EventHandler(ScannerStoppedHandler);         
            RegWin.Scanner.Start(regWins.ToArray());
        }

        /// <summary>
        /// When the scanner stops, every key is dropped, so the GetAvailable methods return nothing
        /// until new Found events arrive. The event is then forwarded with the scanner's sender.
        /// </summary>
        private void ScannerStoppedHandler(object sender, EventArgs e)
        {
            _availableRegWinKeyList.Clear();
            if(ScannerStopped != null)
            {
                ScannerStopped(sender, e);
            }
        }

        public event EventHandler ScannerStopped;

        /// <summary>
        /// Keeps the cycle's trace for GetScanTrace and reports how many keys are available at that
        /// moment. For example, three windows found and one later lost gives a count of 2.
        /// </summary>
        private void ScannerCycleCompleteHandler(object sender, RegWinScanner.CycleCompleteEventArgs e)
        {
            _scannerTraceLog = e.TraceLog;
            if(ScanComplete != null)
            {
                ScanComplete(this, new ScanCompleteEventArgs(e.HasChangeOccured, _availableRegWinKeyList.Count, e.TraceLog, e.CycleDurationMS));
            }
        }

        /// <summary>
        /// Stops the scanner, then detaches the Lost, Found and CycleComplete handlers. Removal
        /// with a new delegate instance works because delegates compare equal by target and method.
        /// </summary>
        public void ScannerOff()
        {
            RegWin.Scanner.Stop();
            RegWin.Scanner.Lost -= new RegWinScanner.LostFoundEventHandler(ScannerLostHandler);
            RegWin.Scanner.Found -= new RegWinScanner.LostFoundEventHandler (ScannerFoundHandler);
            RegWin.Scanner.CycleComplete -= new RegWinScanner.CycleCompleteEventHandler(ScannerCycleCompleteHandler);
        }

        public SettingsPropertyCollection Settings
        {
          get{ return _settings;}
          set{ _settings = value;}
        }

        public delegate void ScannerEventHandler(object sender, ScannerEventArgs e);
        public event ScannerEventHandler ScannerLost;
        public event ScannerEventHandler ScannerFound;
        
        /// <summary>
        /// Removes the key under the lock and raises ScannerLost after releasing it, so subscribers
        /// never run while the list is held. A key not in the list is skipped, but the event still
        /// fires.
        /// </summary>
        public void ScannerLostHandler(object sender, RegWinScanner.LostFoundEventArgs e)
        {
            lock(_availableRegWinKeyList.SyncRoot)
            {
                if(_availableRegWinKeyList.Contains(e.RegWin.Key))
                {
                    _availableRegWinKeyList.Remove(e.RegWin.Key);                    
                }
            }
            if(ScannerLost != null)
            {
                ScannerLost(this, new ScannerEventArgs(e.RegWin.Key));
            }
        }

        /// <summary>
        /// Adds each key at most once, so a window reported in several cycles is counted once.
        /// ScannerFound is still raised on every Found event, repeats included.
        /// </summary>
        public void ScannerFoundHandler(object sender, RegWinScanner.LostFoundEventArgs e)
        {
            lock(_availableRegWinKeyList.SyncRoot)
            {
                if(!_availableRegWinKeyList.Contains(e.RegWin.Key))
                {
                    _availableRegWinKeyList.Add(e.RegWin.Key);
                }            
            }
            if(ScannerFound != null)
            {
                ScannerFound(this, new ScannerEventArgs(e.RegWin.Key));
            }
        }

        public bool IsMagicButtonShowing
        {
            set {this._isMagicButtonShowing = value;}
            get {return _isMagicButtonShowing;}
        }
       

        /// <summary>
        /// Snapshot of one scan cycle: whether availability changed, how many keys were available,
        /// the trace lines and the duration in milliseconds. Only the trace can be replaced after
        /// construction.
        /// </summary>
        public class ScanCompleteEventArgs : EventArgs
        {
            private readonly bool _availabilityChanged;
            private readonly int _regWinCount;
            private string[] _traceLog;
            private readonly long _durationMS;

            public bool AvailabilityChanged
            {
                get{return _availabilityChanged;}
            }

            public int RegWinCount
            {
                get {return _regWinCount;}
            }

            public string[] TraceLog
            {
                get{return _traceLog;}
                set{_traceLog = value;}
            }

            public long DurationMS
            {
                get{return _durationMS;}
            }

            public ScanCompleteEventArgs(bool availabilityChanged, int regWinCount, string[] traceLog, long durationMS)
            {
                _availabilityChanged = availabilityChanged;
                _regWinCount = regWinCount;
                _traceLog = traceLog;
                _durationMS=durationMS;
            }
        }

        public delegate void HalfWayHandler();

    

        public delegate void ScanCompleteEventHandler(object sender, ScanCompleteEventArgs e);

        public event ScanCompleteEventHandler ScanComplete;

        


        /// <summary>
        /// Carries the key of the registered window that was found or lost.
        /// </summary>
        public class ScannerEventArgs:EventArgs
        {
            private string _regWinKey;

            public string RegWinKey
            {
                get{return _regWinKey;}
                set{this._regWinKey = value;}
            }

            public ScannerEventArgs(string regWinKey)
            {
                _regWinKey = regWinKey;
            }
        }




        /// <summary>
        /// Works from a snapshot of the available keys, so windows found while the loop runs are
        /// not included. Only mappings whose URI matches xModelURI are returned.
        /// </summary>
        public Mapping[] GetAvailableMappings(string xModelURI)
        {               
            ArrayList list = new ArrayList();
            foreach(string regWinKey in this.GetAvailableRegWinKeys())
            {
                foreach(Mapping mapping in this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey).Mappings)
                {
                    if(mapping.IsURIMatch(xModelURI))
                    {
                        list.Add(mapping);
                    }
                }
            }
            return (Mapping[])list.ToArray(typeof(Mapping));
        }

        /// <summary>
        /// Copies the list under the lock, so callers can iterate the returned array while the
        /// scanner handlers keep changing the list.
        /// </summary>
        public string[] GetAvailableRegWinKeys()
        {
            lock(_availableRegWinKeyList.SyncRoot)
            {
                return (string[])_availableRegWinKeyList.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Includes every registered window in every appspace, whether or not the scanner currently
        /// sees it.
        /// </summary>
        public RegWin[] GetAllRegWins()
        {
            List<RegWin> list = new List<RegWin>();
            foreach(Appspace appspace in AppspaceManager.Appspaces)
            {
                list.AddRange(appspace.RegWins.ToArray());              
            }
            return list.ToArray();

        }

        /// <summary>
        /// Keys that no longer resolve to a registered window are skipped rather than returned as
        /// nulls.
        /// </summary>
        public RegWin[] GetAvailableRegWins()
        {
            List<RegWin> list = new List<RegWin>();
            foreach(string regWinKey in this.GetAvailableRegWinKeys())
            {
                RegWin regWin = this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey);
                if (regWin != null)
                {
                    list.Add(regWin);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Compares each available window's Window, cast to Win32Window, with win using that type's
        /// == operator. When showButtonOnly is set, only windows whose ShowButton is true are kept.
        /// </summary>
        public RegWin[] GetAllAvailableRegWinsForWindow(Win32Window win, bool showButtonOnly)
        {
            List<RegWin> list = new List<RegWin>();
            foreach(string regWinKey in this.GetAvailableRegWinKeys())
            {
                RegWin rw = this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey);
                if(rw!=null)
                {
                    if ((Win32Window)rw.Window == win)
                    {
                       if(!showButtonOnly || rw.ShowButton)
                       {
                         list.Add(rw);
                       }
                    }
                }
              
            }
            return list.ToArray();
        }
                
        /// <summary>
        /// Snippets of the available windows, ordered by key snapshot first and then by each
        /// window's snippet order.
        /// </summary>
        public Snippet[] GetAvailableSnippets()
        {
            ArrayList list = new ArrayList();
            foreach(string regWinKey in this.GetAvailableRegWinKeys())
            {
                foreach(Snippet snippet in this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey).Snippets)
                {
                    list.Add(snippet);
                }
            }
            return (Snippet[])list.ToArray(typeof(Snippet));
        }

        /// <summary>
        /// Snippets of all registered windows in every appspace, whether or not they are available.
        /// </summary>
        public Snippet[] GetAllSnippets()
        {
            ArrayList list = new ArrayList();
            foreach(Appspace appspace in this.AppspaceManager.Appspaces)
            {
                foreach(RegWin regWin in appspace.RegWins)
                {
                    foreach(Snippet snippet in regWin.Snippets)
                    {
                        list.Add(snippet);
                    }
                }
            }
            return (Snippet[])list.ToArray(typeof(Snippet));        
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so it is the array set by the most recent
        /// cycle.
        /// </summary>
        public string[] GetScanTrace()
        {
            return _scannerTraceLog;        
        }

        public DialogResult ShowMessage(string msg)
        {
           return SlideUpMessageBox.ShowMessageRight(msg);
        }

        /// <summary>
        /// Unfiltered counterpart of the URI overload: every mapping of every currently available
        /// window.
        /// </summary>
        public Mapping[] GetAvailableMappings()
        {
            List<Mapping> list = new List<Mapping>();
            foreach(string regWinKey in this.GetAvailableRegWinKeys())
            {
                foreach(Mapping mapping in this.AppspaceManager.Appspaces.GetRegWinByKey(regWinKey).Mappings)
                {
                    list.Add(mapping);
                }
            }
            return list.ToArray();
        }
        
        public bool XModelClippingsChanged
        {
            set{_xModelClippingsChanged = value;}
            get{return _xModelClippingsChanged;}
        }

        /// <summary>
        /// The message, buttons and title are passed through, with the title moved to the last
        /// argument as the slide-up box expects.
        /// </summary>
        public DialogResult ShowDialog(string message, string titlebar, MessageBoxButtons buttons)
        {
          return SlideUpMessageBox.ShowMessageRight(message, buttons, titlebar);
        }
        
        public RegWin GetRegWinByKey(string key)
        {
            return this.AppspaceManager.Appspaces.GetRegWinByKey(key);
        }

        /// <summary>
        /// Splits the key into appspace, window and mapping IDs, then walks down that path. Returns
        /// null when no appspace has the parsed ID.
        /// </summary>
        public Mapping GetMappingByKey(string key)
        {
            string appspaceID, regWinID, mappingID;
            Mapping.ParseKey(key, out appspaceID, out regWinID, out mappingID);
            Appspace appspace = this.GetAppspaceByID(appspaceID);
            if(appspace==null)
            {
                return null;
            }
            return appspace.RegWins[regWinID].GetMappingByID(mappingID);
            
        }

        /// <summary>
        /// Linear search that compares IDs with ==, which compares string contents. The first match
        /// wins, and null means no appspace has that ID.
        /// </summary>
        public Appspace GetAppspaceByID(string id)
        {
            foreach(Appspace appspace in this.AppspaceManager.Appspaces)
            {
                if(appspace.ID == id)
                {
                    return appspace;
                }
            }
            return null;
        }

        /// <summary>
        /// A window is added once for each matching mapping. A window with two mappings that match
        /// the URI therefore appears twice.
        /// </summary>
        public RegWin[] GetRegWinsForXModel(string xModelURI)
        {
            List<RegWin> list = new List<RegWin>();  
      
            foreach(Appspace appspace in this.AppspaceManager.Appspaces)
            {
                foreach(RegWin regWin in appspace.RegWins)
                {
                    foreach(Mapping mapping in regWin.Mappings)
                    {
                        if(mapping.IsURIMatch(xModelURI))
                        {
                            list.Add(regWin);
                        }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Loops over actions first, then windows. For each pair, the window's own alert comes
        /// before the alerts of its mappings, and null alerts are left out. For example, two
        /// actions and one window with two mappings give up to six alerts.
        /// </summary>
        public ActionAlert[] GetActionAlerts(IEnumerable<RegWin> regWins)
        {
            List<ActionAlert> list = new List<ActionAlert>();

            foreach(Action action in ActionManager.Actions)
            {
                foreach(RegWin regWin in regWins)
                {
                    ActionAlert alert = action.GetAlert(regWin);
                    if(alert != null)
                    {
                        list.Add(alert);
                    }
                    foreach(Mapping mapping in regWin.Mappings)
                    {
                        alert = action.GetAlert(mapping);
                        if(alert != null)
                        {
                            list.Add(alert);
                        }
                    }
                }
            }
            return list.ToArray();
        }

        public Action ActionPromptForAdd()
        {
          return ActionManager.PromptForAdd();
        }
        
        public  void ActionAdd(Action a)
        {
            ActionManager.Add(a);
        }
      
        public  void ActionRemove(Action a)
        {
            ActionManager.Remove(a);
        }

       
        /// <summary>
        /// The scanner is stopped while the appspace set changes and restarted in finally, so it
        /// runs again even if adding throws. The restart recollects candidates, which picks up the
        /// new appspace's windows.
        /// </summary>
        public void AppspaceAdd(Appspace a)
        {
            ScannerOff();
            try
            {
               this.AppspaceManager.AddAppspace(a);
            }
            finally
            {
               ScannerOn();
            }
        }

        /// <summary>
        /// Does nothing when the manager reports that the key cannot be removed. Otherwise the
        /// scanner is paused around the removal, and ScannerOn rebuilds its candidates without the
        /// removed windows.
        /// </summary>
        public void AppspaceRemove(Appspace appspace)
        {
              if(this.AppspaceManager.CanRemove(appspace.Key))
              {
                  ScannerOff();
                  this.AppspaceManager.RemoveAppspace(appspace.Key);
                  ScannerOn();
              }
        }

        public bool AppspaceExists(string key)
        {
            return this.AppspaceManager.Exists(key);
        }
    }
}
