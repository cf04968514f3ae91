/*
 * Holds the list of loaded actions and looks actions up by mapping, registration window, queue
 * key, automation key or key. Construction can first resync the provider's registrations when the
 * provider reports an AlvaDor mode, then loads each registered string through
 * GetRegisteredActions, which drops and reports invalid or same-key entries. Add, Remove, Reload
 * and RebindRegisteredActions change the list and raise the static ActionAdded/ActionRemoved
 * events or the instance Reloaded event. Parameter values are routed by flag to
 * ActionParameterStorage or to CommanderOptions under OWNERKEY, with keys built by
 * CreateConfigKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneVo.Scripting.Actions;
using RenneVo.Core.Scripting.Actions;
using RenneVo.Core.Scripting;
using System.Windows.Forms;
using System.Data;
using GatewayOperationsService.Client;
using Newtonsoft.Json;

namespace RenneVo.Core
{
    public class ActionManager : IConfigStorage
    {
        /// <summary>
        /// Owner name for every CommanderOptions config call here; the encrypted get and set calls
        /// also receive it again as their last argument.
        /// </summary>
        private const string OWNERKEY = "CommanderActionManager";
        /// <summary>
        /// Backing list, exposed as-is through the public Actions property, so callers can change
        /// it without going through Add's checks or events.
        /// </summary>
        private readonly List<Action> _actions = new List<Action>();

        /// <summary>
        /// Static, so subscribers hear removals from any ActionManager instance; raised once per
        /// removed action by Remove and by RebindRegisteredActions.
        /// </summary>
        public static event EventHandler ActionRemoved;
        /// <summary>
        /// Raised by Add after each successful insert, including the inserts inside Reload and
        /// RebindRegisteredActions; the constructor adds to the list directly and does not raise
        /// it.
        /// </summary>
        public static event EventHandler ActionAdded;

        public ActionManager()
        {
            // The resync below runs only in one of the two AlvaDor modes, and the same flag later
            // selects the failure-cleanup policy in GetRegisteredActions.
            bool registerDevActions = AssetManager.Current.Provider.IsAlvaDorAttended() || AssetManager.Current.Provider.IsAlvaDorUnattended();
            if (registerDevActions)
            {
                // Collects registered strings that start with the folder prefix and are not
                // dev-only; dev-only registrations are never touched by this resync.
                var registerActions = ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).GetRegistered().ToList()
                    .Where(f => f.StartsWith("klassetfolder://")).Where(f => !AssetManager.Current.Provider.IsDevOnly(f)).ToList();
                // Every collected registration is removed first, so the attended branch can
                // re-register the wanted list from scratch.
                foreach (var action in registerActions)
                    ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).Unregister(action);

                // Only attended mode re-registers from GetActionListToRegister; in unattended mode
                // the non-dev registrations removed above stay removed.
                if (AssetManager.Current.Provider.IsAlvaDorAttended())
                {
                    foreach (var action in AssetManager.Current.Provider.GetActionListToRegister())
                        ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).Register(action);
                }
                else if (AssetManager.Current.Provider.IsAlvaDorUnattended())
                {
                    // No-op
                }
            }

            // Runs after the resync so the loaded list reflects the updated registrations.
            var registeredActions = GetRegisteredActions(registerDevActions);
            foreach (Action registeredAction in registeredActions)
            {
                // Adds straight to the list, skipping Add's checks and the ActionAdded event;
                // GetRegisteredActions has already dropped invalid actions and repeated keys.
                Actions.Add(registeredAction);
            }
        }

        /// <summary>
        /// Removes the action and deletes the stored CommanderOptions value of each of its default
        /// parameters, using the same keys as Get/SetParameterValue. User-specific values in
        /// ActionParameterStorage are not deleted here. An action that is not in the list still has
        /// its config entries cleared and still raises ActionRemoved.
        /// </summary>
        public void Remove(Action a)
        {
            Actions.Remove(a);

            if (a.Runtime is IHasParameters)
            {
                foreach (ActionParameter p in ((IHasParameters)a.Runtime).GetDefaultParameters())
                {
                    CommanderOptions.Current.ConfigRemoveElement(OWNERKEY, CreateConfigKey(a.Key, p));
                }
            }

            if (ActionRemoved != null)
            {
                ActionRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the first action, in list order, with a StartByMapping or
        /// StartByButtonOnMappingFound required URI that CompareURI (third argument true) matches
        /// to m.URI; an action's StartByMapping URIs are tried before its button trigger. With
        /// callConfigureButton the runtime receives a ButtonContextMapping and can hide itself by
        /// clearing Show. Returns null when nothing matches.
        /// </summary>
        public Action GetRegisteredActionForMapping(Mapping m, bool callConfigureButton)
        {
            // Iterates a copy, so a ConfigureButton callback that changes the list does not break
            // enumeration.
            foreach (var a in Actions.ToArray())
            {
                if (a.StartByMapping != null)
                {
                    foreach (string uri in a.StartByMapping.RequiredMappings)
                    {
                        if (Utility.CompareURI(m.URI, uri, true))
                        {
                            if (callConfigureButton)
                            {
                                try
                                {
                                    ButtonContext context = new ButtonContextMapping(m, a.Caption, a);
                                    a.Runtime.ConfigureButton(context);
                                    if (!context.Show)
                                    {
                                        // Moves on to the next required URI of this same action,
                                        // not to the next action, so a later matching URI of this
                                        // action can still be returned.
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The exception is swallowed; the sound is its only signal and
                                    // the search goes on exactly as for a hidden button.
                                    SoundManager.Current.PlayDoink();
                                    continue;
                                }
                            }
                            return a;
                        }
                    }
                }

                if (a.StartByButtonOnMappingFound != null)
                {
                    foreach (string uri in a.StartByButtonOnMappingFound.RequiredMappings)
                    {
                        if (Utility.CompareURI(m.URI, uri, true))
                        {
                            if (callConfigureButton)
                            {
                                try
                                {
                                    ButtonContext context = new ButtonContextMapping(m, a.Caption, a);
                                    a.Runtime.ConfigureButton(context);
                                    if (!context.Show)
                                    {
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    SoundManager.Current.PlayDoink();
                                    continue;
                                }
                            }
                            return a;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first action whose runtime implements IStartByCloud and lists queueKey in
        /// JobTypesSupported, or null.
        /// </summary>
        public Action GetActionByQueueKey(string queueKey)
        {
            foreach (var a in Actions)
            {
                if ((a.Runtime is IStartByCloud) && (((IStartByCloud)a.Runtime).JobTypesSupported.Contains(queueKey)))
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first action whose runtime implements IStartByAlvaDor and lists the key in
        /// AutomationsSupported, or null.
        /// </summary>
        public Action GetActionByAutomationKey(Guid automationKey)
        {
            foreach (var a in Actions)
            {
                if ((a.Runtime is RenneVo.Scripting.Actions.IStartByAlvaDor) && (((RenneVo.Scripting.Actions.IStartByAlvaDor)a.Runtime).AutomationsSupported.Contains(automationKey)))
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetRegisteredActionForMapping, matching r.Key against RequiredRegWins of
        /// StartByRegWin and then StartByButtonOnRegWinFound, and passing a ButtonContextRegWin to
        /// ConfigureButton.
        /// </summary>
        public Action GetRegisteredActionForRegWin(RegWin r, bool callConfigureButton)
        {
            foreach (var a in Actions.ToArray())
            {
                if (a.StartByRegWin != null)
                {
                    foreach (string uri in a.StartByRegWin.RequiredRegWins)
                    {
                        if (Utility.CompareURI(r.Key, uri, true))
                        {
                            if (callConfigureButton)
                            {
                                try
                                {
                                    ButtonContext context = new ButtonContextRegWin(r, a.Caption, a);
                                    a.Runtime.ConfigureButton(context);
                                    if (!context.Show)
                                    {
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    SoundManager.Current.PlayDoink();
                                    continue;
                                }
                            }
                            return a;
                        }
                    }
                }

                if (a.StartByButtonOnRegWinFound != null)
                {
                    foreach (string uri in a.StartByButtonOnRegWinFound.RequiredRegWins)
                    {
                        if (Utility.CompareURI(r.Key, uri, true))
                        {
                            if (callConfigureButton)
                            {
                                try
                                {
                                    ButtonContext context = new ButtonContextRegWin(r, a.Caption, a);
                                    a.Runtime.ConfigureButton(context);
                                    if (!context.Show)
                                    {
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    SoundManager.Current.PlayDoink();
                                    continue;
                                }
                            }
                            return a;
                        }
                    }
                }
            }
            return null;
        }

        public List<Action> Actions => _actions;

        /// <summary>
        /// Lets the user pick an action asset and adds its action; returns null when the picker
        /// returns nothing. Keys are compared with exact equality here before Add repeats the check
        /// with CompareURI.
        /// </summary>
        public Action PromptForAdd()
        {
            ActionAsset a = AssetManager.Current.SelectActionAsset("Add Action");
            if (a == null)
            {
                return null;
            }
            Action r = a.Action;
            foreach (Action a2 in _actions)
            {
                if (r.Key == a2.Key)
                {
                    throw new Exception("Action add failed: duplicate action: " + r.Key);
                }
            }
            Add(r);
            return r;
        }

        /// <summary>
        /// Throws InvalidAction when IsValid is false and DuplicateAction when Exists reports the
        /// key; in both cases the list is left unchanged and no event fires.
        /// </summary>
        public void Add(Action a)
        {
            if (!a.IsValid)
            {
                throw new InvalidAction();
            }
            if (Exists(a.Key))
            {
                throw new DuplicateAction("Action " + a.ID + " is already registered.");
            }
            _actions.Add(a);
            if (ActionAdded != null)
            {
                ActionAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null key is never found. Uses CompareURI's default comparison, while the mapping and
        /// registration-window searches pass true as a third argument.
        /// </summary>
        public bool Exists(string key)
        {
            if (key == null)
            {
                return false;
            }
            foreach (Action a in _actions)
            {
                if (Utility.CompareURI(key, a.Key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds an Action from each registered string's asset, keeping only valid actions whose
        /// key has not appeared yet. Each failure is recorded in badActions and shown in its own
        /// message box, so three failures mean three popups before any unregister prompt. The flag
        /// then picks which failures may be unregistered.
        /// </summary>
        public Action[] GetRegisteredActions(bool isAlvaDorAssetProvider)
        {
            List<Action> list = new List<Action>();
            List<string> badActions = new List<string>();
            foreach (string registerString in ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).GetRegistered())
            {
                try
                {
                    ActionAsset aa = AssetManager.Current.GetActionAsset(registerString);
                    Action action = aa.Action;
                    if (!action.IsValid)
                    {
                        // Thrown so that compile failures go through the same catch as asset load
                        // errors.
                        throw new Exception("Compiler errors");
                    }

                    // Exact key equality; the first action loaded with a key wins and later ones
                    // count as failures.
                    if (list.Any(l => l.Key == action.Key))
                        throw new Exception("Attempt to duplicate action: " + action.Key);

                    list.Add(action);
                }
                catch (Exception ex)
                {
                    badActions.Add(registerString);
                    SlideUpMessageBox.ShowMessageRight(ex.Message + "\n\n" + registerString, MessageBoxButtons.OK, "Action Load Failure");
                }
            }

            // For AlvaDor providers, only dev-only failures are offered for removal. Non-dev
            // failures are left registered.
            if (isAlvaDorAssetProvider)
            {
                bool hasInvalidDevActions = false;
                foreach (var invalidAction in badActions)
                {
                    if (AssetManager.Current.Provider.IsDevOnly(invalidAction))
                        hasInvalidDevActions = true;
                }

                // The prompt appears only if at least one failure is dev-only, and on Yes only
                // dev-only failures are unregistered.
                if (hasInvalidDevActions && SlideUpMessageBox.ShowMessageRight("Invalid DEV actions were detected.  Do you wish to unregister these invalid DEV action references?",
                                                                                MessageBoxButtons.YesNo, "Unregister Invalid DEV Actions") == DialogResult.Yes)
                {
                    foreach (var invalidAction in badActions)
                    {
                        if (AssetManager.Current.Provider.IsDevOnly(invalidAction))
                            ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).Unregister(invalidAction);
                    }
                }
            }
            else if (badActions.Count > 0)
            {
                // With a locked config the failures are neither prompted about nor unregistered.
                if (!AssetManager.Current.Provider.IsConfigLocked())
                {
                    // On Yes every failed string is unregistered, dev-only or not.
                    if (SlideUpMessageBox.ShowMessageRight("Invalid actions were detected.  Do you wish to unregister these invalid action references?",
                                                            MessageBoxButtons.YesNo, "Unregister Invalid Actions") == DialogResult.Yes)
                    {
                        foreach (var invalidAction in badActions)
                        {
                            ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).Unregister(invalidAction);
                        }
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns the first action whose key CompareURI matches, or null. It searches the list
        /// held by CommanderServiceManager.Current.ActionManager, not this instance's own list.
        /// </summary>
        public Action GetAction(string key)
        {
            foreach (Action a in CommanderServiceManager.Current.ActionManager.Actions)
            {
                if (Utility.CompareURI(a.Key, key))
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the action in a new ActionEngine that starts at once, closes when done and blocks
        /// the caller; window hiding and sound skipping come from the action's own flags.
        /// </summary>
        public void ExecuteByUser(Action action)
        {
            ActionEngine ae = new ActionEngine(action);
            ActionEngine.ExecutionParameters ep = new ActionEngine.ExecutionParameters();
            ep.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
            ep.AutoStart = true;
            ep.AutoClose = true;
            ep.HideActionWindow = action.HideActionWindow;
            ep.SkipActionSounds = action.SkipActionSounds;
            ep.Blocking = true;
            ae.ExecuteByUser(action, ep);
        }

        /// <summary>
        /// Same execution settings as ExecuteByUser, with the dropped file paths and request ID
        /// handed to the engine.
        /// </summary>
        public void ExecuteByFileDrop(Action action, string[] filePaths, string requestID)
        {
            ActionEngine ae = new ActionEngine(action);
            ActionEngine.ExecutionParameters ep = new ActionEngine.ExecutionParameters();
            ep.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
            ep.AutoStart = true;
            ep.AutoClose = true;
            ep.HideActionWindow = action.HideActionWindow;
            ep.SkipActionSounds = action.SkipActionSounds;
            ep.Blocking = true;
            ae.ExecuteByFileDrop(action, ep, filePaths, requestID);
        }

        /// <summary>
        /// Example: action key A with parameter ID p gives "A#Parameter=p"; Remove,
        /// GetParameterValue and SetParameterValue must all build keys this way to hit the same
        /// entry.
        /// </summary>
        private string CreateConfigKey(string actionKey, ActionParameter param)
        {
            return $"{actionKey}#Parameter={param.ID}";
        }

        /// <summary>
        /// Finds the parameter by ID among the runtime's defaults and reads its stored value,
        /// falling back to the default Value. User-specific parameters come from
        /// ActionParameterStorage; others come from CommanderOptions, encrypted or plain per
        /// p.Encrypted. Throws when the runtime has no parameters or no parameter has that ID.
        /// </summary>
        public string GetParameterValue(string actionKey, string id)
        {
            var action = GetAction(actionKey);
            var runtime = action.Runtime as IHasParameters;
            if (runtime == null)
            {
                throw new Exception("No parameters for this action");
            }

            foreach (var p in runtime.GetDefaultParameters())
            {
                if (p.ID == id)
                {
                    if (p.UserSpecific)
                    {
                        return Core.Scripting.Actions.ActionParameterStorage.Current.GetValue(actionKey, p.ID, p.Value);
                    }
                    else if (!p.Encrypted)
                    {
                        return CommanderOptions.Current.ConfigGetValue(OWNERKEY, CreateConfigKey(actionKey, p), p.Value);
                    }
                    else
                    {
                        return CommanderOptions.Current.ConfigGetValueEncrypted(OWNERKEY, CreateConfigKey(actionKey, p), p.Value, OWNERKEY);
                    }
                }
            }
            throw new Exception($"Unknown parameter {id}");
        }

        /// <summary>
        /// Routes the write exactly as GetParameterValue routes the read, so a value set here is
        /// what it reads back; user-specific storage receives the Encrypted flag itself.
        /// </summary>
        public void SetParameterValue(string actionKey, string id, string value)
        {
            var action = GetAction(actionKey);
            var runtime = action.Runtime as IHasParameters;
            if (runtime == null)
            {
                throw new Exception("No parameters for this action");
            }

            foreach (var p in runtime.GetDefaultParameters())
            {
                if (p.ID == id)
                {
                    if (p.UserSpecific)
                    {
                        Core.Scripting.Actions.ActionParameterStorage.Current.SetValue(actionKey, p.ID, value, p.Encrypted);
                        return;
                    }
                    else if (p.Encrypted)
                    {
                        CommanderOptions.Current.ConfigSetValueEncrypted(OWNERKEY, CreateConfigKey(actionKey, p), value, OWNERKEY);
                        return;
                    }
                    else
                    {
                        CommanderOptions.Current.ConfigSetValue(OWNERKEY, CreateConfigKey(actionKey, p), value);
                        return;
                    }
                }
            }
            throw new Exception($"Unknown parameter {id}");
        }

        /// <summary>
        /// Fills fresh default parameters with their stored values, shows them in the editor, then
        /// saves every returned parameter through SetParameterValue, changed or not. Returns
        /// without saving when there are no parameters or the editor returns null.
        /// </summary>
        public void EditParameters(Action action)
        {
            var runtime = action.Runtime as IHasParameters;
            ActionParameter[] parms = runtime.GetDefaultParameters();
            if (parms == null)
            {
                return;
            }

            if (parms.Length == 0)
            {
                return;
            }

            foreach (var p in parms)
            {
                if (p != null)
                {
                    p.Value = GetParameterValue(action.Key, p.ID);
                }
            }

            ScriptParameter[] parms2 = parms;
            // The editor gets the filled values plus a second, unfilled set of defaults; its
            // result is cast back to ActionParameter.
            parms = (RenneVo.Scripting.Actions.ActionParameter[])ScriptParameterEditorForm.Edit(parms2, runtime.GetDefaultParameters(), "Action Parameters", true, 20);
            if (parms == null)
            {
                return;
            }

            foreach (var p in parms)
            {
                SetParameterValue(action.Key, p.ID, p.Value);
            }
        }

        public event EventHandler Reloaded;

        /// <summary>
        /// Re-reads each action's asset from its URL and swaps the new action in, iterating a copy
        /// so the list can change meanwhile. Failures are collected, Reloaded is raised regardless,
        /// and then one exception carrying every message joined by " /// " is thrown.
        /// </summary>
        public void Reload()
        {
            string errors = "";
            foreach (Action a in new List<Action>(Actions))
            {
                try
                {
                    ActionAsset aa = AssetManager.Current.GetActionAsset(a.URL);
                    Action a2 = aa.Action;
                    // The old action is removed before Add so the duplicate check does not reject
                    // its replacement; if Add then throws, the action stays out of the list.
                    Actions.Remove(a);
                    Add(a2);
                }
                catch (Exception ex)
                {
                    errors = errors + ex.Message + " /// ";
                }
            }
            if (Reloaded != null)
            {
                Reloaded(this, EventArgs.Empty);
            }
            if (errors.Length > 0)
            {
                throw new Exception("Action Reload failed: " + errors);
            }
        }

        /// <summary>
        /// Returns null outside the AlvaDor modes. Otherwise it diffs the wanted non-dev
        /// registrations against the current ones, unregisters the extras and registers the missing
        /// ones, then empties the list and rebuilds it from every registered string. Returns the
        /// exceptions and the strings that failed to load, without prompting the user.
        /// </summary>
        public Tuple<List<Exception>, List<string>> RebindRegisteredActions()
        {
            if (!AssetManager.Current.Provider.IsAlvaDorAttended() && !AssetManager.Current.Provider.IsAlvaDorUnattended())
                return null;

            var preNewRegKeys = AssetManager.Current.Provider.GetActionListToRegister();
            var preOldRegKeys = ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).GetRegistered()
                .ToList().Where(f => f.StartsWith("klassetfolder://"))
                .Where(f => !AssetManager.Current.Provider.IsDevOnly(f)).ToList();

            // Example: current {a, b} and wanted {b, c} give unregister {a} and register {c}; b is
            // left as it is.
            List<string> unregister = preOldRegKeys.Except(preNewRegKeys).ToList();
            List<string> register = preNewRegKeys.Except(preOldRegKeys).ToList();

            foreach (var remReg in unregister)
                ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).Unregister(remReg);

            foreach (var newReg in register)
                ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).Register(newReg);

            // Reload them.
            List<Exception> errors = new List<Exception>();
            List<string> badActions = new List<string>();
            
            foreach (var currAction in CommanderServiceManager.Current.ActionManager.Actions.ToArray())
            {
                try
                {
                    // Only the list entry is removed, so stored parameter values are kept.
                    // ActionRemoved is raised per action.
                    Actions.Remove(currAction);
                    ActionRemoved?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                }
            }

            // Goes through Add, so invalid actions and keys that CompareURI matches to an earlier
            // one end up in badActions instead of the list.
            foreach (string registerString in ((RenneVo.Extensibility.IRegisterProvider)AssetManager.Current.Provider.ActionProvider).GetRegistered())
            {
                try
                {
                    ActionAsset aa = AssetManager.Current.GetActionAsset(registerString);
                    Action action = aa.Action;
                    Add(action);
                }
                catch (Exception ex)
                {
                    badActions.Add(registerString);
                    errors.Add(ex);
                }
            }

            return Tuple.Create(errors, badActions);
        }

        /// <summary>
        /// Thrown by Add when the action reports IsValid false.
        /// </summary>
        public class InvalidAction : Exception
        {
            public InvalidAction() : base("Action Invalid")
            {
            }
        }

        /// <summary>
        /// Thrown by Add when Exists already finds the key.
        /// </summary>
        public class DuplicateAction : Exception
        {
            public DuplicateAction(string message) : base(message)
            {
            }

            public DuplicateAction() : base("Duplicate Action")
            {
            }
        }
    }
}
