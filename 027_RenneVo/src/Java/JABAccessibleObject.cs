using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using RenneVo.AccessibleObject.Java;

namespace RenneVo.Java
{
    /// <summary>
    /// An element of a Java application reached through the Java Access Bridge. Information is read
    /// fresh on each call, as elements move and change.
    /// </summary>
    public class JABAccessibleObject : IAccessibleObject
    {
        private readonly long _ac;

        public JABAccessibleObject(int vmID, long ac)
        {
            VmID = vmID;
            _ac = ac;
        }

        public int VmID { get; private set; }

        private AccessibleContextInfo Info
        {
            get { return JABWrapper.GetAccessibleContextInfo(VmID, _ac) ?? new AccessibleContextInfo(); }
        }

        private JABAccessibleObject Wrap(long ac)
        {
            return ac == 0 ? null : new JABAccessibleObject(VmID, ac);
        }

        public IAccessibleObjectFactory Factory
        {
            get { return JABAccessibleObjectFactory.GetInstance(); }
        }

        // The bridge has no spatial navigation of its own: the neighbour is the element the bridge finds, in this
        // element's top-level object, just outside the matching edge of this element.
        public IAccessibleObject NavigateUp()
        {
            AccessibleContextInfo info = Info;
            return ElementAt(info.x + info.width / 2, info.y - 1);
        }

        public IAccessibleObject NavigateDown()
        {
            AccessibleContextInfo info = Info;
            return ElementAt(info.x + info.width / 2, info.y + info.height);
        }

        public IAccessibleObject NavigateLeft()
        {
            AccessibleContextInfo info = Info;
            return ElementAt(info.x - 1, info.y + info.height / 2);
        }

        public IAccessibleObject NavigateRight()
        {
            AccessibleContextInfo info = Info;
            return ElementAt(info.x + info.width, info.y + info.height / 2);
        }

        private IAccessibleObject ElementAt(int x, int y)
        {
            long hit;
            if (!JABWrapper.GetAccessibleContextAt(VmID, JABWrapper.GetTopLevelObject(VmID, _ac), x, y, out hit))
                return null;
            return Wrap(hit);
        }

        public IAccessibleObject NavigatePrevious()
        {
            return Sibling(-1);
        }

        public IAccessibleObject NavigateNext()
        {
            return Sibling(1);
        }

        private IAccessibleObject Sibling(int offset)
        {
            IAccessibleObject parent = NavigateParent();
            return parent == null ? null : parent.NavigateChild(Info.indexInParent + offset);
        }

        public IAccessibleObject NavigateParent()
        {
            return Wrap(JABWrapper.GetAccessibleParentFromContext(VmID, _ac));
        }

        public IAccessibleObject NavigateFocused()
        {
            int vmID;
            long ac;
            if (!JABWrapper.GetAccessibleContextWithFocus(Window, out vmID, out ac) || ac == 0)
                return null;
            return new JABAccessibleObject(vmID, ac);
        }

        public IAccessibleObject NavigateTop()
        {
            return Wrap(JABWrapper.GetTopLevelObject(VmID, _ac));
        }

        public IAccessibleObject NavigateChild(int index)
        {
            if (index < 0 || index >= ChildCount)
                return null;
            IntPtr child = IntPtr.Zero;
            long child64 = 0;
            JABWrapper.GetAccessibleChildFromContext(VmID, IntPtr.Zero, _ac, index, ref child, ref child64);
            return Wrap(child64);
        }

        /// <summary>
        /// Empty, as in the MSAA wrapper: the parent is asked of the bridge when it is wanted (NavigateParent).
        /// </summary>
        public void SetSafeParent(IAccessibleObject obj)
        {
        }

        public bool IsAlive()
        {
            try
            {
                return JABWrapper.GetAccessibleContextInfo(VmID, _ac) != null;
            }
            catch
            {
                return false;
            }
        }

        public int ChildCount
        {
            get { return Info.childrenCount; }
        }

        public List<JABAccessibleObject> Children
        {
            get
            {
                List<JABAccessibleObject> children = new List<JABAccessibleObject>();
                for (int i = 0; i < ChildCount; i++)
                {
                    JABAccessibleObject child = NavigateChild(i) as JABAccessibleObject;
                    if (child != null)
                        children.Add(child);
                }
                return children;
            }
        }

        List<IAccessibleObject> IAccessibleObject.Children
        {
            get { return Children.Cast<IAccessibleObject>().ToList(); }
        }

        public IAccessibleObject HitTest(Point point, out bool sameObject)
        {
            sameObject = false;
            long hit;
            if (!JABWrapper.GetAccessibleContextAt(VmID, _ac, point.X, point.Y, out hit) || hit == 0)
                return null;
            sameObject = JABWrapper.IsSameObject(VmID, hit, _ac);
            return new JABAccessibleObject(VmID, hit);
        }

        /// <summary>
        /// The bridge knows only the window of a top-level object.
        /// </summary>
        public IntPtr Window
        {
            get { return JABWrapper.GetHWNDFromAccessibleContext(VmID, JABWrapper.GetTopLevelObject(VmID, _ac)); }
        }

        public string accDefaultAction
        {
            get { return JABWrapper.GetFirstAction(VmID, _ac); }
        }

        public string accDescription
        {
            get { return Info.description; }
        }

        public string accHelp
        {
            get { return null; }
        }

        public string accHelpFile
        {
            get { return null; }
        }

        public int? accHelpTopic
        {
            get { return null; }
        }

        public string accKeyboardShortcut
        {
            get { return null; }
        }

        public string accName
        {
            get { return Info.name; }
        }

        public Rectangle? accLocation
        {
            get
            {
                AccessibleContextInfo info = Info;
                return new Rectangle(info.x, info.y, info.width, info.height);
            }
        }

        /// <summary>
        /// The bridge's English role name, for example "push button".
        /// </summary>
        public string accRoleString
        {
            get { return Info.role_en_US; }
        }

        public AccessibleRole accRole
        {
            get
            {
                JABUtility.InitDictionary();
                return JABUtility.GetAccessibleRole(accRoleString ?? string.Empty);
            }
        }

        /// <summary>
        /// The bridge lists states as comma-separated English names.
        /// </summary>
        public AccessibleStates accState
        {
            get
            {
                JABUtility.InitDictionary();
                AccessibleStates states = AccessibleStates.None;
                foreach (string state in (Info.states_en_US ?? string.Empty).Split(','))
                    states |= JABUtility.GetAccessibleState(state.Trim());
                return states;
            }
        }

        public string accValue
        {
            get { return JABWrapper.GetCurrentAccessibleValue(VmID, _ac); }
            set { JABWrapper.SetTextContents(VmID, _ac, value); }
        }

        /// <summary>
        /// Selection is kept by the parent, by child index.
        /// </summary>
        public void accSelect(AccessibleSelection selection)
        {
            long parent = JABWrapper.GetAccessibleParentFromContext(VmID, _ac);
            if (parent == 0)
                return;
            int index = Info.indexInParent;
            if ((selection & (AccessibleSelection.TakeSelection | AccessibleSelection.AddSelection)) != 0)
                JABWrapper.AddAccessibleSelection(VmID, parent, index);
            else if ((selection & AccessibleSelection.RemoveSelection) != 0)
                JABWrapper.RemoveAccessibleSelection(VmID, parent, index);
        }

        public void accExecuteDefaultAction()
        {
            string action = accDefaultAction;
            if (action != null)
                JABWrapper.DoAccessibleAction(VmID, _ac, action);
        }
    }
}
