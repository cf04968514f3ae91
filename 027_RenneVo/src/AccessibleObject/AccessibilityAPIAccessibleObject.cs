/*
 * Wraps a COM IAccessible plus an optional child id so callers can navigate, list children,
 * hit-test and read properties through IAccessibleObject. A nonzero child id is turned on demand
 * into the child's own IAccessible by resolve, and navigation and child listing work from that
 * interface. Property reads instead pass AccObj and ChildId straight to the AccessibilityAPI Safe
 * helpers. Each parent, sibling or child it creates gets a window handle from its creator through
 * CreateSafeAccessibleObjectUsingReference, so Window can fall back to LastKnownHandle when the
 * API gives none. Several properties and the child list are cached on first read and keep those
 * values for the object's life.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Accessibility;
using RenneVo.Logging;

namespace RenneVo.AccessibleObject {
    public class AccessibilityAPIAccessibleObject : IAccessibleObject {
        private IAccessible AccObj; //Pointer to a IAccessible interface
        private int ChildId; //Optionally specify child object of corresponding accessible object
                             //0 refers to the object itself

        private bool hasResolved; //Avoids repeatly attempting to resolve a resolution failure
        /// <summary>
        /// Holds the child's own interface once hasResolved is set; it can stay null when the child
        /// is a simple element with no interface of its own.
        /// </summary>
        private IAccessible Resolved;

        /// <summary>
        /// Child id 0 makes the wrapper stand for the whole object rather than one of its elements.
        /// </summary>
        public AccessibilityAPIAccessibleObject(IAccessible accObj) : this(accObj, 0) {
        }

        public AccessibilityAPIAccessibleObject(IAccessible accObj, int childId) {
            AccObj = accObj;
            ChildId = childId;
        }

        public IAccessibleObjectFactory Factory {
            get {
                // Each read builds a new factory instance.
                return new AccessibilityAPIAccessibleObjectFactory();
            }
        }

        //***Functions & Internal Functions***

        private IAccessible resolve() {
            // With id 0, AccObj already is the target, so no lookup or caching is needed.
            if (ChildId == 0)
                return AccObj;
            if (hasResolved)
                return Resolved;

            // The flag is set before the lookup so that a null result is cached too and not
            // fetched again.
            this.hasResolved = true;
            Resolved = AccessibilityAPI.SafeAccChild(AccObj, ChildId);
            return Resolved;
        }

        /// <summary>
        /// Always yields an (interface, child id) pair: 0 with the child's own interface when one
        /// exists, otherwise AccObj with ChildId. Example: child 3 with no interface gives ptr =
        /// AccObj and returns 3.
        /// </summary>
        public int Resolve(out IAccessible ptr) {
            ptr = resolve();

            if (ptr != null)
                return 0;
            ptr = AccObj;
            return ChildId;
        }

        /// <summary>
        /// First and last child need the resolved interface as their container, while other
        /// directions navigate from AccObj with ChildId, and an integer result is then read as a
        /// child id of the right container.
        /// </summary>
        private AccessibilityAPIAccessibleObject accNavigate(AccessibleNavigation direction) {
            object dir;

            switch (direction) {
                case AccessibleNavigation.FirstChild:
                case AccessibleNavigation.LastChild: {
                        IAccessible resolved;
                        resolved = resolve();
                        // A child element with no interface of its own has no children to navigate
                        // to.
                        if (resolved == null) {
                            return null;
                        }

                        dir = AccessibilityAPI.SafeAccNavigate(AccObj, 0, direction);

                        return ChildAccessibilityObject(resolved, dir, this); //this is not entirely true as unsafe->safe version will check window handles.
                    }
                default: {
                        dir = AccessibilityAPI.SafeAccNavigate(AccObj, ChildId, direction);
                        if (dir == null) {
                            return null;
                        }
                        // An integer is a child id. For a whole object (ChildId 0) its siblings
                        // are children of its parent; for an element they are children of AccObj.
                        if (dir.GetType().Equals(typeof(int))) {
                            if (ChildId == 0) {
                                IAccessible parent = AccessibilityAPI.SafeAccParent(AccObj);
                                if (parent == null) {
                                    return null;
                                }

                                return CreateSafeAccessibleObject(parent, (int)dir);
                            } else {
                                return CreateSafeAccessibleObject(AccObj, (int)dir);
                            }
                        } else if (dir is IAccessible) {
                            return CreateSafeAccessibleObject((IAccessible)dir);
                        } else {
                            // Any other variant type is treated as no result.
                            return null;
                        }
                    }
            }
        }

        //***Properties & Procedures***

        public IAccessibleObject NavigateUp() {
            return accNavigate(AccessibleNavigation.Up);
        }

        public IAccessibleObject NavigateDown() {
            return accNavigate(AccessibleNavigation.Down);
        }

        public IAccessibleObject NavigateLeft() {
            return accNavigate(AccessibleNavigation.Left);
        }

        public IAccessibleObject NavigateRight() {
            return accNavigate(AccessibleNavigation.Right);
        }

        public IAccessibleObject NavigatePrevious() {
            return accNavigate(AccessibleNavigation.Previous);
        }

        public IAccessibleObject NavigateNext() {
            return accNavigate(AccessibleNavigation.Next);
        }

        public void SetSafeParent(IAccessibleObject obj) {
            ;
        }

        public IAccessibleObject NavigateParent() {
            //If it is a child of this object, the parent is easily obtained
            if (ChildId != 0) {
                // An element's container is AccObj itself, so no API call is needed.
                return CreateSafeAccessibleObject(AccObj);
            }

            IAccessible Navigated = AccessibilityAPI.SafeAccParent(AccObj);
            if (Navigated == null) {
                return null;
            }

            return CreateSafeAccessibleObject(Navigated);
        }

        public AccessibilityAPIAccessibleObject CreateSafeAccessibleObject(IAccessible acc) {
            // An index of -1 means the whole object, not a child element.
            return CreateSafeAccessibleObject(acc, -1);
        }

        public AccessibilityAPIAccessibleObject CreateSafeAccessibleObject(IAccessible acc, int index) {
            return CreateSafeAccessibleObjectUsingReference(acc, index, this);
        }

        public static AccessibilityAPIAccessibleObject CreateSafeAccessibleObjectUsingReference(IAccessible acc, AccessibilityAPIAccessibleObject referenceObj) {
            return CreateSafeAccessibleObjectUsingReference(acc, -1, referenceObj);
        }

        public static AccessibilityAPIAccessibleObject CreateSafeAccessibleObjectUsingReference(IAccessible acc, int index, AccessibilityAPIAccessibleObject referenceObj) {
            // The -1 index picks the one-argument constructor, giving child id 0; any other index
            // becomes the child id.
            AccessibilityAPIAccessibleObject obj = index == -1 ? new AccessibilityAPIAccessibleObject(acc) : new AccessibilityAPIAccessibleObject(acc, index);

            // A live handle from the reference wins; otherwise its stored LastKnownHandle carries
            // over; otherwise the new object keeps Zero. Handles are passed down each navigation
            // step this way.
            var reference_handle = referenceObj.Window;
            if (reference_handle != IntPtr.Zero) {
                obj.LastKnownHandle = reference_handle;
            } else {
                //see if the refernce object has one and copy the value
                //since we weren't able to find anything this way
                if (referenceObj.LastKnownHandle != IntPtr.Zero) {
                    obj.LastKnownHandle = referenceObj.LastKnownHandle;
                }
            }
            return obj;
        }

        /// <summary>
        /// Set only through CreateSafeAccessibleObjectUsingReference; Window returns it when the
        /// resolved interface reports no handle.
        /// </summary>
        public IntPtr LastKnownHandle { get; private set; }

        /// <summary>
        /// Turns a VARIANT from navigation, child listing, enumeration or a hit test into a
        /// wrapper: an integer is a child id of parent, an IAccessible is wrapped on its own, and
        /// null or any other type gives null.
        /// </summary>
        private static AccessibilityAPIAccessibleObject ChildAccessibilityObject(IAccessible parent, object interfaceOrChildId, AccessibilityAPIAccessibleObject referenceObj) {
            if (interfaceOrChildId == null) {
                return null;
            }
            else {
                // The integer check runs first, so a child id is always paired with parent.
                int? maybe_child_id = AccessibilityAPI.AsInt(interfaceOrChildId);
                if (maybe_child_id != null) {
                    return CreateSafeAccessibleObjectUsingReference(parent, maybe_child_id.Value, referenceObj);
                }
                else {
                    var maybe_iACC = interfaceOrChildId as IAccessible;
                    if (maybe_iACC != null) {
                        return CreateSafeAccessibleObjectUsingReference(maybe_iACC, referenceObj);
                    }
                    else { return null; }
                }
            }
        }

        public IAccessibleObject NavigateFocused() {
            // Focus is asked of AccObj even when this wrapper stands for a child element.
            IAccessible Navigated = AccessibilityAPI.SafeAccFocus(AccObj);
            if (Navigated == null) {
                return null;
            }

            return CreateSafeAccessibleObject(Navigated);
        }

        public bool IsAlive() {
            try {
                //testing liveness by testing window (as it's quick)
                return this.Window != IntPtr.Zero;
            }
            catch { 
                return false; 
            }
        }

        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetClassName(IntPtr hwnd, StringBuilder buffer, int bufferLen);

        /// <summary>
        /// A zero handle has no class and gives false; otherwise the class name from a 20-character
        /// buffer is compared exactly, case-sensitive.
        /// </summary>
        public static bool IsWindowClass(IAccessibleObject acc, string className) {
            var h = acc.Window;
            if (h == IntPtr.Zero)
                return false;
            var sb = new StringBuilder(20);
            GetClassName(h, sb, sb.Capacity);
            return sb.ToString() == className;
                    
        }
        /// <summary>
        /// Walks up parents until there is no parent or the parent's window has class "#32769", and
        /// returns the last object before that stop. Example: self, then A, then B whose parent is
        /// null, returns B. A walk that uses up 100 steps returns null.
        /// </summary>
        public IAccessibleObject NavigateTop() {
            //Sort-off assume it is the first item that contains the window,
            //as it won't return because it reaches the start of the parent
            //Also, check to be make sure it is still doing the job.

            int loops = 0;
            IAccessibleObject Last = this;
            while (loops < 100) {
                loops++;
                IAccessibleObject Parent = Last.NavigateParent();
                if ((Parent == null) || IsWindowClass(Parent, "#32769")) {
                    break;
                }
                Last = Parent;
            }

            if (loops >= 100)
                return null;
            return Last;
        }

        private bool hasChildCount_;
        private int ChildCount_;
        public int ChildCount {
            get {
                if (hasChildCount_)
                    return ChildCount_;

                // The flag is set before counting, so the value stays fixed until reading Children
                // clears it.
                hasChildCount_ = true;

                // A built child list sets the count, so NavigateChild indices agree with that
                // list.
                if (Children_ != null)
                    ChildCount_ = Children_.Count;
                else {
                    IAccessible resolved;
                    resolved = resolve();
                    if (resolved == null) {
                        // A child element with no interface of its own is counted as having no
                        // children.
                        ChildCount_ = 0;
                    } else {
                        ChildCount_ = AccessibilityAPI.SafeAccChildCount(resolved);
                    }
                }

                return ChildCount_;
            }
        }

        public IAccessibleObject NavigateChild(int index) {
            // Indices are checked against ChildCount, which can trigger the count query or come
            // from the cached list.
            if ((index < 0) || (index >= ChildCount))
                return null;

            if (Children_ != null) {
                return Children_[index];
            }
            // MSAA child ids start at 1 (0 means the object itself), so index 0 maps to child id
            // 1.
            if (ChildId == 0)
                return CreateSafeAccessibleObject(AccObj, index + 1);
            else
                return CreateSafeAccessibleObject(resolve(), index + 1);
        }

        /// <summary>
        /// Built once on the first read of Children and then kept; null until then.
        /// </summary>
        private List<IAccessibleObject> Children_;
        /// <summary>
        /// Records whether any listing strategy threw during the last GenerateChildren run.
        /// </summary>
        private bool _GenerateChildrenForceGC;
        public List<IAccessibleObject> Children {
            get {
                if (Children_ == null) {
                    Children_ = GenerateChildren();
                    // Clears the cached count so ChildCount is taken again from the new list.
                    hasChildCount_ = false;
                }
                return Children_;
            }
        }

        /// <summary>
        /// Tries three strategies in turn: AccessibleChildren, then enumerating the interface as
        /// IEnumVARIANT, then FirstChild/Next navigation. An exception is logged and moves to the
        /// next strategy. A non-success result from the first moves on without an exception.
        /// Entries that map to null are dropped, and if every strategy throws, the list is empty.
        /// </summary>
        private List<IAccessibleObject> GenerateChildren() {
            _GenerateChildrenForceGC = false;
            Logger.Log("AccessibleObject", "0:Generate");
            IAccessible resolved;
            resolved = resolve();
            if (resolved == null) {
                return new List<IAccessibleObject>();
            }
            /*******************/
            try {
                var List = new List<IAccessibleObject>();

                int childCount = resolved.accChildCount;
                object[] children = new object[childCount];
                int count; //might not be the same as childCount apparantly.
                int resultEnumerate = AccessibilityAPI.AccessibleChildren(resolved, 0, childCount, children, out count);

                if (resultEnumerate == 0 || resultEnumerate == 1)  //S_OK or S_FALSE.
                {
                    // Loops over the count actually returned, not the requested childCount.
                    for (int i = 0; i != count; i++) {
                        var desc = ChildAccessibilityObject(resolved, children[i], this);
                        if (desc != null) {
                            List.Add(desc);
                        }
                    }
                    return List;
                }
            }
            catch (Exception ex) {
                Logger.Log("AccessibleObject", "1=" + ex.ToString());
                _GenerateChildrenForceGC = true;
            }
            /*******************/
            try {
                var List = new List<IAccessibleObject>();

                // If the interface does not support IEnumVARIANT, the cast throws and control
                // moves to the navigation strategy.
                var enumerate = new EnumerableVARIANTProxy((System.Runtime.InteropServices.ComTypes.IEnumVARIANT)resolved);

                foreach (var variant in enumerate) {
                    var desc = ChildAccessibilityObject(resolved, variant, this);
                    if (desc != null) {
                        List.Add(desc);
                    }
                }
                return List;
            }
            catch (Exception ex) {
                Logger.Log("AccessibleObject", "2:" + ex.ToString());
                _GenerateChildrenForceGC = true;
            }
            /*******************/
            try {
                var List = new List<IAccessibleObject>();

                // The resolved interface is wrapped as a whole object so that FirstChild starts
                // from it; the sibling chain ends when Next returns null.
                var nav = this.CreateSafeAccessibleObject(resolved);
                nav = nav.accNavigate(AccessibleNavigation.FirstChild);

                while (nav != null) {
                    List.Add(nav);
                    nav = nav.accNavigate(AccessibleNavigation.Next);
                }
                return List;
            }
            catch (Exception ex) {
                Logger.Log("AccessibleObject", "3:" + ex.ToString());
                _GenerateChildrenForceGC = true;
            }

            return new List<IAccessibleObject>();
        }

        /// <summary>
        /// A result of child id 0 means the point lies on this object itself and sets sameObject;
        /// any other hit becomes a wrapper through ChildAccessibilityObject.
        /// </summary>
        public IAccessibleObject HitTest(Point point, out bool sameObject) {
            sameObject = false; //assume false unless return value says otherwise;
            IAccessible resolved;
            resolved = resolve();
            if (resolved == null) {
                return null;
            }

            object hit = AccessibilityAPI.SafeAccHitTest(resolved, point);
            if (hit == null) {
                return null;
            }


            int? hit_child_id = AccessibilityAPI.AsInt(hit);
            if (hit_child_id != null && hit_child_id.Value == 0) {
                sameObject = true;
            }

            return ChildAccessibilityObject(resolved, hit, this);
        }

        /// <summary>
        /// Without a resolved interface the handle comes from AccObj with no fallback; with one,
        /// its handle is used, and LastKnownHandle is used only when that handle is Zero.
        /// </summary>
        public IntPtr Window {
            get {
                IAccessible resolved;
                resolved = resolve();
                if (resolved == null) {
                    return AccessibilityAPI.SafeWindowFromAccessibleObject(AccObj);
                } else {
                    var handle = AccessibilityAPI.SafeWindowFromAccessibleObject(resolved);
                    if (handle != IntPtr.Zero)
                        return handle;
                    else {
                        return this.LastKnownHandle;
                    }
                }
            }
        }

        /// <summary>
        /// Each cached property pairs a has-flag with a stored value: the first read calls the API,
        /// and later reads return the stored value even when it is null.
        /// </summary>
        private bool hasDefaultAction_;
        private string accDefaultAction_;

        public string accDefaultAction {
            get {
                if (hasDefaultAction_)
                    return accDefaultAction_;

                hasDefaultAction_ = true;
                accDefaultAction_ = AccessibilityAPI.SafeDefaultAction(AccObj, ChildId);

                return accDefaultAction_;
            }
        }
        private bool hasDescription_;
        private string accDescription_;

        public string accDescription {
            get {
                if (hasDescription_)
                    return accDescription_;

                hasDescription_ = true;
                accDescription_ = AccessibilityAPI.SafeDescription(AccObj, ChildId);

                // _nativeRole is filled only by the accRole getter, so the prefix appears only if
                // accRole was read before the first description read.
                if (_nativeRole != null)
                    accDescription_ = "[NativeRole=" + _nativeRole + "]" + accDescription_; //Customisation - to gain access

                return accDescription_;
            }
        }
        private bool hasHelp_;
        private string accHelp_;

        public string accHelp {
            get {
                if (hasHelp_)
                    return accHelp_;

                hasHelp_ = true;
                accHelp_ = AccessibilityAPI.SafeHelp(AccObj, ChildId);

                return accHelp_;
            }
        }
        private bool hasHelpFile_;
        private string accHelpFile_;

        public string accHelpFile {
            get {
                if (hasHelpFile_)
                    return accHelpFile_;

                hasHelpFile_ = true;
                accHelpFile_ = AccessibilityAPI.SafeHelpFile(AccObj, ChildId);

                return accHelpFile_;
            }
        }

        private bool hasHelpTopic_;
        private int? accHelpTopic_;

        public int? accHelpTopic {
            get {
                if (hasHelpTopic_)
                    return accHelpTopic_;

                hasHelpTopic_ = true;
                accHelpTopic_ = AccessibilityAPI.SafeHelpTopic(AccObj, ChildId);

                return accHelpTopic_;
            }
        }

        private bool hasKeyboardShortcut_;
        private string accKeyboardShortcut_;

        public string accKeyboardShortcut {
            get {
                if (hasKeyboardShortcut_)
                    return accKeyboardShortcut_;

                hasKeyboardShortcut_ = true;
                accKeyboardShortcut_ = AccessibilityAPI.SafeKeyboardShortcut(AccObj, ChildId);

                return accKeyboardShortcut_;
            }
        }
        
        /// <summary>
        /// Name, state and value are not cached and are read from the API on every access.
        /// </summary>
        public string accName {
            get {
                return AccessibilityAPI.SafeName(AccObj, ChildId);
            }
        }

        /// <summary>
        /// The location is scaled for DPI against AccObj's window; a missing location stays null.
        /// </summary>
        public virtual Rectangle? accLocation {
            get {
                Rectangle? rect = AccessibilityAPI.SafeLocation(AccObj, ChildId);
                if (rect != null) {
                    var pw = AccessibilityAPI.SafeWindowFromAccessibleObject(AccObj);
                    return DPIAware.ScaleRectangle(pw, rect.Value);
                } else
                    return null;
            }
        }
        /// <summary>
        /// Filled as an out value by SafeRole during the first accRole read; null until then.
        /// </summary>
        private string _nativeRole;
        private bool hasRole_;
        private AccessibleRole accRole_;

        public AccessibleRole accRole {
            get {
                if (hasRole_)
                    return accRole_;

                hasRole_ = true;
                accRole_ = AccessibilityAPI.SafeRole(AccObj, ChildId, out _nativeRole);

                return accRole_;
            }
        }

        public AccessibleStates accState {
            get {
                return AccessibilityAPI.SafeState(AccObj, ChildId);
            }
        }

        public string accValue {
            get {
                return AccessibilityAPI.SafeValue(AccObj, ChildId);
            }
            set {
                // Writes go straight to the API and are not cached.
                AccessibilityAPI.SafeSetValue(AccObj, ChildId, value);
            }
        }

        public void accSelect(AccessibleSelection selection) {
            AccessibilityAPI.SafeSelect(AccObj, ChildId, selection);
        }

        public void accExecuteDefaultAction() {
            AccessibilityAPI.SafeDoDefaultAction(AccObj, ChildId);
        }
    }
}
