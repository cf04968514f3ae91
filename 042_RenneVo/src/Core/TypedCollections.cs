using System;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core
{
    // The typed collections of the appspace model, on ItemCollection<T>. A collection that belongs to an owner binds
    // each item it holds to itself (the item's BoundToCollection) and refuses an item bound to another collection.

    /// <summary>
    /// Registered windows of an appspace.
    /// </summary>
    [Serializable]
    public class RegWinCollection : ItemCollection<RegWin>, IRegWinList
    {
        [NonSerialized]
        readonly Appspace _owner;

        public RegWinCollection()
        {
        }

        public RegWinCollection(Appspace owner)
        {
            _owner = owner;
        }

        public Appspace BoundToAppspace
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(RegWin item)
        {
            return item.ID;
        }

        protected override void Bind(RegWin item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(RegWin item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IRegWinEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IRegWinEnumerator
        {
            public Enumerator(RegWinCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Snippets of a registered window.
    /// </summary>
    [Serializable]
    public class SnippetCollection : ItemCollection<Snippet>, ISnippetList
    {
        [NonSerialized]
        readonly RegWin _owner;

        public SnippetCollection()
        {
        }

        public SnippetCollection(RegWin owner)
        {
            _owner = owner;
        }

        public RegWin BoundToRegWin
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with this collection as the sender and the removed item in the arguments.
        /// </summary>
        public event SnippetEventHandler Removed;

        protected override string GetKey(Snippet item)
        {
            return item.ID;
        }

        protected override void Bind(Snippet item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(Snippet item)
        {
            if (Removed != null)
                Removed(this, new SnippetEventArgs(item));
        }

        public ISnippetEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, ISnippetEnumerator
        {
            public Enumerator(SnippetCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Markers of a registered window.
    /// </summary>
    [Serializable]
    public class MarkerCollection : ItemCollection<Marker>, IMarkerList
    {
        [NonSerialized]
        readonly RegWin _owner;

        public MarkerCollection()
        {
        }

        public MarkerCollection(RegWin owner)
        {
            _owner = owner;
        }

        public RegWin BoundToRegWin
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with this collection as the sender and the removed item in the arguments.
        /// </summary>
        public event MarkerEventHandler Removed;

        protected override string GetKey(Marker item)
        {
            return item.ID;
        }

        protected override void Bind(Marker item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(Marker item)
        {
            if (Removed != null)
                Removed(this, new MarkerEventArgs(item));
        }

        public IMarkerEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IMarkerEnumerator
        {
            public Enumerator(MarkerCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// ClickIts of a registered window.
    /// </summary>
    [Serializable]
    public class ClickItCollection : ItemCollection<ClickIt>, IClickItList
    {
        [NonSerialized]
        readonly RegWin _owner;

        public ClickItCollection()
        {
        }

        public ClickItCollection(RegWin owner)
        {
            _owner = owner;
        }

        public RegWin BoundToRegWin
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with this collection as the sender and the removed item in the arguments.
        /// </summary>
        public event ClickItEventHandler Removed;

        protected override string GetKey(ClickIt item)
        {
            return item.ID;
        }

        protected override void Bind(ClickIt item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(ClickIt item)
        {
            if (Removed != null)
                Removed(this, new ClickItEventArgs(item));
        }

        public IClickItEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IClickItEnumerator
        {
            public Enumerator(ClickItCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// FindIts of a registered window.
    /// </summary>
    [Serializable]
    public class FindItCollection : ItemCollection<FindIt>, IFindItList
    {
        [NonSerialized]
        readonly RegWin _owner;

        public FindItCollection()
        {
        }

        public FindItCollection(RegWin owner)
        {
            _owner = owner;
        }

        public RegWin BoundToRegWin
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with this collection as the sender and the removed item in the arguments.
        /// </summary>
        public event FindItEventHandler Removed;

        protected override string GetKey(FindIt item)
        {
            return item.ID;
        }

        protected override void Bind(FindIt item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(FindIt item)
        {
            if (Removed != null)
                Removed(this, new FindItEventArgs(item));
        }

        public IFindItEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IFindItEnumerator
        {
            public Enumerator(FindItCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// XModel mappings of a registered window.
    /// </summary>
    [Serializable]
    public class MappingCollection : ItemCollection<Mapping>, IXModelList
    {
        [NonSerialized]
        readonly RegWin _owner;

        public MappingCollection()
        {
        }

        public MappingCollection(RegWin owner)
        {
            _owner = owner;
        }

        public RegWin BoundToRegWin
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(Mapping item)
        {
            return item.ID;
        }

        protected override void Bind(Mapping item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(Mapping item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IXModelEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IXModelEnumerator
        {
            public Enumerator(MappingCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Elements of a mapping; an element's ID is its key.
    /// </summary>
    [Serializable]
    public class MappingElementCollection : ItemCollection<MappingElement>, IMappingCollectionElementList
    {
        [NonSerialized]
        readonly Mapping _owner;

        public MappingElementCollection()
        {
        }

        public MappingElementCollection(Mapping owner)
        {
            _owner = owner;
        }

        public Mapping BoundToMapping
        {
            get { return _owner; }
        }

        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(MappingElement item)
        {
            return item.ID;
        }

        protected override void Bind(MappingElement item, bool bind)
        {
            if (_owner == null)
                return;
            if (bind)
            {
                if (item.BoundToCollection != null && item.BoundToCollection != this)
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
                item.BoundToCollection = this;
            }
            else if (item.BoundToCollection == this)
                item.BoundToCollection = null;
        }

        protected override void OnRemoved(MappingElement item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IMappingCollectionElementEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IMappingCollectionElementEnumerator
        {
            public Enumerator(MappingElementCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Connectors of an appspace (or the global ones).
    /// </summary>
    [Serializable]
    public class ConnectorCollection : ItemCollection<Connector>, IConnectorList
    {
        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(Connector item)
        {
            return item.ID;
        }

        protected override void OnRemoved(Connector item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IConnectorEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IConnectorEnumerator
        {
            public Enumerator(ConnectorCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Configuration values, keyed by ConfigData.AssembleKey(owner, element).
    /// </summary>
    [Serializable]
    public class ConfigDataCollection : ItemCollection<ConfigData>, IConfigList
    {
        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(ConfigData item)
        {
            return item.Key;
        }

        protected override void OnRemoved(ConfigData item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IConfigEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IConfigEnumerator
        {
            public Enumerator(ConfigDataCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Captions shown in a choice grid.
    /// </summary>
    [Serializable]
    public class StringHolderCollection : ItemCollection<StringHolder>, IStringHolderList
    {
        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(StringHolder item)
        {
            return item.Value;
        }

        protected override void OnRemoved(StringHolder item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IStringHolderEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IStringHolderEnumerator
        {
            public Enumerator(StringHolderCollection collection)
                : base(collection)
            {
            }
        }
    }

    /// <summary>
    /// Child links of a screen link, keyed by path.
    /// </summary>
    [Serializable]
    public class ScreenLinkCollection : ItemCollection<ScreenLink>, IScreenLinkList
    {
        /// <summary>
        /// Raised with the removed item as the sender.
        /// </summary>
        public event EventHandler Removed;

        protected override string GetKey(ScreenLink item)
        {
            return item.Path;
        }

        protected override void OnRemoved(ScreenLink item)
        {
            if (Removed != null)
                Removed(item, EventArgs.Empty);
        }

        public IScreenLinkEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private sealed class Enumerator : ItemEnumerator, IScreenLinkEnumerator
        {
            public Enumerator(ScreenLinkCollection collection)
                : base(collection)
            {
            }
        }
    }
}
