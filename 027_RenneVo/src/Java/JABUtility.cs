/*
 * Hit-tests and searches trees of Java accessible contexts, and converts the English role and
 * state strings they report into Windows Forms accessibility enums. GetJabFromPoint walks a
 * context tree through JABWrapper and uses IsPointIn to find the deepest context under a screen
 * point. It also collects every child handle it reads along the way. The role and state tables are
 * static and stay empty until InitDictionary runs, so GetAccessibleRole and GetAccessibleState
 * return None for every input before that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RenneVo.Java
{
    public class JABUtility
    {
        /// <summary>
        /// Keys are the exact role strings JAB reports, matched case-sensitively by the default
        /// comparer; several roles share AccessibleRole.Pane, so a mapped value cannot be turned
        /// back into one role string.
        /// </summary>
        static Dictionary<string, AccessibleRole> _roleDictionary = new Dictionary<string, AccessibleRole>();
        static Dictionary<string, AccessibleStates> _stateDictionary = new Dictionary<string, AccessibleStates>();

        /// <summary>
        /// Depth-first walk in which acSmallest is overwritten by every visited context that
        /// contains the point, so it ends on the deepest one, and later siblings win over earlier
        /// ones. acList and acWow64List gain every child whose info could be read, whether or not
        /// it contains the point. Each context is carried as a pair of handles, a pointer and a
        /// 64-bit value, and either may be zero.
        /// </summary>
        public static void GetJabFromPoint(Point point,
                                                Int32 vmID, IntPtr acParent, Int64 acParentWow64, AccessibleContextInfo aciParent,
                                                RECT rcParentRect, ref IntPtr acSmallest, ref Int64 acSmallestWow64,
                                                ref List<IntPtr> acList, ref List<Int64> acWow64List)
        {
            // get out
            if (vmID == 0)
                return;
            // A context needs at least one non-zero handle form to be queried.
            if (acParent == IntPtr.Zero && acParentWow64 == 0)
                return;

            // A scroll pane's own bounds become the clip rectangle handed to its descendants, so
            // children scrolled out of view cannot match; for example x=10, y=20, width=100,
            // height=50 gives Left 10, Top 20, Right 110, Bottom 70.
            if (aciParent.role_en_US == "scroll pane")
            {
                rcParentRect.Left = aciParent.x;
                rcParentRect.Top = aciParent.y;
                rcParentRect.Right = aciParent.x + aciParent.width;
                rcParentRect.Bottom = aciParent.y + aciParent.height;
            }

            if (IsPointIn(point, aciParent, rcParentRect))
            {
                acSmallest = acParent;
                acSmallestWow64 = acParentWow64;

                // A leaf that contains the point ends the walk here; a parent that does not
                // contain the point still has its children scanned below, because a child can lie
                // outside its parent's bounds.
                if (aciParent.childrenCount <= 0)
                    return;
            }

            for (Int32 i = 0; i < aciParent.childrenCount; i++)
            {
                //
                // Get each child from the current window
                //
                IntPtr javaAcChild = IntPtr.Zero;
                Int64 javaAcChildWow64 = 0;
                JABWrapper.GetAccessibleChildFromContext(vmID, acParent, acParentWow64, i,
                                                            ref javaAcChild, ref javaAcChildWow64);

                // The unmanaged buffer is allocated for every child and freed at the end of the
                // same iteration, including when the child handle is empty or the info call fails.
                IntPtr pAcInfo = Marshal.AllocHGlobal(Marshal.SizeOf(new AccessibleContextInfo()));
                if (javaAcChild != IntPtr.Zero || javaAcChildWow64 != 0)
                {
                    bool r = JABWrapper.GetAccessibleContextInfo(vmID, javaAcChild, javaAcChildWow64, pAcInfo);
                    if (r)
                    {
                        // Only non-zero handles are recorded, so the two lists can differ in
                        // length and do not line up by index.
                        if (javaAcChild != IntPtr.Zero) acList.Add(javaAcChild);
                        if (javaAcChildWow64 != 0) acWow64List.Add(javaAcChildWow64);
                        AccessibleContextInfo ac = (AccessibleContextInfo)Marshal.PtrToStructure(pAcInfo, typeof(AccessibleContextInfo));
                        // The child's info struct and the current clip rectangle are passed down,
                        // so a scroll pane's bounds keep clipping its whole subtree.
                        GetJabFromPoint(point, vmID, javaAcChild, javaAcChildWow64, ac, rcParentRect, ref acSmallest,
                                           ref acSmallestWow64, ref acList, ref acWow64List);
                    }
                }
                Marshal.FreeHGlobal(pAcInfo);
            }
        }

        /// <summary>
        /// Left and right edges are inclusive, the top edge is exclusive and the bottom edge
        /// inclusive. With x=0, y=0, width=10, height=10, the point (0,0) fails because 0 &lt; 0 is
        /// false, while (10,10) passes. An all-zero clip rectangle means no clipping is applied.
        /// </summary>
        public static bool IsPointIn(Point point, AccessibleContextInfo aci, RECT rcParentRect)
        {
            bool r = aci.x <= point.X && point.X <= aci.x + aci.width
                        && aci.y < point.Y && point.Y <= aci.y + aci.height;
            if (rcParentRect.Left != 0 || rcParentRect.Top != 0 || rcParentRect.Right != 0 || rcParentRect.Bottom != 0)
            {
                r = r &&
                    rcParentRect.Left <= point.X && point.X <= rcParentRect.Right
                        && rcParentRect.Top < point.Y && point.Y <= rcParentRect.Bottom;
            }
            return r;
        }

        /// <summary>
        /// Identity is judged only by VM id, role and location, so two controls with the same role
        /// and identical bounds in one VM compare as the same object; two null arguments return
        /// false.
        /// </summary>
        public static bool IsSameObject(JABAccessibleObject obj1, JABAccessibleObject obj2)
        {
            if (obj1 == null || obj2 == null) return false;

            // vmID ids
            if (obj1.VmID != obj2.VmID)
                return false;

            // role
            if (obj1.accRole != obj2.accRole)
                return false;
            // location
            if (!obj1.accLocation.Equals(obj2.accLocation))
                return false;

            return true;
        }
        /// <summary>
        /// Fill the tables that convert JAB roles and states in String into Windows form's roles and states
        /// </summary>
        public static void InitDictionary()
        {
            // The Count guard makes repeated calls no-ops, which matters because Add throws on a
            // key that is already present.
            if (_roleDictionary.Count == 0)
            {
                _roleDictionary.Add("frame", AccessibleRole.Pane);
                _roleDictionary.Add("internal frame", AccessibleRole.Pane);
                _roleDictionary.Add("root pane", AccessibleRole.Pane);
                _roleDictionary.Add("panel", AccessibleRole.Pane);
                _roleDictionary.Add("layered pane", AccessibleRole.Pane);
                _roleDictionary.Add("desktop pane", AccessibleRole.Pane);
                _roleDictionary.Add("scroll pane", AccessibleRole.Pane);
                _roleDictionary.Add("viewport", AccessibleRole.Pane);
                _roleDictionary.Add("option pane", AccessibleRole.Pane);
                _roleDictionary.Add("tool bar", AccessibleRole.ToolBar);
                _roleDictionary.Add("toggle button", AccessibleRole.OutlineButton);
                _roleDictionary.Add("page tab list", AccessibleRole.PageTabList);
                _roleDictionary.Add("page tab", AccessibleRole.PageTab);
                _roleDictionary.Add("filler", AccessibleRole.WhiteSpace);
                _roleDictionary.Add("push button", AccessibleRole.PushButton);
                _roleDictionary.Add("check box", AccessibleRole.CheckButton);
                _roleDictionary.Add("label", AccessibleRole.StaticText);
                _roleDictionary.Add("text", AccessibleRole.Text);
                _roleDictionary.Add("menu bar", AccessibleRole.MenuBar);
                _roleDictionary.Add("menu", AccessibleRole.ButtonMenu);
                _roleDictionary.Add("menu item", AccessibleRole.MenuItem);
                _roleDictionary.Add("separator", AccessibleRole.Separator);
                _roleDictionary.Add("radio button", AccessibleRole.RadioButton);
                _roleDictionary.Add("list", AccessibleRole.List);
                _roleDictionary.Add("scroll bar", AccessibleRole.ScrollBar);
                _roleDictionary.Add("combo box", AccessibleRole.ComboBox);
                _roleDictionary.Add("slider", AccessibleRole.Slider);
                _roleDictionary.Add("popup menu", AccessibleRole.MenuPopup);
                _roleDictionary.Add("icon", AccessibleRole.Graphic);
                _roleDictionary.Add("dialog", AccessibleRole.Dialog);
                _roleDictionary.Add("table", AccessibleRole.Table);
                // A spinbox is treated as a plain container rather than a value control.
                _roleDictionary.Add("spinbox", AccessibleRole.Pane);
                _roleDictionary.Add("split pane", AccessibleRole.Pane);

                _roleDictionary.Add("alert", AccessibleRole.Alert);
                _roleDictionary.Add("awt component", AccessibleRole.Application);
                _roleDictionary.Add("canvas", AccessibleRole.Pane);
                _roleDictionary.Add("color chooser", AccessibleRole.Pane);
                _roleDictionary.Add("column header", AccessibleRole.ColumnHeader);
                _roleDictionary.Add("date editor", AccessibleRole.Pane);
                _roleDictionary.Add("desktop icon", AccessibleRole.Pane);
                _roleDictionary.Add("directory pane", AccessibleRole.Pane);
                _roleDictionary.Add("editbar", AccessibleRole.Pane);
                _roleDictionary.Add("file chooser", AccessibleRole.Dialog);
                _roleDictionary.Add("font chooser", AccessibleRole.Dialog);
                _roleDictionary.Add("footer", AccessibleRole.StaticText);
                _roleDictionary.Add("glass pane", AccessibleRole.Pane);
                _roleDictionary.Add("group box", AccessibleRole.Grouping);
                _roleDictionary.Add("header", AccessibleRole.StaticText);
                _roleDictionary.Add("html container", AccessibleRole.Pane);
                _roleDictionary.Add("hyperlink", AccessibleRole.Link);
                _roleDictionary.Add("list item", AccessibleRole.ListItem);
                _roleDictionary.Add("paragraph", AccessibleRole.Pane);
                _roleDictionary.Add("password text", AccessibleRole.Text);
                _roleDictionary.Add("progress bar", AccessibleRole.ProgressBar);
                _roleDictionary.Add("row header", AccessibleRole.RowHeader);
                _roleDictionary.Add("ruler", AccessibleRole.Pane);
                _roleDictionary.Add("status bar", AccessibleRole.StatusBar);
                _roleDictionary.Add("swing component", AccessibleRole.Application);
                _roleDictionary.Add("tool tip", AccessibleRole.ToolTip);
                _roleDictionary.Add("tree", AccessibleRole.Pane);
                _roleDictionary.Add("window", AccessibleRole.Window);
            }
            // The state table has its own guard, so either table can be filled independently of
            // the other.
            if (_stateDictionary.Count == 0)
            {
                _stateDictionary.Add("busy", AccessibleStates.Busy);
                _stateDictionary.Add("checked", AccessibleStates.Checked);
                _stateDictionary.Add("collapsed", AccessibleStates.Collapsed);
                _stateDictionary.Add("expanded", AccessibleStates.Expanded);
                _stateDictionary.Add("focusable", AccessibleStates.Focusable);
                _stateDictionary.Add("focused", AccessibleStates.Focused);
                _stateDictionary.Add("indeterminate", AccessibleStates.Mixed);
                _stateDictionary.Add("multiselectable", AccessibleStates.MultiSelectable);
                _stateDictionary.Add("pressed", AccessibleStates.Pressed);
                _stateDictionary.Add("selectable", AccessibleStates.Selectable);
                _stateDictionary.Add("selected", AccessibleStates.Selected);
                _stateDictionary.Add("resizable", AccessibleStates.Sizeable);
                _stateDictionary.Add("iconified", AccessibleStates.Unavailable);
            }
        }

        /// <summary>
        /// Returns None for an unknown string, and for every string before InitDictionary has run;
        /// a null role makes ContainsKey throw.
        /// </summary>
        public static AccessibleRole GetAccessibleRole(string role)
        {
            if (_roleDictionary.ContainsKey(role))
            {
                return _roleDictionary[role];
            }
            else
            {
                return AccessibleRole.None;
            }

        }
        /// <summary>
        /// Same lookup as GetAccessibleRole but over the state table; each call maps a single state
        /// string, not a combined list.
        /// </summary>
        public static AccessibleStates GetAccessibleState(string state)
        {
            if (_stateDictionary.ContainsKey(state))
            {
                return _stateDictionary[state];
            }
            else
            {
                return AccessibleStates.None;
            }
        }

        /// <summary>
        /// Unlike the table lookups, this one needs no initialisation and ignores case and
        /// surrounding spaces: an input of " Busy " is compared as "busy" against each lowercased
        /// enum name. The value returned is the one at the same index as the matching name. A null
        /// state throws on ToLower.
        /// </summary>
        public static Constants.AccessibleStates GetJAccessibleState(string state)
        {
            string[] jAccStates = Enum.GetNames(typeof(Constants.AccessibleStates));
            for (int i = 0; i < jAccStates.Count(); i++)
            {
                if (jAccStates[i].ToLower().Trim() == state.ToLower().Trim())
                {
                    // The name found at index i is assumed to line up with the value at index i
                    // from GetValues.
                    return (Constants.AccessibleStates)(Enum.GetValues(typeof(Constants.AccessibleStates)).GetValue(i));
                }
            }
            // Fallback when no enum name matches.
            return Constants.AccessibleStates.None;
        }

        /// <summary>
        /// Pre-order depth-first search of the children only; the node passed in is never tested
        /// itself. Each child is checked for the exact, case-sensitive role "list" before its own
        /// subtree is searched, and the subtree is searched before the next sibling. The first
        /// match is returned, or null when there is none.
        /// </summary>
        public static JABAccessibleObject GetList(JABAccessibleObject node)
        {
            if (node == null || node.Children == null || node.Children.Count <= 0)
                return null;

            foreach (var item in node.Children)
            {
                if (item.accRoleString.Equals("list"))
                    return item;

                var found = GetList(item);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
