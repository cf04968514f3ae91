using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RenneVo.Java
{
    /// <summary>
    /// Java Access Bridge (WindowsAccessBridge-64.dll, or -32 in a 32-bit process). Contexts are the
    /// bridge's 64-bit handles; the IntPtr forms of the legacy 32-bit bridge are taken when the
    /// 64-bit one is zero.
    /// </summary>
    public static class JABWrapper
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void WindowsRunFn();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int IsJavaWindowFn(IntPtr hwnd);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int ContextFromHwndFn(IntPtr hwnd, out int vmID, out long ac);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int ContextAtFn(int vmID, long acParent, int x, int y, out long ac);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int ContextInfoFn(int vmID, long ac, IntPtr info);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate long ChildFn(int vmID, long ac, int index);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate long ContextFn(int vmID, long ac);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr HwndFn(int vmID, long ac);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void ReleaseFn(int vmID, long obj);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int SameObjectFn(int vmID, long obj1, long obj2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int ActionsFn(int vmID, long ac, IntPtr actions);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int DoActionsFn(int vmID, long ac, IntPtr actionsToDo, out int failure);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int ValueFn(int vmID, long ac, StringBuilder value, short len);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int SetTextFn(int vmID, long ac, string text);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void SelectionFn(int vmID, long ac, int index);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int FocusFn(IntPtr hwnd, out int vmID, out long ac);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);

        private static bool? _available;
        private static IntPtr _module;
        private static IsJavaWindowFn _isJavaWindow;
        private static ContextFromHwndFn _contextFromHwnd;
        private static ContextAtFn _contextAt;
        private static ContextInfoFn _contextInfo;
        private static ChildFn _child;
        private static ContextFn _parent;
        private static ContextFn _topLevel;
        private static HwndFn _hwnd;
        private static ReleaseFn _release;
        private static SameObjectFn _isSameObject;
        private static ActionsFn _actions;
        private static DoActionsFn _doActions;
        private static ValueFn _value;
        private static SetTextFn _setText;
        private static SelectionFn _addSelection;
        private static SelectionFn _removeSelection;
        private static FocusFn _focus;

        private static T Load<T>(string name) where T : class
        {
            IntPtr proc = GetProcAddress(_module, name);
            if (proc == IntPtr.Zero)
                throw new EntryPointNotFoundException(name);
            return Marshal.GetDelegateForFunctionPointer(proc, typeof(T)) as T;
        }

        /// <summary>
        /// Loads and starts the bridge once (call it on the UI thread, which pumps its messages).
        /// False when no Java runtime's bridge can be loaded.
        /// </summary>
        public static bool IsJABAvailable()
        {
            if (_available.HasValue)
                return _available.Value;

            try
            {
                _module = LoadLibrary(Environment.Is64BitProcess ? "WindowsAccessBridge-64.dll" : "WindowsAccessBridge-32.dll");
                if (_module == IntPtr.Zero)
                {
                    _available = false;
                    return false;
                }
                _isJavaWindow = Load<IsJavaWindowFn>("isJavaWindow");
                _contextFromHwnd = Load<ContextFromHwndFn>("getAccessibleContextFromHWND");
                _contextAt = Load<ContextAtFn>("getAccessibleContextAt");
                _contextInfo = Load<ContextInfoFn>("getAccessibleContextInfo");
                _child = Load<ChildFn>("getAccessibleChildFromContext");
                _parent = Load<ContextFn>("getAccessibleParentFromContext");
                _topLevel = Load<ContextFn>("getTopLevelObject");
                _hwnd = Load<HwndFn>("getHWNDFromAccessibleContext");
                _release = Load<ReleaseFn>("releaseJavaObject");
                _isSameObject = Load<SameObjectFn>("isSameObject");
                _actions = Load<ActionsFn>("getAccessibleActions");
                _doActions = Load<DoActionsFn>("doAccessibleActions");
                _value = Load<ValueFn>("getCurrentAccessibleValueFromContext");
                _setText = Load<SetTextFn>("setTextContents");
                _addSelection = Load<SelectionFn>("addAccessibleSelectionFromContext");
                _removeSelection = Load<SelectionFn>("removeAccessibleSelectionFromContext");
                _focus = Load<FocusFn>("getAccessibleContextWithFocus");
                Load<WindowsRunFn>("Windows_run")();
                _available = true;
            }
            catch (Exception)
            {
                _available = false;
            }
            return _available.Value;
        }

        private static long Context(IntPtr ac, long ac64)
        {
            return ac64 != 0 ? ac64 : ac.ToInt64();
        }

        public static int IsJavaWindow(IntPtr hwnd)
        {
            return IsJABAvailable() ? _isJavaWindow(hwnd) : 0;
        }

        public static bool GetAccessibleContextFromHWND(IntPtr hwnd, out int vmID, out long ac)
        {
            return _contextFromHwnd(hwnd, out vmID, out ac) != 0;
        }

        public static bool GetAccessibleContextWithFocus(IntPtr hwnd, out int vmID, out long ac)
        {
            return _focus(hwnd, out vmID, out ac) != 0;
        }

        public static bool GetAccessibleContextAt(int vmID, long acParent, int x, int y, out long ac)
        {
            return _contextAt(vmID, acParent, x, y, out ac) != 0;
        }

        public static void GetAccessibleChildFromContext(int vmID, IntPtr ac, long ac64, int index, ref IntPtr child, ref long child64)
        {
            child = IntPtr.Zero;
            child64 = _child(vmID, Context(ac, ac64), index);
        }

        /// <summary>
        /// Fills info (a buffer of Marshal.SizeOf(AccessibleContextInfo) bytes).
        /// </summary>
        public static bool GetAccessibleContextInfo(int vmID, IntPtr ac, long ac64, IntPtr info)
        {
            return _contextInfo(vmID, Context(ac, ac64), info) != 0;
        }

        public static AccessibleContextInfo? GetAccessibleContextInfo(int vmID, long ac)
        {
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AccessibleContextInfo)));
            try
            {
                if (!GetAccessibleContextInfo(vmID, IntPtr.Zero, ac, buffer))
                    return null;
                return (AccessibleContextInfo)Marshal.PtrToStructure(buffer, typeof(AccessibleContextInfo));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static long GetAccessibleParentFromContext(int vmID, long ac)
        {
            return _parent(vmID, ac);
        }

        public static long GetTopLevelObject(int vmID, long ac)
        {
            return _topLevel(vmID, ac);
        }

        public static IntPtr GetHWNDFromAccessibleContext(int vmID, long ac)
        {
            return _hwnd(vmID, ac);
        }

        public static void ReleaseJavaObject(int vmID, long obj)
        {
            _release(vmID, obj);
        }

        public static bool IsSameObject(int vmID, long obj1, long obj2)
        {
            return _isSameObject(vmID, obj1, obj2) != 0;
        }

        // AccessibleActions: int count, then up to 256 names of 256 wide characters; AccessibleActionsToDo
        // holds up to 32 of them.
        private const int NameBytes = 256 * 2;

        /// <summary>
        /// Name of the element's first action, or null.
        /// </summary>
        public static string GetFirstAction(int vmID, long ac)
        {
            IntPtr buffer = Marshal.AllocHGlobal(4 + 256 * NameBytes);
            try
            {
                if (_actions(vmID, ac, buffer) == 0 || Marshal.ReadInt32(buffer) <= 0)
                    return null;
                return Marshal.PtrToStringUni(buffer + 4);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static bool DoAccessibleAction(int vmID, long ac, string action)
        {
            IntPtr buffer = Marshal.AllocHGlobal(4 + 32 * NameBytes);
            try
            {
                byte[] zero = new byte[4 + 32 * NameBytes];
                Marshal.Copy(zero, 0, buffer, zero.Length);
                Marshal.WriteInt32(buffer, 1);
                char[] name = action.ToCharArray(0, Math.Min(action.Length, 255));
                Marshal.Copy(name, 0, buffer + 4, name.Length);
                int failure;
                return _doActions(vmID, ac, buffer, out failure) != 0;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static string GetCurrentAccessibleValue(int vmID, long ac)
        {
            StringBuilder value = new StringBuilder(1024);
            return _value(vmID, ac, value, (short)value.Capacity) != 0 ? value.ToString() : null;
        }

        public static bool SetTextContents(int vmID, long ac, string text)
        {
            return _setText(vmID, ac, text) != 0;
        }

        public static void AddAccessibleSelection(int vmID, long ac, int index)
        {
            _addSelection(vmID, ac, index);
        }

        public static void RemoveAccessibleSelection(int vmID, long ac, int index)
        {
            _removeSelection(vmID, ac, index);
        }
    }

    /// <summary>
    /// The bridge's AccessibleContextInfo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct AccessibleContextInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string role;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string role_en_US;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string states;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string states_en_US;
        public int indexInParent;
        public int childrenCount;
        public int x;
        public int y;
        public int width;
        public int height;
        public int accessibleComponent;
        public int accessibleAction;
        public int accessibleSelection;
        public int accessibleText;
        public int accessibleInterfaces;
    }

    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public static class Constants
    {
        /// <summary>
        /// Java accessible states, by their English names.
        /// </summary>
        public enum AccessibleStates
        {
            None
        }
    }
}
