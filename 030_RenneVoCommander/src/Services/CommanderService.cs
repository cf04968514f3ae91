/*
 * Implements ICommanderService as a single shared service instance. ExecuteAction refuses to run
 * while the sleep manager is sleeping, moves itself onto the CommanderForm UI thread, and resolves
 * the key to an action. It then shows an ActionLoadLauncher modally and reports success once that
 * launcher closes. The other operations return int codes: 0 when ready, 1000 when refused while
 * sleeping, 2000 for sleeping and 2001 for an unknown key in the status queries. Restart replies
 * first and exits the form a second later through a timer.
 */
using System;
using System.Collections.Generic;
using RenneVo.Core;
using System.Timers;

namespace RenneVo.Commander.Services
{
    /// <summary>
    /// A single instance serves every call, so _restartTimer is shared by all callers.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    public class CommanderService : ICommanderService
    {
        /// <summary>
        /// A System.Timers timer, whose Elapsed event runs on a thread-pool thread rather than the
        /// UI thread.
        /// </summary>
        private readonly Timer _restartTimer = new Timer();

        /// <summary>
        /// Delegate type that lets ExecuteAction be passed to Control.Invoke.
        /// </summary>
        public delegate ExecuteActionResult ExecuteActionDel(string actionKey, string[] parameters);
        
        public ExecuteActionResult ExecuteAction(string actionKey, string[] parameters)
        {
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                const string errorMessage = "Commander is in a sleeping state and cannot run actions, try again later.";
                // A sleeping commander gives Success false with code 50.
                return new ExecuteActionResult(false, 50, errorMessage);
            }
            
            if (CommanderForm.Current.InvokeRequired)
            {
                ExecuteActionDel d = ExecuteAction;

                // Invoke blocks until the UI thread has run the whole call, including the sleep
                // check again and the modal launcher, then passes back its result.
                return (ExecuteActionResult) CommanderForm.Current.Invoke(d, new object [] {actionKey, parameters});
            }

            bool isCloudAction = false;
            bool isAlvaDorAction = false;

            // The key is tried in this order: action key, then queue key (cloud), then automation
            // key parsed as a Guid (alvador). The first match wins.
            var action = CommanderServiceManager.Current.ActionManager.GetAction(actionKey);
            if (action == null)
            {
                action = CommanderServiceManager.Current.ActionManager.GetActionByQueueKey(actionKey);
                if (action != null)
                {
                    isCloudAction = true;
                }
                else if (action == null)
                {
                    // A key that matches neither action nor queue key and is not a Guid, for
                    // example "abc", goes to the else branch and gets code 22. A Guid with no
                    // matching automation key gets the same result.
                    var automationKey = Guid.Empty;
                    if (Guid.TryParse(actionKey, out automationKey))
                    {
                        action = CommanderServiceManager.Current.ActionManager.GetActionByAutomationKey(automationKey);
                        if (action != null)
                        {
                            isAlvaDorAction = true;
                        }
                        else
                        {
                            return new ExecuteActionResult(true, 22, "Unknown Action or Queue Key: " + actionKey);
                        }
                    }
                    else
                    {
                        return new ExecuteActionResult(true, 22, "Unknown Action or Queue Key: " + actionKey);
                    }
                }
            }

            var form_start = new ActionLoadLauncher(action, parameters, isCloudAction, isAlvaDorAction);
            // ShowDialog inside Start blocks here until the engine's end event closes the
            // launcher. After that, "Success" is returned.
            form_start.Start();

            return new ExecuteActionResult(true, 0, "Success");
        }

        public int RegisterAppspace(string url)
        {
            if (GetStatus() == 0)
            {
                // A URL already known to the appspace manager is skipped, and the call still
                // returns 0.
                bool match = CommanderServiceManager.Current.AppspaceManager.ExistURL(url);
                if (!match)
                {
                    var appspaceAsset = AssetManager.Current.GetAppspaceAsset(url);
                    CommanderForm.Current.AppspaceControl.Add(appspaceAsset.Appspace);
                }
            }
            else
            {
                Console.WriteLine("Register failed: Commander Status Not Available");
                return 1000;
            }
            return 0;
        }

        public int UpdateRegisteredAssets()
        {
            if (GetStatus() == 0)
            {
                AssetManager.ResetRegisteredAssetsAndReload();    
            }
            else
            {
                Console.WriteLine("Reset Registered Assets failed: Commander Not Ready");
                return 1000;
            }
            return 0;
        }

        public int Restart()
        {
            if (GetStatus() == 0)
            {
                // The timer fires once after 1000 ms, so the 0 reply can reach the caller before
                // FileExit runs.
                _restartTimer.Elapsed += RestartTimerElapsed;
                _restartTimer.Interval = 1000;
                _restartTimer.Start();
                _restartTimer.AutoReset = false;
                return 0;
            }

            Console.WriteLine("Restart failed: Commander Status Not Available");
            return 1000;
        }

        public int GetStatus()
        {
            // 2000 means sleeping. It is checked before any key lookup in all three status
            // operations.
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                return 2000;
            }

            return 0;
        }

        public int GetStatusWithQueueKey(string actionKey)
        {
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                return 2000;
            }

            var action = CommanderServiceManager.Current.ActionManager.GetActionByQueueKey(actionKey);
            if (action == null)
            {
                // 2001 means no action has this queue key.
                return 2001;
            }

            return 0;
        }

        public int GetStatusWithAutomationKey(Guid automationKey)
        {
            if (CommanderServiceManager.Current.SleepManager.IsSleeping)
            {
                return 2000;
            }

            var action = CommanderServiceManager.Current.ActionManager.GetActionByAutomationKey(automationKey);
            if (action == null)
            {
                // 2001 means no action has this automation key.
                return 2001;
            }

            return 0;
        }

        private void RestartTimerElapsed(object sender, ElapsedEventArgs e)
        {
            CommanderForm.Current.FileExit(true);
        }
    }
}
