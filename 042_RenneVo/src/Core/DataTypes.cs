/*
 * Declares the core types that other code implements or switches on: three enums with fixed
 * integer values, delegate signatures for events and invocation, and a set of interfaces. Most
 * interfaces come in groups of three per element type. Each group has a collection interface with
 * a count, a synchronization root, CopyTo and a typed enumerator, then that enumerator, then a
 * list interface that extends the collection with indexing and editing. The other interfaces each
 * describe one service, such as configuration storage, connector management, extract and paste, a
 * storage folder or trace output. Nothing here holds state or runs code, so all behaviour comes
 * from the implementing classes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Parsing.LLParser;
using RenneVo.Core.FindIts;
using RenneVo.DMS;
using RenneVo.Scripting;
using Point=System.Drawing.Point;

namespace RenneVo.Core
{
    #region "enums"

    /// <summary>
    /// Every member has an explicit value, so the numbers stay the same if members are reordered.
    /// None is 0, so a field or array slot of this type that was never assigned reads as None.
    /// </summary>
    public enum AccessPrivilege
    {
        None = 0,
        ExtractOnly = 1,
        ExtractPaste = 2,
        PasteOnly = 3
    }

    /// <summary>
    /// Unlike AccessPrivilege, None here is 2 rather than 0. A default-initialized AutomationType
    /// therefore reads as BotAutomation, not None.
    /// </summary>
    public enum AutomationType
    {
        BotAutomation = 0,
        UserAutomation = 1,
        None = 2
    }

    /// <summary>
    /// Values run without gaps from 0 to 12. Casting an integer outside that range to this type
    /// does not throw; it yields an unnamed value that matches no member, so a switch over this
    /// type falls to its default branch.
    /// </summary>
    public enum BlockConfigType
    {
        TEXT = 0,
        BOOLEAN = 1,
        NUMBER = 2,
        LIST = 3,
        SCREEN = 4,
        ELEMENT = 5,
        VARIABLEBUCKET = 6,
        MULTIPLEELEMENTS = 7,
        MULTIPLESCREENS = 8,
        VARIABLETOELEMENTMAPPING = 9,
        VARIABLEKEY = 10,
        MULTIPLEVARIABLEKEYS = 11,
        USERSECUREVALUE = 12
    }

    #endregion

    #region "Delegates"

    /// <summary>
    /// The event signatures use the usual sender-plus-arguments shape, except DebugProgressHandler,
    /// which passes its message as a plain string rather than an EventArgs type.
    /// </summary>
    public delegate void ChangeHandler(object sender, ChangeArgs e);
    public delegate void ClickItEventHandler(object sender, ClickItEventArgs args);
    public delegate void DebugProgressHandler(object sender, string message);
    /// <summary>
    /// Takes the target and its arguments as an object array and returns the result as object.
    /// Value-type arguments and results are therefore boxed on each call.
    /// </summary>
    public delegate object FastInvokeHandler(object target, object[] paramters);
    public delegate void FindItEventHandler(object sender, FindItEventArgs args);
    /// <summary>
    /// This attribute applies only to HilighterTrackingEventHandler, not to the delegates declared
    /// above it.
    /// </summary>
    [Serializable]
    public delegate void HilighterTrackingEventHandler(object sender, HilighterTrackingEventArgs e);

    #endregion

    #region "OtherInterfaces"

    public interface IActionCodeTemplateProvider
    {
        ScriptCodeTemplate[] GetActionCodeTemplates();
    }

    /// <summary>
    /// Pairs an identifier and a display label with a way to produce the NodeLink for the anchored
    /// item. Only getters are declared, so through this interface an anchor can be read but not
    /// changed.
    /// </summary>
    public interface IAnchor
    {
        string AnchorID { get; }

        string AnchorDisplayName { get; }

        NodeLink GetNodeLink();
    }

    /// <summary>
    /// Lookups are keyed by a URI string. IsCached lets a caller test for presence before
    /// GetAppspace; what GetAppspace returns for a URI that is not cached is left to the
    /// implementation.
    /// </summary>
    public interface IAppspaceCache
    {
        bool IsCached(string uri);

        Appspace GetAppspace(string uri);

        Appspace[] GetAppspaces();
    }

    /// <summary>
    /// Typed counterpart of System.Collections.ICollection for Appspace. It keeps the same member
    /// names, but CopyTo takes an Appspace array and GetEnumerator returns IAppspaceEnumerator. It
    /// does not derive from ICollection or IEnumerable, so an implementation fits where those
    /// interfaces are expected only if it declares them as well.
    /// </summary>
    public interface IAppspaceCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        /// <summary>
        /// SyncRoot and IsSynchronized mirror the locking members of ICollection. The interface
        /// does no locking itself, so thread safety depends on the implementation and on callers
        /// locking on SyncRoot.
        /// </summary>
        object SyncRoot { get; }

        void CopyTo(Appspace[] array, int arrayIndex);

        IAppspaceEnumerator GetEnumerator();
    }

    /// <summary>
    /// Same shape as System.Collections.IEnumerator, but Current is typed as Appspace. Because C#
    /// foreach binds to any GetEnumerator/MoveNext/Current pattern, a foreach over an
    /// IAppspaceCollection yields Appspace items without casts.
    /// </summary>
    public interface IAppspaceEnumerator
    {
        Appspace Current { get; }

        bool MoveNext();

        void Reset();
    }

    /// <summary>
    /// Adds the indexing and editing members of System.Collections.IList, typed to Appspace. Add
    /// returns an int, in the same shape as IList.Add.
    /// </summary>
    public interface IAppspaceList : IAppspaceCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        Appspace this[int index] { get; set; }

        int Add(Appspace value);

        void Clear();

        bool Contains(Appspace value);

        int IndexOf(Appspace value);

        void Insert(int index, Appspace value);

        /// <summary>
        /// Remove takes the element to remove, while RemoveAt takes its position, so both ways of
        /// removing are available.
        /// </summary>
        void Remove(Appspace value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// The ClickIt, ConfigData, Connector, FindIt and later groups repeat the Appspace pattern of
    /// collection, enumerator and list, each with its own element type.
    /// </summary>
    public interface IClickItCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(ClickIt[] array, int arrayIndex);

        IClickItEnumerator GetEnumerator();
    }

    public interface IClickItEnumerator
    {
        ClickIt Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IClickItList : IClickItCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        ClickIt this[int index] { get; set; }

        int Add(ClickIt value);

        void Clear();

        bool Contains(ClickIt value);

        int IndexOf(ClickIt value);

        void Insert(int index, ClickIt value);

        void Remove(ClickIt value);

        void RemoveAt(int index);
    }

    public interface IConfigDataCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(ConfigData[] array, int arrayIndex);

        IConfigEnumerator GetEnumerator();
    }

    public interface IConfigEnumerator
    {
        ConfigData Current { get; }

        bool MoveNext();

        void Reset();
    }

    /// <summary>
    /// IConfigList extends IConfigDataCollection, whose enumerator is IConfigEnumerator, so this
    /// group's three names do not share one prefix as the other groups do.
    /// </summary>
    public interface IConfigList : IConfigDataCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        ConfigData this[int index] { get; set; }

        int Add(ConfigData value);

        void Clear();

        bool Contains(ConfigData value);

        int IndexOf(ConfigData value);

        void Insert(int index, ConfigData value);

        void Remove(ConfigData value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// Values are addressed by two string keys, an action key and an id, and are read and written
    /// as strings, so callers convert any other type themselves.
    /// </summary>
    public interface IConfigStorage
    {
        string GetParameterValue(string actionKey, string id);

        void SetParameterValue(string actionKey, string id, string value);
    }

    public interface IConnectorCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(Connector[] array, int arrayIndex);

        IConnectorEnumerator GetEnumerator();
    }

    public interface IConnectorEnumerator
    {
        Connector Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IConnectorList : IConnectorCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        Connector this[int index] { get; set; }

        int Add(Connector value);

        void Clear();

        bool Contains(Connector value);

        int IndexOf(Connector value);

        void Insert(int index, Connector value);

        void Remove(Connector value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// ComVisible(false) keeps this interface out of the COM type library even when the assembly
    /// itself is marked COM-visible.
    /// </summary>
    [ComVisible(false)]
    public interface IConnectorManager
    {
        ConnectorCollection GlobalConnectors { get; }

        Connector ConnectorImport();

        Connector ConnectorImport(string fileName);

        void ConnectorRemove(Connector c);

        void ConnectorRefresh(Connector connector);

        void ConnectorAdd(Connector connector);
    }

    public interface IConnectorMessageProvider
    {
        void ShowConnectorMessage(string message);
    }

    /// <summary>
    /// Extract and Paste each come as overloads that differ in how much result detail they give
    /// back. The options are a bool success flag, that flag plus an out message, or, for the
    /// parameterless Extract, the data itself as the return value.
    /// </summary>
    public interface IExtractPastable
    {
        bool Paste(string data);

        bool Paste(string data, out string resultMessage);

        int GetPasteTimeout();

        bool Extract(out string data, out string resultMessage);

        bool Extract(out string data);

        string Extract();

        /// <summary>
        /// Extract and paste each have two separate boolean properties, so an implementation can
        /// answer each one on its own.
        /// </summary>
        bool IsExtractAllowed { get; }

        bool IsExtractable { get; }

        bool IsPasteAllowed { get; }

        bool IsPasteable { get; }

        string Key { get; }
    }

    public interface IFindItCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(FindIt[] array, int arrayIndex);

        IFindItEnumerator GetEnumerator();
    }

    public interface IFindItEnumerator
    {
        FindIt Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IFindItList : IFindItCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        FindIt this[int index] { get; set; }

        int Add(FindIt value);

        void Clear();

        bool Contains(FindIt value);

        int IndexOf(FindIt value);

        void Insert(int index, FindIt value);

        void Remove(FindIt value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// Exposes its RegWin entries as an array and takes an action key as a string for
    /// ExecuteActionAlert.
    /// </summary>
    public interface IMagicButton
    {
        RegWin[] RegWins { get; }

        void DropDown();

        void ExecuteActionAlert(string ActionKey);
    }

    public interface IMagicButtonManagerProxy
    {
        void ButtonsOff();

        void ButtonsOn();
    }

    public interface IMappingCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(Mapping[] array, int arrayIndex);

        IXModelEnumerator GetEnumerator();
    }

    /// <summary>
    /// This group types its members as MappingElement rather than by the group's own name.
    /// </summary>
    public interface IMappingCollectionElementCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(MappingElement[] array, int arrayIndex);

        IMappingCollectionElementEnumerator GetEnumerator();
    }

    public interface IMappingCollectionElementEnumerator
    {
        MappingElement Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IMappingCollectionElementList : IMappingCollectionElementCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        MappingElement this[int index] { get; set; }

        int Add(MappingElement value);

        void Clear();

        bool Contains(MappingElement value);

        int IndexOf(MappingElement value);

        void Insert(int index, MappingElement value);

        void Remove(MappingElement value);

        void RemoveAt(int index);
    }

    public interface IMarkerCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(Marker[] array, int arrayIndex);

        IMarkerEnumerator GetEnumerator();
    }

    public interface IMarkerEnumerator
    {
        Marker Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IMarkerList : IMarkerCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        Marker this[int index] { get; set; }

        int Add(Marker value);

        void Clear();

        bool Contains(Marker value);

        int IndexOf(Marker value);

        void Insert(int index, Marker value);

        void Remove(Marker value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// The DebugNode group follows the same collection, enumerator and list pattern, with element
    /// type DebugNode.
    /// </summary>
    public interface INodeDebugCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(DebugNode[] array, int arrayIndex);

        INodeDebugEnumerator GetEnumerator();
    }

    public interface INodeDebugEnumerator
    {
        DebugNode Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface INodeDebugList : INodeDebugCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        DebugNode this[int index] { get; set; }

        int Add(DebugNode value);

        void Clear();

        bool Contains(DebugNode value);

        int IndexOf(DebugNode value);

        void Insert(int index, DebugNode value);

        void Remove(DebugNode value);

        void RemoveAt(int index);
    }

    public interface INodeLinkCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(NodeLink[] array, int arrayIndex);

        INodeLinkEnumerator GetEnumerator();
    }

    public interface INodeLinkEnumerator
    {
        NodeLink Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface INodeLinkList : INodeLinkCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        NodeLink this[int index] { get; set; }

        int Add(NodeLink value);

        void Clear();

        bool Contains(NodeLink value);

        int IndexOf(NodeLink value);

        void Insert(int index, NodeLink value);

        void Remove(NodeLink value);

        void RemoveAt(int index);
    }

    public interface IParticipantCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(Participant[] array, int arrayIndex);

        IParticipantEnumerator GetEnumerator();
    }

    public interface IParticipantEnumerator
    {
        Participant Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IParticipantList : IParticipantCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        Participant this[int index] { get; set; }

        int Add(Participant value);

        void Clear();

        bool Contains(Participant value);

        int IndexOf(Participant value);

        void Insert(int index, Participant value);

        void Remove(Participant value);

        void RemoveAt(int index);
    }

    public interface IPathItemCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(PathItem[] array, int arrayIndex);

        IPathItemEnumerator GetEnumerator();
    }

    public interface IPathItemEnumerator
    {
        PathItem Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IPathItemList : IPathItemCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        PathItem this[int index] { get; set; }

        int Add(PathItem value);

        void Clear();

        bool Contains(PathItem value);

        int IndexOf(PathItem value);

        void Insert(int index, PathItem value);

        void Remove(PathItem value);

        void RemoveAt(int index);
    }

    public interface IPathSubstitutionCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(PathSubstitution[] array, int arrayIndex);

        IPathSubstitutionEnumerator GetEnumerator();
    }

    public interface IPathSubstitutionEnumerator
    {
        PathSubstitution Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IPathSubstitutionList : IPathSubstitutionCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        PathSubstitution this[int index] { get; set; }

        int Add(PathSubstitution value);

        void Clear();

        bool Contains(PathSubstitution value);

        int IndexOf(PathSubstitution value);

        void Insert(int index, PathSubstitution value);

        void Remove(PathSubstitution value);

        void RemoveAt(int index);
    }

    public interface IRegWinCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(RegWin[] array, int arrayIndex);

        IRegWinEnumerator GetEnumerator();
    }

    public interface IRegWinEnumerator
    {
        RegWin Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IRegWinList : IRegWinCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        RegWin this[int index] { get; set; }

        int Add(RegWin value);

        void Clear();

        bool Contains(RegWin value);

        int IndexOf(RegWin value);

        void Insert(int index, RegWin value);

        void Remove(RegWin value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// RegWin can only be set here; the interface gives no way to read back the value that was
    /// assigned.
    /// </summary>
    public interface IRwEditorControl
    {
        RegWin RegWin { set; }

        void Clear();
    }

    public interface IRwEventCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(RwEvent[] array, int arrayIndex);

        IRwEventEnumerator GetEnumerator();
    }

    public interface IRwEventEnumerator
    {
        RwEvent Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IRwEventList : IRwEventCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        RwEvent this[int index] { get; set; }

        int Add(RwEvent value);

        void Clear();

        bool Contains(RwEvent value);

        int IndexOf(RwEvent value);

        void Insert(int index, RwEvent value);

        void Remove(RwEvent value);

        void RemoveAt(int index);
    }

    public interface IScreenLinkCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        /// <summary>
        /// This group names its element type with the full RenneVo.Scripting.Connectors.ScreenLink
        /// namespace rather than through a using directive.
        /// </summary>
        void CopyTo(RenneVo.Scripting.Connectors.ScreenLink[] array, int arrayIndex);

        IScreenLinkEnumerator GetEnumerator();
    }

    public interface IScreenLinkEnumerator
    {
        RenneVo.Scripting.Connectors.ScreenLink Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IScreenLinkList : IScreenLinkCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        RenneVo.Scripting.Connectors.ScreenLink this[int index] { get; set; }

        int Add(RenneVo.Scripting.Connectors.ScreenLink value);

        void Clear();

        bool Contains(RenneVo.Scripting.Connectors.ScreenLink value);

        int IndexOf(RenneVo.Scripting.Connectors.ScreenLink value);

        void Insert(int index, RenneVo.Scripting.Connectors.ScreenLink value);

        void Remove(RenneVo.Scripting.Connectors.ScreenLink value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// A ScreenLink is looked up by three string IDs in this order: appspace ID, regWin ID, snippet
    /// ID.
    /// </summary>
    public interface IScreenLinkProvider
    {
        RenneVo.Scripting.Connectors.ScreenLink GetScreenLink(string appspaceID, string regWinID, string snippetID);
    }

    /// <summary>
    /// Form is read-only, while TrayIcon can be both read and replaced, next to the HideTarget and
    /// ShowTarget calls.
    /// </summary>
    public interface ISleepTarget
    {
        Form Form { get; }

        void HideTarget();

        void ShowTarget();

        System.Drawing.Icon TrayIcon { get; set; }
    }

    public interface ISnippetCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(Snippet[] array, int arrayIndex);

        ISnippetEnumerator GetEnumerator();
    }

    public interface ISnippetEnumerator
    {
        Snippet Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface ISnippetList : ISnippetCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        Snippet this[int index] { get; set; }

        int Add(Snippet value);

        void Clear();

        bool Contains(Snippet value);

        int IndexOf(Snippet value);

        void Insert(int index, Snippet value);

        void Remove(Snippet value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// Items are named by strings. Add comes as one overload taking a byte array and one taking a
    /// path string, and both report success as a bool. Remove and Rename return nothing.
    /// </summary>
    public interface IStorageFolder
    {
        string[] Items { get; }

        bool Add(string itemName, byte[] o);

        bool Add(string itemName, string path);

        byte[] GetItemBytes(string itemName);

        System.Drawing.Image GetImage(string itemName);

        void Remove(string itemName);

        void Rename(string oldName, string newName);
    }

    public interface IStringHolderCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(StringHolder[] array, int arrayIndex);

        IStringHolderEnumerator GetEnumerator();
    }

    public interface IStringHolderEnumerator
    {
        StringHolder Current { get; }

        bool MoveNext();

        void Reset();
    }

    public interface IStringHolderList : IStringHolderCollection
    {
        bool IsFixedSize { get; }

        bool IsReadOnly { get; }

        StringHolder this[int index] { get; set; }

        int Add(StringHolder value);

        void Clear();

        bool Contains(StringHolder value);

        int IndexOf(StringHolder value);

        void Insert(int index, StringHolder value);

        void Remove(StringHolder value);

        void RemoveAt(int index);
    }

    /// <summary>
    /// Each message carries a category string alongside its text.
    /// </summary>
    public interface ITraceViewer
    {
        void AddMessage(string message, string category);
    }

    /// <summary>
    /// The Win32Window group declares a collection and an enumerator but no list interface, so this
    /// file gives no indexed or editable view of it.
    /// </summary>
    public interface IWin32WindowCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        void CopyTo(Win32Window[] array, int arrayIndex);

        IWin32WindowEnumerator GetEnumerator();
    }

    public interface IWin32WindowEnumerator
    {
        Win32Window Current { get; }

        bool MoveNext();

        void Reset();
    }

    #endregion
}
