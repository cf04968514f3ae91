using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsHook;

namespace RenneVo.Core
{
    /// <summary>
    /// Watches the keyboard and mouse (global hooks) for the shortcuts (RwEvents) of the registered windows that are
    /// available, and fires a shortcut when its keys or clicks happen on its element. Init starts watching, UnInit
    /// stops; Commander's status bar shows the counts.
    /// </summary>
    public static class RwEventMonitor
    {
        private static bool _isActive;
        private static IntPtr _owner;

        public static bool IsActive
        {
            get { return _isActive; }
        }

        public static void Init()
        {
            Init(_owner);
        }

        /// <summary>
        /// Starts watching; shortcuts then fire on the thread of the owner window's form when it has one.
        /// </summary>
        public static void Init(IntPtr owner)
        {
            _owner = owner;
            if (_isActive)
                return;
            HookManager.KeyDown += HookManager_KeyDown;
            HookManager.MouseDown += HookManager_MouseDown;
            _isActive = true;
        }

        public static void UnInit()
        {
            if (!_isActive)
                return;
            HookManager.KeyDown -= HookManager_KeyDown;
            HookManager.MouseDown -= HookManager_MouseDown;
            _isActive = false;
        }

        /// <summary>
        /// The shortcuts of the registered windows that are available now.
        /// </summary>
        public static RwEvent[] ActiveEvents
        {
            get
            {
                List<RegWin> regWins = new List<RegWin>();
                if (CommanderServiceManager.Current != null && CommanderServiceManager.Current.AppspaceManager != null)
                {
                    foreach (Appspace appspace in CommanderServiceManager.Current.AppspaceManager.Appspaces)
                    {
                        foreach (RegWin regWin in appspace.RegWins)
                        {
                            if (regWin.IsAvailable)
                                regWins.Add(regWin);
                        }
                    }
                }
                return GetShortcutsForRegWins(regWins.ToArray());
            }
        }

        public static RwEvent[] GetShortcutsForRegWins(RegWin[] regWins)
        {
            List<RwEvent> events = new List<RwEvent>();
            foreach (RegWin regWin in regWins)
            {
                foreach (RwEvent rwEvent in regWin.Shortcuts)
                {
                    if (rwEvent.HasValue)
                        events.Add(rwEvent);
                }
            }
            return events.ToArray();
        }

        public static int GetKeyShortcutCount()
        {
            return Count(true, false);
        }

        public static int GetFocusedKeyShortcutCount()
        {
            return Count(true, true);
        }

        public static int GetMouseShortcutCount()
        {
            return Count(false, false);
        }

        public static int GetFocusedMouseShortcutCount()
        {
            return Count(false, true);
        }

        private static int Count(bool keys, bool focusedOnly)
        {
            int count = 0;
            foreach (RwEvent rwEvent in ActiveEvents)
            {
                if ((keys ? rwEvent.IsValueKey : rwEvent.EventType == RwEvent.EventTypes.Mouse) && (!focusedOnly || HasFocus(rwEvent)))
                    count++;
            }
            return count;
        }

        private static bool HasFocus(RwEvent rwEvent)
        {
            try
            {
                return rwEvent.NodeLinkHasFocus;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void HookManager_KeyDown(object sender, KeyEventArgs e)
        {
            foreach (RwEvent rwEvent in ActiveEvents)
            {
                if (rwEvent.EventType != RwEvent.EventTypes.Key || rwEvent.Keystroke != e.KeyCode ||
                    rwEvent.Control != e.Control || rwEvent.Shift != e.Shift || rwEvent.Alt != e.Alt)
                    continue;
                if (!HasFocus(rwEvent) || !rwEvent.CanFire())
                    continue;
                if (rwEvent.Suppress)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                Fire(rwEvent);
                return;
            }
        }

        private static void HookManager_MouseDown(object sender, MouseEventArgs e)
        {
            Keys modifiers = Control.ModifierKeys;
            foreach (RwEvent rwEvent in ActiveEvents)
            {
                if (rwEvent.EventType != RwEvent.EventTypes.Mouse || rwEvent.Button != e.Button || rwEvent.Clicks != e.Clicks ||
                    rwEvent.Control != ((modifiers & Keys.Control) != 0) || rwEvent.Shift != ((modifiers & Keys.Shift) != 0) ||
                    rwEvent.Alt != ((modifiers & Keys.Alt) != 0))
                    continue;
                if (!rwEvent.GetRectangle().Contains(e.Location) || !rwEvent.CanFire())
                    continue;
                MouseEventExtArgs extArgs = e as MouseEventExtArgs;
                if (rwEvent.Suppress && extArgs != null)
                    extArgs.Handled = true;
                rwEvent.Location = e.Location;
                Fire(rwEvent);
                return;
            }
        }

        /// <summary>
        /// Fires after the hook has returned, on the owner's thread when there is one.
        /// </summary>
        private static void Fire(RwEvent rwEvent)
        {
            rwEvent.RegWinKey = rwEvent.BoundToRegWin.Key;
            Control owner = _owner == IntPtr.Zero ? null : Control.FromHandle(_owner);
            if (owner != null)
                owner.BeginInvoke((MethodInvoker)rwEvent.Fire);
            else
                rwEvent.Fire();
        }
    }
}
