using System;
using System.Collections;
using RenneVo.Logging;
using RenneVo.AccessibleObject;

namespace RenneVo.Core
{

    /// <summary>
    /// Windows List.
    /// </summary>
    public interface IWin32WindowList : IWin32WindowCollection
    {
        /// <summary>
        /// Get or set the element at the specified index.
        /// </summary>
        Win32Window this[int index] { get; set; }

        /// <summary>
        /// Add an new element to the collection.
        /// </summary>
        int Add(Win32Window value);

        /// <summary>
        /// Delete all elements and empty the collection.
        /// </summary>
        void Clear();

        /// <summary>
        /// Does the collection contains the specified element.
        /// </summary>
        bool Contains(Win32Window value);

        /// <summary>
        /// Return the index of the element.
        /// </summary>
        int IndexOf(Win32Window value);

        /// <summary>
        /// Insert a new element at the specified index.
        /// </summary>
        void Insert(int index, Win32Window value);

        /// <summary>
        /// Remove the specified element.
        /// </summary>
        void Remove(Win32Window value);

        /// <summary>
        /// Remove the element at the specified index.
        /// </summary>
        void RemoveAt(int index);

        /// <summary>
        /// Is the collection of a fixed size.
        /// </summary>
        /// <remarks>
        /// If this value is True then
        /// the Add, Insert, Remove and
        /// RemoveAt methods will throw an
        /// exception.
        /// </remarks>
        bool IsFixedSize { get; }

        /// <summary>
        /// Is the collection in read-only mode.
        /// </summary>
        bool IsReadOnly { get; }
    }

    /// <summary>
    /// XModel Item Enumerator.
    /// </summary>
    public interface IXModelEnumerator
    {
        /// <summary>
        /// Current item in the enumeration.
        /// </summary>
        Mapping Current { get; }

        /// <summary>
        /// Move to the next item in the enumeration.
        /// </summary>
        bool MoveNext();

        /// <summary>
        /// Reset the enumerator.
        /// </summary>
        void Reset();

    }

    /// <summary>
    /// XModel List.
    /// </summary>
    public interface IXModelList : IMappingCollection
    {
        /// <summary>
        /// Get or set the element at the specified index.
        /// </summary>
        Mapping this[int index] { get; set; }

        /// <summary>
        /// Add an new element to the collection.
        /// </summary>
        int Add(Mapping value);

        /// <summary>
        /// Delete all elements and empty the collection.
        /// </summary>
        void Clear();

        /// <summary>
        /// Does the collection contains the specified element.
        /// </summary>
        bool Contains(Mapping value);

        /// <summary>
        /// Return the index of the element.
        /// </summary>
        int IndexOf(Mapping value);

        /// <summary>
        /// Insert a new element at the specified index.
        /// </summary>
        void Insert(int index, Mapping value);

        /// <summary>
        /// Remove the specified element.
        /// </summary>
        void Remove(Mapping value);

        /// <summary>
        /// Remove the element at the specified index.
        /// </summary>
        void RemoveAt(int index);

        /// <summary>
        /// Is the collection of a fixed size.
        /// </summary>
        /// <remarks>
        /// If this value is True then
        /// the Add, Insert, Remove and
        /// RemoveAt methods will throw an
        /// exception.
        /// </remarks>
        bool IsFixedSize { get; }

        /// <summary>
        /// Is the collection in read-only mode.
        /// </summary>
        bool IsReadOnly { get; }
    }

    /// <summary>
    /// Icon Size values.
    /// </summary>
    public enum IconSize : uint
    {
        /// <summary>
        /// Large Icon Size.
        /// </summary>
        Large = 0,

        /// <summary>
        /// Small Icon Size.
        /// </summary>
        Small = 1,

    }

    /// <summary>
    /// Inserted Event
    /// arguments.
    /// </summary>
    public delegate void InsertedEventHandler(Object sender, IndexEventArgs e);

    /// <summary>
    /// MKA Mouse Activity
    /// Event arguments.
    /// </summary>
    public delegate void MKAMouseActivityEventHandler(Object sender, MKAMouseEventArgs e);

    /// <summary>
    /// Marker
    /// Event arguments.
    /// </summary>
    public delegate void MarkerEventHandler(Object sender, MarkerEventArgs e);

    /// <summary>
    /// Marker Types values.
    /// </summary>
    public enum MarkerTypes : int
    {
        /// <summary>
        /// Condition for RegWin Marker Type.
        /// </summary>
        ConditionForRegWin = 0,

        /// <summary>
        /// Condition for Action Launch Marker Type.
        /// </summary>
        ConditionForActionLaunch = 1,

