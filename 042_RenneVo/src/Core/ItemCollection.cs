using System;
using System.Collections;
using System.Collections.Generic;

namespace RenneVo.Core
{
    /// <summary>
    /// List of appspace items keyed by ID, the common part of the typed collections (RegWins, snippets, markers,
    /// ClickIts, FindIts, connectors, mappings, ...). It raises Added and Inserted with the item as the sender; each
    /// typed collection raises its own Removed event and binds items to itself when it belongs to an owner. It is an
    /// IList, so XmlSerializer reads and writes it as a plain list of items.
    /// </summary>
    [Serializable]
    public abstract class ItemCollection<T> : IList, ICollection, IEnumerable where T : class
    {
        private readonly List<T> _list = new List<T>();

        /// <summary>
        /// The key an item is found by (ContainsKey, GetByKey, this[string]).
        /// </summary>
        protected abstract string GetKey(T item);

        /// <summary>
        /// Binds the item to this collection (bind true) or releases it (bind false). Collections without an owner do
        /// nothing.
        /// </summary>
        protected virtual void Bind(T item, bool bind)
        {
        }

        /// <summary>
        /// Raises the typed Removed event.
        /// </summary>
        protected virtual void OnRemoved(T item)
        {
        }

        /// <summary>
        /// Raised with the added item as the sender.
        /// </summary>
        public event EventHandler Added;

        /// <summary>
        /// Raised with the inserted item as the sender.
        /// </summary>
        public event InsertedEventHandler Inserted;

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public T this[int index]
        {
            get { return _list[index]; }
            set { _list[index] = value; }
        }

        /// <summary>
        /// Looks up by key and returns null when no item has it.
        /// </summary>
        public T this[string key]
        {
            get { return GetByKey(key); }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }

        public int Add(T value)
        {
            Bind(value, true);
            _list.Add(value);
            if (Added != null)
                Added(value, EventArgs.Empty);
            return _list.Count - 1;
        }

        int IList.Add(object value)
        {
            return Add((T)value);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        public void AddRange(ItemCollection<T> collection)
        {
            AddRange(collection.ToArray());
        }

        public void Insert(int index, T value)
        {
            Bind(value, true);
            _list.Insert(index, value);
            if (Inserted != null)
                Inserted(value, new IndexEventArgs(index));
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        public void Remove(T value)
        {
            int index = IndexOf(value);
            if (index >= 0)
                RemoveAt(index);
        }

        void IList.Remove(object value)
        {
            Remove((T)value);
        }

        public void RemoveAt(int index)
        {
            T item = _list[index];
            _list.RemoveAt(index);
            Bind(item, false);
            OnRemoved(item);
        }

        /// <summary>
        /// Empties the list without raising Removed, as the other collections of this library do.
        /// </summary>
        public void Clear()
        {
            foreach (T item in _list)
                Bind(item, false);
            _list.Clear();
        }

        public bool Contains(T value)
        {
            return _list.Contains(value);
        }

        bool IList.Contains(object value)
        {
            return Contains(value as T);
        }

        public int IndexOf(T value)
        {
            return _list.IndexOf(value);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(value as T);
        }

        public int IndexOfKey(string key)
        {
            // With duplicate keys the lowest index wins.
            return _list.FindIndex(item => item != null && GetKey(item) == key);
        }

        public bool ContainsKey(string key)
        {
            return IndexOfKey(key) >= 0;
        }

        public T GetByKey(string key)
        {
            int index = IndexOfKey(key);
            return index >= 0 ? _list[index] : null;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            CopyTo((T[])array, arrayIndex);
        }

        public T[] ToArray()
        {
            return _list.ToArray();
        }

        /// <summary>
        /// Sorts by the items' own ordering (IComparable), as RwEventCollection does.
        /// </summary>
        public void Sort()
        {
            _list.Sort(Comparer<T>.Default);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Enumerator over the live list; each typed collection derives its typed enumerator from it.
        /// </summary>
        protected class ItemEnumerator : IEnumerator
        {
            private readonly ItemCollection<T> _collection;
            private int _index = -1;

            public ItemEnumerator(ItemCollection<T> collection)
            {
                _collection = collection;
            }

            public T Current
            {
                get { return _collection[_index]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++_index < _collection.Count;
            }

            public void Reset()
            {
                _index = -1;
            }
        }
    }
}
