/*
 * Runs a background STA thread that repeatedly scans a fixed list of RegWin objects and raises
 * Lost, then Found, then CycleComplete after each cycle. Between cycles it waits ScannerInterval
 * milliseconds in 100 ms steps while pumping Windows messages. A second monitor thread checks
 * every five seconds whether the loop thread has died and, if so, restarts scanning with the same
 * list. Start and Stop both go through PerformScannerAction under a lock on the instance: Start
 * waits for the first cycle before launching the monitor, and Stop ends the monitor before the
 * loop. When the loop ends, Abort clears window state and raises ScannerInfoEvent and
 * ScannerStopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RenneVo.DMS;
using RenneVo.Logging;


namespace RenneVo.Core
{
    public class RegWinScanner
    {
        #region Delegate declarations

        public delegate void LostFoundEventHandler(object sender, LostFoundEventArgs e);

        public delegate void CycleCompleteEventHandler(object sender, CycleCompleteEventArgs e);

        public delegate void ScannerInfoEventHandler(object sender, ScannerInfoEventArgs e);

        #endregion
        #region CycleCompleteEventArgs

        public class CycleCompleteEventArgs : EventArgs
        {
            public bool HasChangeOccured;
            /// <summary>
            /// Snapshot array of the RegWins that reported IsAvailable during this cycle.
            /// </summary>
            public RegWin[] AvailableRegWins;
            /// <summary>
            /// One entry per scanned RegWin, in the same order as the scanned list.
            /// </summary>
            public string[] TraceLog = null;
            /// <summary>
            /// The duration of this scan cycle in milliseconds.
            /// </summary>
            public long CycleDurationMS;

            public CycleCompleteEventArgs(bool hasChangeOccured, RegWin[] availableRegWins, string[] traceLog,
                long cycleDurationMS )
            {
                this.HasChangeOccured = hasChangeOccured;
                this.AvailableRegWins = availableRegWins;
                this.TraceLog = traceLog;
                this.CycleDurationMS = cycleDurationMS;
            }
        }
        #endregion
        #region Nested Classes

        private abstract class ScannerChangeRequest
        {
            public RegWin RegWin;

            protected ScannerChangeRequest(RegWin regWin)
            {
                this.RegWin = regWin;
            }
        }

        public class LostFoundEventArgs : EventArgs
        {
            public RegWin RegWin;

            public LostFoundEventArgs(RegWin regWin)
            {
                this.RegWin = regWin;
            }
        }

        public enum ScannerActions
        {
            Start,
            Stop,
            Add,
            Remove
        }

        #endregion
        #region Event declarations

        public event LostFoundEventHandler Found;

        public event LostFoundEventHandler Lost;

        public event CycleCompleteEventHandler CycleComplete;

        public event CancelEventHandler ScannerIdle;

        public event EventHandler ScannerStopped;

        public event ScannerInfoEventHandler ScannerInfoEvent;

        public class ScannerInfoEventArgs : EventArgs
        {
            public ScannerInfoEventArgs(string message, long durationMS )
            {
                this.Message = message;
                this.DurationMS = durationMS;
            }
            public string Message { get; set; }
            public long DurationMS { get; set; }

        }

        #endregion
        #region Scanner thread immutable properties

        /// <summary>
        /// Counts the RegWins handed to the last successful Start. This count is not cleared by
        /// Stop.
        /// </summary>
        public int Count
        {
            get { return _allRegWinList.Count; }
        }
        /// <summary>
        /// Returns whether the scanner for any Regwin is active.
        /// </summary>
        /// <returns></returns>
        public bool IsScanning()
        {
            return _loopThread != null && _loopThread.IsAlive;
        }

        /// <summary>
        /// Returns whether this window is being scanned.
        /// </summary>
        /// <param name="rw"></param>
        /// <returns></returns>
        public bool IsScanningForRegWin(RegWin rw)
        {
            // Checks membership in the list from the last Start, so it stays true after the
            // scanner has stopped.
            return _allRegWinList.Contains(rw);
        }
        #endregion
        #region Private Members

        private Thread _loopThread;
        private Thread _monitorThread;
        /// <summary>
        /// Incremented on each real start, so that the loop and monitor threads of one run share
        /// the same number in their names.
        /// </summary>
        private int _threadCounter;
        /// <summary>
        /// Replaced by _Start and read by both the loop thread and the monitor thread, which passes
        /// a copy of it back to Start on a restart.
        /// </summary>
        private readonly List<RegWin> _allRegWinList = new List<RegWin>();
        private bool _loopStopRequested;
        private bool _monitorStopRequested;
        /// <summary>
        /// Stays 0 until the first cycle completes. _Start polls it to detect that the first scan
        /// has finished.
        /// </summary>
        private long _loopCounter;
        private Stopwatch _stopWatch;
        /// <summary>
        /// The lists below are recreated at the start of each ScannerLoop run and cleared at the
        /// start of each cycle.
        /// </summary>
        private ArrayList _traceLogList;
        private ArrayList _availableRegWinList;
        private List<RegWin> _lostRegWinList;
        private List<RegWin> _foundRegWinList;

        #endregion

        /// <summary>
        /// Perform an action on the RegWinScanner.
        /// It is Thread Safe.
        /// </summary>
        
        public void PerformScannerAction(ScannerActions action, object o)
        {
            // Serialises Start and Stop. Because _Start can wait up to 30 seconds while holding
            // this lock, a concurrent Stop waits behind it. For Start, o must be a RegWin array;
            // Stop ignores o.
            lock (this)
            {
                if (action == ScannerActions.Start)
                    _Start((RegWin[]) o);
                else if (action == ScannerActions.Stop)
                    _Stop();
                return;
            }
        }

        /// <summary>
        /// Stop the scanner
        /// </summary>
        public void Stop()
        {
            this.PerformScannerAction(ScannerActions.Stop, null);
        }
        private void _Stop()
        {
            if (_loopThread == null || !_loopThread.IsAlive)
                return;

            _monitorStopRequested = true;

            // The monitor checks the stop flag every 100 ms, so it normally exits well within this
            // 10-second limit.
            if (!_monitorThread.Join(TimeSpan.FromSeconds(10)))
                throw new Exception( "RegWinScanner.Stop(): Unable to stop monitor");

            _monitorStopRequested = false;
            _monitorThread = null;
            
            //Set the exit flag.
            _loopStopRequested = true;
            
            // With TurboLoading the loop thread is aborted at once and goes through the
            // ThreadAbortException handler, so the final Lost notifications are not raised.
            // Otherwise Join waits with no time limit until the loop sees the flag.
            if (CommanderOptions.Current.TurboLoading)
                _loopThread.Abort();
            else
                _loopThread.Join();
            
            // Resets the flags and clears the thread reference so a later Start sees the scanner
            // as stopped.
            _loopStopRequested = false;
            _loopThread = null;
        }

        /// <summary>
        /// Start the scanner
        /// </summary>
        /// <param name="regWins"></param>
        public void Start(params RegWin[] regWins)
        {
            this.PerformScannerAction(ScannerActions.Start, regWins);
        }

        private void _Start(IEnumerable<RegWin> regWins)
        {
            // A running scanner keeps its current list; the new RegWins are ignored.
            if (_loopThread != null && _loopThread.IsAlive)
                return; //Silently fail, but don't stop.

            _allRegWinList.Clear();
            _allRegWinList.AddRange(regWins);

            _loopCounter = 0;
            //Main Scanner Loop.
            _loopThread = new Thread(ScannerLoop);
            _loopThread.SetApartmentState(ApartmentState.STA);
            _loopThread.Name = "RegWinScanner Main Loop " + ++_threadCounter;
            _loopThread.IsBackground = true;
            _loopThread.Priority = ThreadPriority.Normal;
            _loopThread.Start();
            
            //Wait up to 30 seconds for first loop...

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Polls every 20 ms until the first cycle has incremented _loopCounter, or for at most
            // 30 seconds. If that first cycle throws, the counter stays 0 and the full 30 seconds
            // pass.
            while(_loopCounter == 0 && sw.ElapsedMilliseconds < 30000 )
            {
                Thread.Sleep(20);
            }

            //Monitor Scanner Loop.
            _monitorThread = new Thread(MonitorLoop);
            _monitorThread.Name = "RegWinScanner Monitor " + _threadCounter;
            _monitorThread.IsBackground = true;
            _monitorThread.Priority = ThreadPriority.Normal;
            _monitorThread.Start();
        }

        public static int ScannerInterval { get { return CommanderOptions.Current.ScannerInterval; } }

        /// <summary>
        /// When it finds the loop thread dead, it clears the reference so _Start does not treat
        /// scanning as running, restarts through Start, and then exits, because that restart
        /// launches a new monitor thread.
        /// </summary>
        private void MonitorLoop()
        {
            do
            {
                if (_loopThread != null && !_loopThread.IsAlive)
                {
                    _loopThread = null;
                    if (ScannerInfoEvent != null)
                        ScannerInfoEvent(this,
                            new ScannerInfoEventArgs("Scanner stopped, but restarted by Monitor", _stopWatch.ElapsedMilliseconds));
                    // ToArray is needed here: _Start clears _allRegWinList before adding the given
                    // RegWins, so passing the list itself would leave nothing to scan.
                    Start(_allRegWinList.ToArray());
                    return;
                }

                //Sleep for 5 seconds.
                for (int i = 0; i < 5000; i += 100)
                {
                    if (_monitorStopRequested)
                        break;

                    Thread.Sleep(100);
                }
            } while (!_monitorStopRequested);
                
        }
        private void ScannerLoop()
        {
        _loopStopRequested = false;

        //Main Loop
        _loopCounter = 0;
        
        _stopWatch = new Stopwatch();
        _traceLogList = new ArrayList();
        _availableRegWinList = new ArrayList();
        _lostRegWinList = new List<RegWin>();
        _foundRegWinList = new List<RegWin>();

        // Clears cached state and window handles so that the first cycle of each run scans every
        // RegWin from scratch.
        foreach (RegWin rw in _allRegWinList)
        {
            rw.ClearInstanceCaches();
            rw.Window = null;
        }
        
            while (true)
            {
                _stopWatch.Start();
                //======================Scanning==============================
                try
                {
                    //Reset the various change holding collections.
                    _lostRegWinList.Clear();
                    _traceLogList.Clear();
                    _availableRegWinList.Clear();
                    _foundRegWinList.Clear();

                    //Mark lostRegWinList
                    bool hasChangeOccured = false;
                    for (var i = 0; i < _allRegWinList.Count; i++)
                    {
                        RegWin rw = _allRegWinList[i];

                        string traceLogFromRW;
                        RegWinScanResult brt;
                        try
                        {
                            // The current availability is passed in so Scan can report a
                            // transition. Non-abort exceptions are rethrown with the RegWin ID,
                            // caught by the outer handler, and end the loop; the monitor then
                            // restarts it within about 5 seconds.
                            brt = rw.Scan(rw.IsAvailable, out traceLogFromRW);
                        }
                        catch (ThreadAbortException)
                        {
                            throw;
                        }
                        catch (Exception e)
                        {
                            string ex = "RWS exception " + (rw == null ? "NULL" : rw.ID) + ": " + e;
                            throw new Exception(ex);
                        }

                        _traceLogList.Add(traceLogFromRW);
                        if (rw.IsAvailable)
                        {
                            _availableRegWinList.Add(rw);
                            _lostRegWinList.Remove(rw);
                        }
                        if (brt == RegWinScanResult.Found)
                        {
                                hasChangeOccured = true;
                                _foundRegWinList.Add(rw);
                        }
                        else if (brt == RegWinScanResult.Lost)
                        {
                            hasChangeOccured = true;

                            _lostRegWinList.Add(rw);
                        }
                        else if (brt == RegWinScanResult.Changed)
                        {
                            rw.Window = null;
                            hasChangeOccured = true;
                            _lostRegWinList.Add(rw);
                        }
                    }

                    //Notify lost windows
                    foreach (RegWin rw in _lostRegWinList)
                        if (Lost != null)
                            Lost(this, new LostFoundEventArgs(rw));

                    //Notify found windows
                    foreach (RegWin rw in _foundRegWinList)
                        if (Found != null)
                            Found(this, new LostFoundEventArgs(rw));
                    
                    // The reported duration covers scanning and the Lost and Found handlers.
                    // Resetting afterwards makes the next cycle start again from zero.
                    _stopWatch.Stop();
                    if (CycleComplete != null)
                        CycleComplete(this, new CycleCompleteEventArgs(hasChangeOccured, (RegWin[]) _availableRegWinList.ToArray(typeof (RegWin)), (string[])_traceLogList.ToArray(typeof(string)),_stopWatch.ElapsedMilliseconds ));
                    _stopWatch.Reset();

                    // The flag is checked only here, after a full cycle. A stop requested during
                    // the wait therefore ends the wait early, runs one more complete scan, then
                    // raises Lost for every available RegWin before exiting.
                    if (_loopStopRequested)
                    {
                        _loopStopRequested = false;
                        
                        //Release window.
                        foreach (RegWin rw in _availableRegWinList)
                            if (Lost != null)
                                Lost(this, new LostFoundEventArgs(rw));


                        break;
                    }
                    _loopCounter++;
                    {
                        // Example: with ScannerInterval 1000, this runs ten 100 ms sleeps, about
                        // one second plus handler time; a value of 0 or less skips the wait. A
                        // ScannerIdle handler setting Cancel ends the wait so the next cycle
                        // starts at once.
                        for (int i = 0; i < ScannerInterval; i += 100)
                        {
                            if (_loopStopRequested)
                                break;

                            if (ScannerIdle != null)
                            {
                                CancelEventArgs cea = new CancelEventArgs();
                                ScannerIdle(this, cea);
                                if (cea.Cancel)
                                    break;
                            }

                            // Pumps the message queue of this STA thread during the wait.
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // Cleanup runs here because the runtime rethrows ThreadAbortException at the
                    // end of this catch block, so the Abort call after the loop is not reached on
                    // this path.
                    Abort();
                }
                catch (Exception e)
                {
                    //Notify window, failed.
                    if (ScannerInfoEvent != null)
                        ScannerInfoEvent(this, new ScannerInfoEventArgs("Loop: " + e, _stopWatch.ElapsedMilliseconds));
                    // Any other failure ends the thread rather than retrying; restarting is left
                    // to the monitor thread.
                    break;
                }
            }
            Abort();
        }

        /// <summary>
        /// Performs the finalization of the scanner.
        /// </summary>
        private void Abort()
        {
            // Errors raised while releasing windows are swallowed, so the stopped notifications
            // below are still raised.
            try
            {
                //Release window.
                foreach (RegWin rw in _availableRegWinList)
                {
                    rw.ClearInstanceCaches();
                    rw.Window = null;
                }
            }
            catch
            { 
            }
            //Notify window, failed.
            if (ScannerInfoEvent != null)
                ScannerInfoEvent(this, new ScannerInfoEventArgs("Scanner Stopped", _stopWatch.ElapsedMilliseconds));

            if (ScannerStopped != null)
                ScannerStopped( this, EventArgs.Empty);

        }
    }
}
