/*
 * Models recorded mouse or key input events that point to a window path. An event reaches its
 * RegWin only through the RwEventCollection it is bound to. Its kind comes from which value is
 * set: a non-None Keystroke makes it a key event, otherwise a non-None Button makes it a mouse
 * event. RwEventShortcut looks up an Action, either through its MappingID or through the bound
 * RegWin. Fire hands that action to ActionLauncherByShortcut, which registers ExecuteAfterSleep
 * with the sleep manager and revives the sleep manager after the execute call returns or throws.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace RenneVo.Core
{
    public class RwEvent : RenneVo.Core.PathProvider, ICloneable
    {
        /// <summary>
        /// Stays null until a collection assigns it, and while it is null BoundToRegWin is also
        /// null.
        /// </summary>
        private RwEventCollection _boundToCollection = null;
        /// <summary>
        /// Do not call explicitly. Called by RwEventCollection class.
        /// </summary>
        [XmlIgnore()]
        public RwEventCollection BoundToCollection
        {
            get { return _boundToCollection; }
            set { _boundToCollection = value; }
        }

        public enum EventTypes
        {
            None,
            Mouse,
            Key
        }

        /// <summary>
        /// Event type can be only either mouse or key (not both)
        /// depending upon its value set
        /// </summary>
        public EventTypes EventType
        {
            get
            {
                // Key is checked first, so an event with both Keystroke F1 and Button Left reports
                // Key.
                if (IsValueKey)
                    return EventTypes.Key;
                if (IsValueMouse)
                    return EventTypes.Mouse;
                return EventTypes.None;
            }
        }
        public virtual string Performs
        {
            get { return ""; }
        }

        public Keys Keystroke { get; set; }
        public override RenneVo.Core.RegWin BoundToRegWin
        {
            // The RegWin is not stored on the event but read through the collection, so moving the
            // event to another collection changes its RegWin.
            get { return (_boundToCollection == null) ? null : _boundToCollection.BoundToRegWin; }
        }
        /// <summary>
        /// This must be called explicitly for those event which perform
        /// specific tasks like Select profile or switch appspace. Events
        /// that perform screen scanning as a part of their performance.
        /// </summary>
        public virtual bool ShouldScan
        {
            get { return true; }
        }
        public Rectangle GetRectangle()
        {
            // Returns Rectangle.Empty both for an unbound event and for a path the RegWin cannot
            // resolve, so callers cannot tell the two cases apart.
            if (BoundToRegWin == null)
                return Rectangle.Empty;
            NodeLink nd = BoundToRegWin.GetNodeLink(Path, null, true, null, false);
            if (nd == null)
                return Rectangle.Empty;
            return nd.Location;
        }

        /// <summary>
        /// Copies only these eight members, so Keystroke, Suppress, Tag and the XmlIgnore members
        /// keep the receiver's own values.
        /// </summary>
        public virtual void CopyFrom(RwEvent target)
        {
            ID = target.ID;
            Description = target.Description;
            Path = target.Path;
            Alt = target.Alt;
            Control = target.Control;
            Shift = target.Shift;
            Button = target.Button;
            Clicks = target.Clicks;
        }
        public NodeLink GetNodeLink()
        {
            // Requires a bound event, because BoundToRegWin is dereferenced here without the null
            // check that GetRectangle makes.
            return BoundToRegWin.GetNodeLink(Path, null, true, null, false);
        }
        public virtual object Clone()
        {
            // MemberwiseClone is shallow, and the binding is cleared so the copy has no collection
            // and a null BoundToRegWin until it is bound again.
            RwEvent rw = (RwEvent)MemberwiseClone();
            rw.BoundToCollection = null;
            return rw;
        }
        public virtual void Fire()
        {
            // The base event cannot be fired, so any subclass that is fired must override this.
            throw new Exception("Must be implemented");
        }

        public MouseButtons Button { get; set; }
        public int Clicks { get; set; }
        public bool Suppress { get; set; }
        public bool Control { get; set; }
        public bool Shift { get; set; }
        public bool Alt { get; set; }
        public string Tag { get; set; }

        [XmlIgnore()]
        public Point Location { get; set; }
        [XmlIgnore()]
        public string RegWinKey { get; set; }
        [XmlIgnore()]
        public string ClickEventID { get; set; }
        public override string ToString()
        {
            return string.Format("Button={0}, Clicks={1}", Button, Clicks);
        }
        public bool IsValueMouse
        {
            get { return Button != MouseButtons.None; }
        }
        public bool IsValueKey
        {
            get { return Keystroke != Keys.None; }
        }
        public string Caption
        {
            get
            {
                if (!HasValue)
                    return "None";
                string cap = "";
                if (IsValueMouse)
                {
                    // A left button adds no prefix, and any click count above one reads as
                    // DblClick, so Right with Clicks 3 gives "Right DblClick".
                    cap += (Button == MouseButtons.Left) ? "" : Button + " ";
                    if (Clicks > 0)
                        cap += (Clicks == 1) ? "Click" : "DblClick";
                }
                else
                    cap += Keystroke.ToString();

                // Each modifier is prepended, so Ctrl and Shift with Keystroke F5 build
                // "Shift+Ctrl+F5" and finally "Key: Shift+Ctrl+F5".
                if (Alt)
                    cap = "Alt+" + cap;
                if (Control)
                    cap = "Ctrl+" + cap;
                if (Shift)
                    cap = "Shift+" + cap;
                if (Suppress)
                    cap += " (Suppress)";
                return ((IsValueMouse) ? "Mouse: " : "Key: ") + cap;
            }
        }
        public bool HasValue
        {
            get
            {
                // A mouse event needs a click count as well, so Button Left with Clicks 0 has no
                // value and its Caption is "None".
                if (EventType == EventTypes.Mouse)
                    return ((Button != MouseButtons.None) && Clicks > 0);
                return (Keystroke != Keys.None);
            }
        }
        public bool IsRoot
        {
            get { return Path == "(Root)"; }
        }

        /// <summary>Returns true if the expected focus window is currently focused</summary>
        public bool NodeLinkHasFocus
        {
            get
            {
                NodeLink nlink = GetNodeLink();
                if (nlink == null)
                    return false;

                Win32Window w = new Win32Window(nlink.WindowHandle);
                // A root event counts as focused whenever its window is in the foreground, even if
                // the node itself reports no focus.
                if (IsRoot && w.IsForegound)
                    return true;

                return (nlink.IsFocused);
            }
        }

        public virtual bool CanFire()
        {
            return true;
        }
    }

    /// <summary>
    /// A shortcut event fires a registered Action chosen by mapping or by RegWin, and copies
    /// MappingID on top of the base members.
    /// </summary>
    public class RwEventShortcut : RwEvent
    {
        [XmlElement("MappingKey")]
        public string MappingKeyConverter
        {
            // Returns null so the legacy element is not written back. On read, the setter keeps
            // only the text after the last dot, so "A.B.X1" sets MappingID to "X1", and text with
            // no dot clears it.
            get { return null; } //only used for back compatibility
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    MappingID = null;
                    return;
                }
                int n = value.LastIndexOf(".");
                if (n < 0)
                {
                    MappingID = null;
                    return;
                }
                MappingID = value.Substring(n + 1);
            }
        }
        public string MappingID { get; set; }

        public Mapping GetMapping()
        {
            // An empty MappingID, or any exception from the lookup, yields null, so callers then
            // fall back to the RegWin action.
            if (string.IsNullOrEmpty(MappingID))
                return null;
            try
            {
                return BoundToRegWin.GetMappingByID(MappingID);
            }
            catch
            {
                return null;
            }
        }
        public override bool CanFire()
        {
            // Uses the same choice as Fire and passes true for the flag that GetRelatedAction
            // calls callConfigureButton. It reports true only when an action is registered.
            Action act = GetMapping() == null ?
                CommanderServiceManager.Current.ActionManager.GetRegisteredActionForRegWin(BoundToRegWin, true) :
                CommanderServiceManager.Current.ActionManager.GetRegisteredActionForMapping(GetMapping(), true);
            return act != null;
        }

        public override void Fire()
        {
            Action act = GetMapping() == null ?
                CommanderServiceManager.Current.ActionManager.GetRegisteredActionForRegWin(BoundToRegWin, true) :
                CommanderServiceManager.Current.ActionManager.GetRegisteredActionForMapping(GetMapping(), true);

            // The launcher receives the event itself, so it resolves the mapping again when it
            // runs rather than reusing the one picked here.
            ActionLauncherByShortcut launcher = new ActionLauncherByShortcut(act, this);
            launcher.Launch();
        }
        public Action GetRelatedAction(bool callConfigureButton)
        {
            try
            {
                Mapping m = GetMapping();
                if (m == null)
                    return CommanderServiceManager.Current.ActionManager.GetRegisteredActionForRegWin(BoundToRegWin, callConfigureButton);
                return CommanderServiceManager.Current.ActionManager.GetRegisteredActionForMapping(m, callConfigureButton);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public override bool ShouldScan
        {
            // Passes false for callConfigureButton, while Performs passes true.
            get { return (GetRelatedAction(false) != null); }
        }

        public string Association
        {
            get { return (GetMapping() == null) ? "RegWin" : "Mapping:" + GetMapping().ID; }
        }
        public override string Performs
        {
            get
            {
                Action act = GetRelatedAction(true);
                // When no action is found, this fixed text is shown in place of an action caption.
                return (act == null) ? "No actions error - 9007" : act.Caption;
            }
        }

        /// <summary>
        /// If this event is marked as the root, return the window associated the regwin
        /// </summary>
        public Win32Window GetUnfocusedRootWindow()
        {
            //focus check is made elsewhere, so we'll skip it here for speed
            if (IsRoot)
                return BoundToRegWin.Window;
            // Events that are not root never yield a window.
            return null;
        }

        public override void CopyFrom(RwEvent target)
        {
            base.CopyFrom(target);
            // The cast requires the source to be an RwEventShortcut, and any other RwEvent throws
            // InvalidCastException here.
            MappingID = ((RwEventShortcut)target).MappingID;
        }
    }

    /// <summary>
    /// Pairs a resolved Action with the shortcut that triggered it, so the action can run once the
    /// sleep manager calls back.
    /// </summary>
    public class ActionLauncherByShortcut
    {
        public ActionLauncherByShortcut(Action a, RwEventShortcut evnt)
        {
            Action = a;
            Shortcut = evnt;
        }
        public RwEventShortcut Shortcut { get; set; }
        public Action Action { get; set; }

        public void Launch()
        {
            // Launch returns as soon as the handler is handed over, and the execution itself
            // happens in ExecuteAfterSleep.
            CommanderServiceManager.Current.SleepManager.Sleep(new EventHandler(ExecuteAfterSleep));
        }
        private void ExecuteAfterSleep(object sender, EventArgs e)
        {
            ActionEngine ae = new ActionEngine(Action);
            ActionEngine.ExecutionParameters ex = new ActionEngine.ExecutionParameters();
            ex.AppspaceCache = CommanderServiceManager.Current.AppspaceManager;
            ex.AutoStart = true;
            ex.AutoClose = true;
            ex.HideActionWindow = Action.HideActionWindow;
            ex.SkipActionSounds = Action.SkipActionSounds;
            ex.Blocking = true;//because we set regwinfinder waiting for reg win screen previously
            try
            {
            // A mapping takes the mapping route, otherwise the bound RegWin is used. In either
            // route a non-null StartByButton member selects the button-based execute method.
            if (Shortcut.GetMapping() != null)
            {
                if (Action.StartByButtonOnMappingFound != null)
                    ae.ExecuteByButtonOnMappingFound(Action, ex, Shortcut.GetMapping());
                else
                    ae.ExecuteByMapping(Action, ex, Shortcut.GetMapping());
            }
            else
            {
                if (Action.StartByButtonOnRegWinFound != null)
                    ae.ExecuteByButtonOnRegWinFound(Action, ex, Shortcut.BoundToRegWin);
                else
                    ae.ExecuteByRegWin(Action, ex, Shortcut.BoundToRegWin);
            }
            }
            finally
            {
            // Revive always follows the chosen Execute call, even if that call throws.
            CommanderServiceManager.Current.SleepManager.Revive(null, SleepingStateManager.ReloadTypes.None);
            }
        }
    }

    /// <summary>
    /// Adds only a Template string and does not override Fire, so firing a logger event throws the
    /// base exception.
    /// </summary>
    public class RwEventLogger : RwEvent
    {

        public string Template { get; set; }
    }
}