        /// <summary>
        /// Anchor Marker Type.
        /// </summary>
        Anchor = 2,

        /// <summary>
        /// The names the marker editor uses for the same three types ("Condition For RegWin Recognition",
        /// "Condition For Action Launch", "Anchor For Path Optimization").
        /// </summary>
        ValidatorMarker = ConditionForRegWin,
        RequiredMarker = ConditionForActionLaunch,
        AQuickRescanOfThisPathIsRequired = Anchor,

    }

    /// <summary>
    /// Mouse
    /// Event arguments.
    /// </summary>
    public delegate void MouseEventHandlerExt(Object sender, WindowsHook.MouseEventExtArgs e);

    /// <summary>
    /// Node Attribute values.
    /// </summary>
    public enum NodeAttribute : int
    {
        /// <summary>
        /// None Node Attribute.
        /// </summary>
        None = 0,

        /// <summary>
        /// Name Node Attribute.
        /// </summary>
        Name = 1,

        /// <summary>
        /// Value Node Attribute.
        /// </summary>
        Value = 2,

        /// <summary>
        /// Description Node Attribute.
        /// </summary>
        Description = 3,

        /// <summary>
        /// Class Node Attribute.
        /// </summary>
        Class = 4,

        /// <summary>
        /// Visible Node Attribute.
        /// </summary>
        Visible = 5,

        /// <summary>
        /// Available Node Attribute.
        /// </summary>
        Available = 6,

        /// <summary>
        /// Blocked Node Attribute.
        /// </summary>
        Blocked = 7,

        /// <summary>
        /// Focused Node Attribute.
        /// </summary>
        Focused = 8,

        /// <summary>
        /// Action Node Attribute.
        /// </summary>
        Action = 9,

        /// <summary>
        /// Selected Node Attribute.
        /// </summary>
        Selected = 10,

        /// <summary>
        /// Protected Node Attribute.
        /// </summary>
        Protected = 11,

        /// <summary>
        /// ReadOnly Node Attribute.
        /// </summary>
        ReadOnly = 12,

        /// <summary>
        /// Checked Node Attribute.
        /// </summary>
        Checked = 13,

        /// <summary>
        /// Focusable Node Attribute.
        /// </summary>
        Focusable = 14,

        /// <summary>
        /// Collapsed Node Attribute.
        /// </summary>
        Collapsed = 15,

        /// <summary>
        /// Custom Condition Node Attribute.
        /// </summary>
        CustomCondition = 16,

        /// <summary>
        /// Image Anchor Visible Node Attribute: the anchor's image is found on the screen.
        /// </summary>
        IsImageAnchorVisible = 17,

    }

    /// <summary>
    /// Node Comparer values.
    /// </summary>
    public enum NodeComparer : int
    {
        /// <summary>
        /// None Node Comparer.
        /// </summary>
        None = 0,

        /// <summary>
        /// Equals Node Comparer.
        /// </summary>
        Equals = 1,

        /// <summary>
        /// Regex Node Comparer.
        /// </summary>
        Regex = 2,

        /// <summary>
        /// Immutable Node Comparer.
        /// </summary>
        Immutable = 3,

    }

    /// <summary>
    /// RegWin Scan Result values.
    /// </summary>
    public enum RegWinScanResult : int
    {
        /// <summary>
        /// Not Found RegWin Scan Result.
        /// </summary>
        NotFound = 0,

        /// <summary>
        /// Found RegWin Scan Result.
        /// </summary>
        Found = 1,

        /// <summary>
        /// Confirmed RegWin Scan Result.
        /// </summary>
        Confirmed = 2,

        /// <summary>
        /// Lost RegWin Scan Result.
        /// </summary>
        Lost = 3,

        /// <summary>
        /// Changed RegWin Scan Result.
        /// </summary>
        Changed = 4,

    }

    /// <summary>
    /// RW Event
    /// Event arguments.
    /// </summary>
    public delegate void RwEventEventHandler(Object sender, RwEventEventArgs args);

    /// <summary>
    /// Snippet
    /// Event arguments.
    /// </summary>
    public delegate void SnippetEventHandler(Object sender, SnippetEventArgs args);

    /// <summary>
    /// User Automation Type values.
    /// </summary>
    public enum UserAutomationType : int
    {
        /// <summary>
        /// Magic Button User Automation Type.
        /// </summary>
        MagicButton = 0,

        /// <summary>
        /// Index Panel User Automation Type.
        /// </summary>
        IndexPanel = 1,

        /// <summary>
        /// None User Automation Type.
        /// </summary>
        None = 2,

    }
}
