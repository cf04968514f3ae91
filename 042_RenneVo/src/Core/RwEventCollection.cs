/*
 * Stores RwEvent items in a growable array, along with a live count and a version number that
 * changing operations bump so that open enumerators fail after a change. Items are found by
 * equality through Array methods or by ID through a linear scan. When the list is bound to a
 * RegWin, Add marks each item as belonging to this list and refuses items already bound elsewhere.
 * Add, Insert and RemoveAt raise events. Static factories return private subclasses that wrap an
 * existing list as read-only, lock-guarded or duplicate-free, and forward to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    /// <summary>
    /// Represents a mutable collection of Reweb events and a set of methods for managing those events.
    /// </summary>
    [XmlInclude(typeof(RwEventShortcut))]
    [XmlInclude(typeof(RwEventLogger))]
    [Serializable()]
    public class RwEventCollection : IRwEventList, IList, ICollection, IEnumerable
    {
        /// <summary>
        /// Serves only as a marker argument, so that the wrapper subclasses can reach a base
        /// constructor that allocates no array of their own.
        /// </summary>
        private enum Tag
        {
            Default,
        }

        // Synopsis:
        // This is a simple implementation of IList: a mutable collection of
        // objects indexable by an integer.  This version uses an array as the
        // underlying container for list items and adaptively resizes it.  It
        // also provides a readonly list, a synchronized list, and a unique list.
        //

        private const int _defaultCapacity = 16;
        /// <summary>
        /// Slots 0 to _count-1 hold the items. Later slots stay null because Clear, RemoveAt and
        /// RemoveRange null out vacated slots, and resizing copies only the live prefix.
        /// </summary>
        private RwEvent[] _array;
        /// <summary>
        /// Number of live items, kept at or below _array.Length. Add returns its old value as the
        /// new item's index.
        /// </summary>
        private int _count;
        /// <summary>
        /// Enumerator snapshots this value and compares it on MoveNext, Reset and Current. Capacity
        /// changes do not bump it, so growing or trimming the array leaves open enumerators valid.
        /// </summary>
        [NonSerialized()]
        private int _version;

        /// <summary>
        /// Leaves _array null. The wrapper subclasses that use this constructor override the
        /// members they need so that those members reach the wrapped list instead.
        /// </summary>
        private RwEventCollection(Tag tag)
        {
            tag.ToString();	// Prevent C# compiler from complainining about unused argument.
        }

        /// <summary>
        /// Starts with 16 empty slots, so the first 16 adds need no resize.
        /// </summary>
        public RwEventCollection()
        {
            _array = new RwEvent[_defaultCapacity];
        }

        /// <summary>
        /// Set only by the RegWin constructor and by Clone. While it is non-null, Add claims each
        /// item for this list.
        /// </summary>
        RegWin _boundToRegWin = null;

        public RegWin BoundToRegWin { get { return _boundToRegWin; } }

        public RwEventCollection(RegWin boundToRegWin)
            : this()
        {
            _boundToRegWin = boundToRegWin;
        }

        /// <summary>
        /// A capacity of 0 is allowed. The first Add then grows the array to the default 16 through
        /// EnsureCapacity.
        /// </summary>
        public RwEventCollection(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");

            _array = new RwEvent[capacity];
        }

        /// <summary>
        /// Sizes the array to the source count and adds the same item references one by one. It
        /// does not copy the RegWin binding, so Add skips the binding step here. An empty source
        /// leaves a zero-length array.
        /// </summary>
        public RwEventCollection(RwEventCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            _array = new RwEvent[collection.Count];
            AddRange(collection);
        }

        /// <summary>
        /// Because no RegWin is bound, Add never dereferences the items, so null elements are
        /// stored as they are.
        /// </summary>
        public RwEventCollection(RwEvent[] array)
        {
            if (array == null)
                throw new ArgumentNullException("array");

            _array = new RwEvent[array.Length];
            AddRange(array);
        }

        /// <summary>
        /// The wrappers override this to expose the array of the list they wrap.
        /// </summary>
        protected virtual RwEvent[] InnerArray
        {
            get { return _array; }
        }

        public virtual int Capacity
        {
            // This method is an O(n) operation, where n is the
            // number of items in the collection.

            get { return _array.Length; }

            // Reallocates to exactly the requested size and copies only the live prefix. For
            // example, with 20 items in 32 slots, setting 20 gives a 20-slot array, and setting 10
            // throws.
            set
            {
                if (value == _array.Length)
                    return;

                if (value < _count)
                    throw new ArgumentOutOfRangeException(
                        "Capacity", value, "Value cannot be less than Count.");

                // Reachable only when the list is empty, because of the check above. It yields 16
                // fresh slots rather than a zero-length array, so TrimToSize on an empty list
                // leaves capacity 16.
                if (value == 0)
                {
                    _array = new RwEvent[_defaultCapacity];
                    return;
                }

                RwEvent[] temp = new RwEvent[value];
                Array.Copy(_array, temp, _count);
                _array = temp;
            }
        }

        public virtual int Count
        {
            // This implementation of IList.Count is an O(1) operation.

            get { return _count; }
        }

        public virtual bool IsFixedSize
        {
            get { return false; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public virtual bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// Only UniqueList reports true.
        /// </summary>
        public virtual bool IsUnique
        {
            get { return false; }
        }

        /// <summary>
        /// Read-only lookup by ID that returns null when no item matches, rather than throwing.
        /// </summary>
        public RwEvent this[string key]
        {
            get
            {
                return GetByKey(key);
            }
        }

        /// <summary>
        /// The setter stores the value directly and bumps the version. It does not run Add's RegWin
        /// binding step and raises no event.
        /// </summary>
        public virtual RwEvent this[int index]
        {
            // This implementation of IList.this is an O(1) operation.

            get
            {
                ValidateIndex(index);
                return _array[index];
            }

            set
            {
                ValidateIndex(index);
                ++_version;
                _array[index] = value;
            }
        }

        // This implementation of the explicit IList.this wraps the type-specific indexer.

        object IList.this[int index]
        {
            get
            { return this[index]; }

            set
            { this[index] = (RwEvent)value; }
        }

        /// <summary>
        /// SyncList locks on this object, so code that locks on it shares that lock.
        /// </summary>
        public virtual object SyncRoot
        {
            get { return this; }
        }

        /// <summary>
        /// Raised by Add only, with the added item as sender.
        /// </summary>
        public event EventHandler Added;

        // This implementation of the type-specific IList.Add appends an item at
        // the end of the list in an O(1) operation.

        public virtual int Add(RwEvent value)
        {
            // Grows only when every slot is taken. EnsureCapacity doubles the size, so repeated
            // adds cost amortised O(1).
            if (_count == _array.Length)
                EnsureCapacity(_count + 1);

            ++_version;
            // An item whose BoundToCollection is already set is rejected, so it can belong to only
            // one RegWin-bound list at a time.
            if (BoundToRegWin != null)
            {
                if (value.BoundToCollection == null)
                    value.BoundToCollection = this;
                else
                    throw new Exception("Item cannot be bound to multiple collections at the same time.");
            }

            _array[_count] = value;

            // Handlers run before _count is incremented, so Count inside a handler does not yet
            // include the new item.
            if (Added != null)
                Added(value, EventArgs.Empty);

            // Post-increment returns the slot just filled, which is the new item's index.
            return _count++;
        }

        int IList.Add(object value)
        { return Add((RwEvent)value); }

        /// <summary>
        /// Items go through Add one at a time, so binding checks and Added run for each item. An
        /// exception partway through leaves the earlier items added.
        /// </summary>
        public virtual void AddRange(RwEventCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            if (collection.Count == 0)
                return;

            foreach (RwEvent o in collection)
                Add(o);
        }

        /// <summary>
        /// A null array throws NullReferenceException at the Length read.
        /// </summary>
        public virtual void AddRange(RwEvent[] array)
        {
            if (array.Length == 0)
                return;

            foreach (RwEvent o in array)
                Add(o);
        }

        /// <summary>
        /// The result is meaningful only if the live items are sorted by their default comparison.
        /// As with Array.BinarySearch, a miss returns the bitwise complement of the insertion
        /// point.
        /// </summary>
        public virtual int BinarySearch(RwEvent value)
        {
            return Array.BinarySearch(_array, 0, _count, value);
        }

        // This implementation of the type-specific IList.Clear removes all items from
        // the list in an O(1) operation.

        public virtual void Clear()
        {
            // An empty list returns without bumping the version. Otherwise the live slots are
            // nulled and the capacity is kept. Items are not unbound, and Removed is not raised.
            if (_count == 0)
                return;

            ++_version;
            Array.Clear(_array, 0, _count);
            _count = 0;
        }

        /// <summary>
        /// The RegWin binding is copied before the adds, so each cloned item goes through Add's
        /// binding step in the new list.
        /// </summary>
        public virtual object Clone()
        {
            RwEventCollection result = new RwEventCollection(_count);
            result._boundToRegWin = this.BoundToRegWin;

            foreach (RwEvent item in this)
                result.Add((RwEvent)item.Clone());

            return result;
        }

        /// <summary>
        /// Goes through the virtual IndexOf, so on a wrapper it searches the wrapped list.
        /// </summary>
        public bool Contains(RwEvent value)
        { return IndexOf(value) >= 0; }

        bool IList.Contains(object value)
        { return Contains((RwEvent)value); }

        /// <summary>
        /// Uses the same ID scan as GetByKey, so it is true exactly when GetByKey would return
        /// non-null.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return IndexOfKey(key) >= 0;
        }

        /// <summary>
        /// Copies to the start of the target. CheckTargetArray requires the target to be at least
        /// Count long and non-empty.
        /// </summary>
        public virtual void CopyTo(RwEvent[] array)
        {
            this.CheckTargetArray(array, 0);
            Array.Copy(_array, array, _count);
        }

        public virtual void CopyTo(RwEvent[] array, int arrayIndex)
        {
            this.CheckTargetArray(array, arrayIndex);
            Array.Copy(_array, 0, array, arrayIndex, _count);
        }

        /// <summary>
        /// The cast fails with InvalidCastException when the target array is not typed as
        /// RwEvent[].
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            this.CheckTargetArray(array, arrayIndex);
            this.CopyTo((RwEvent[])array, arrayIndex);
        }

        /// <summary>
        /// Returns the first item whose ID equals key, or null when none does.
        /// </summary>
        public virtual RwEvent GetByKey(string key)
        {
            int index = IndexOfKey(key);

            if (index >= 0)
                return _array[index];
            else
                return null;
        }

        /// <summary>
        /// Returns the typed enumerator, which the foreach loops in this class pick up.
        /// </summary>
        public virtual IRwEventEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// The cast succeeds because Enumerator also implements IEnumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        { return (IEnumerator)this.GetEnumerator(); }

        // This implementation of the type-specific IList.IndexOf searches for a
        // item and returns its index or -1 if no matching item is found.

        public virtual int IndexOf(RwEvent value)
        {
            // Searches only the live range with Equals, returning the first match or -1.
            return Array.IndexOf(_array, value, 0, _count);
        }

        int IList.IndexOf(object value)
        { return IndexOf((RwEvent)value); }

        /// <summary>
        /// Linear scan that skips null slots and compares ID with ==. When IDs repeat, the lowest
        /// index wins.
        /// </summary>
        public virtual int IndexOfKey(string key)
        {
            for (int i = 0; i < _count; ++i)
            {
                if (_array[i] != null && _array[i].ID == key)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Raised by Insert, with the item as sender and its index in the arguments.
        /// </summary>
        public event InsertedEventHandler Inserted;

        // This implementation of the type-specific IList.Insert inserts a new item
        // at a specified index in an O(n) operation where n is the number of items in
        // the list.  Insertion at the end of the list is an O(1) operation.

        public virtual void Insert(int index, RwEvent value)
        {
            // index equal to Count is accepted and appends.
            if (index < 0)
                throw new ArgumentOutOfRangeException(
                "index", index, "Argument cannot be negative.");

            if (index > _count)
                throw new ArgumentOutOfRangeException(
                    "index", index, "Argument cannot exceed Count.");

            if (_count == _array.Length)
                this.EnsureCapacity(_count + 1);

            ++_version;

            // Shifts the tail right by one. For example, inserting x at 1 in [a,b,c] moves b and c
            // to slots 2 and 3, and x goes into slot 1.
            if (index < _count)
                Array.Copy(_array, index, _array, index + 1, _count - index);

            _array[index] = value;

            // Runs before _count is incremented. Insert performs no RegWin binding.
            if (Inserted != null)
                Inserted(value, new IndexEventArgs(index));

            ++_count;
        }

        void IList.Insert(int index, object value)
        { this.Insert(index, (RwEvent)value); }

        // This method returns a readonly version of the given type-specific list.

        public static RwEventCollection ReadOnly(RwEventCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // The wrapper reads through to the same list, so later changes made through the
            // original remain visible in it.
            return new ReadOnlyList(collection);
        }

        /// <summary>
        /// Removes only the first equal item, and does nothing when there is none.
        /// </summary>
        public virtual void Remove(RwEvent value)
        {
            int index = IndexOf(value);

            if (index >= 0)
                this.RemoveAt(index);
        }

        void IList.Remove(object value)
        { this.Remove((RwEvent)value); }

        /// <summary>
        /// Raised by RemoveAt, which Remove also uses. RemoveRange and Clear do not raise it.
        /// </summary>
        public event RwEventEventHandler Removed;

        // This implementation of the type-specific IList.RemoveAt removes an item at
        // a specified position using an O(n) operation where n is the number of
        // items in the list.

        public virtual void RemoveAt(int index)
        {
            // The event arguments capture the item before the slots shift.
            ValidateIndex(index);
            RwEventEventArgs e = new RwEventEventArgs(_array[index]);
            ++_version;
            // _count is decremented before the comparison. For example, removing index 2 of 5
            // makes _count 4 and copies the 2 items at slots 3 and 4 down to slots 2 and 3.
            // Removing the last item skips the copy.
            if (index < --_count)
                Array.Copy(_array, index + 1, _array, index, _count - index);

            // Nulls the slot freed at the end of the live range.
            _array[_count] = null;

            // Sender is the collection, and the arguments carry the removed item.
            if (Removed != null)
            {
                Removed(this, e);
            }
        }

        /// <summary>
        /// Example: with 5 items, index 1 and count 2 set _count to 3, copy slots 3 and 4 down to 1
        /// and 2, and clear slots 3 and 4. No Removed events are raised.
        /// </summary>
        public virtual void RemoveRange(int index, int count)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index", index,
                    "Argument cannot be negative.");

            if (count < 0)
                throw new ArgumentOutOfRangeException(
                    "count", count, "Argument cannot be negative.");

            if (index + count > _count)
                throw new ArgumentException(
                    "Arguments denote invalid range of elements.");

            if (count == 0)
                return;

            ++_version;
            _count -= count;

            if (index < _count)
                Array.Copy(_array, index + count, _array, index, _count - index);

            Array.Clear(_array, _count, count);
        }

        /// <summary>
        /// With fewer than 2 items there is nothing to reverse, and the version is left unchanged.
        /// </summary>
        public virtual void Reverse()
        {
            if (_count < 2)
                return;

            ++_version;
            Array.Reverse(_array, 0, _count);
        }

        public virtual void Reverse(int index, int count)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException(
                    "index", index, "Argument cannot be negative.");

            if (count < 0)
                throw new ArgumentOutOfRangeException(
                    "count", count, "Argument cannot be negative.");

            if (index + count > _count)
                throw new ArgumentException(
                    "Arguments denote invalid range of elements.");

            // Ranges shorter than 2 already equal their reversal, so they do not bump the version.
            if (count < 2 || _count < 2)
                return;

            ++_version;
            Array.Reverse(_array, index, count);
        }

        // Sorts elements using default comparer.

        public virtual void Sort()
        {
            if (_count < 2)
                return;

            ++_version;
            // Relies on RwEvent's default comparison, and orders only the live range so that the
            // null tail is not touched.
            Array.Sort<RwEvent>(_array, 0, _count);
        }

        // Sorts elements using IComparer.

        public virtual void Sort(IComparer comparer)
        {
            if (_count < 2)
                return;

            ++_version;
            Array.Sort(_array, 0, _count, comparer);
        }

        /// <summary>
        /// Same range rules as RemoveRange and Reverse. The comparer may be null to use the default
        /// comparison.
        /// </summary>
        public virtual void Sort(int index, int count, IComparer comparer)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException(
                    "index", index, "Argument cannot be negative.");

            if (count < 0)
                throw new ArgumentOutOfRangeException(
                    "count", count, "Argument cannot be negative.");

            if (index + count > _count)
                throw new ArgumentException(
                    "Arguments denote invalid range of elements.");

            if (count < 2 || _count < 2)
                return;

            ++_version;
            Array.Sort(_array, index, count, comparer);
        }

        // This method returns a synchronized typed list, which uses the SyncRoot proxy
        // for synchronized access to the base collection.

        public static RwEventCollection Synchronized(RwEventCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Every member the wrapper forwards takes a lock on the original's SyncRoot, which the
            // original list itself also exposes.
            return new SyncList(collection);
        }

        // This implementation of the type-specific IList.ToArray returns the values in
        // the typed list as an array.

        public virtual RwEvent[] ToArray()
        {
            // The result has exactly Count slots and no null tail.
            RwEvent[] array = new RwEvent[_count];
            Array.Copy(_array, array, _count);
            return array;
        }

        /// <summary>
        /// Shrinks the array to Count. An empty list ends up with 16 slots because of the Capacity
        /// setter.
        /// </summary>
        public virtual void TrimToSize()
        {
            this.Capacity = _count;
        }

        public static RwEventCollection Unique(RwEventCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Check uniqueness of existing items.

            for (int i = collection.Count - 1; i > 0; --i)
            {
                // IndexOf finds the first equal item, so any item found earlier than i is a
                // duplicate. For [a,b,a], i = 2 finds a at 0 and throws.
                if (collection.IndexOf(collection[i]) < i)
                    throw new ArgumentException(
                        "Argument cannot contain duplicate elements.", "collection");
            }

            // The original list is shared, so items added through the original bypass the
            // uniqueness check.
            return new UniqueList(collection);
        }

        /// <summary>
        /// Before the first MoveNext the index is -1, and after the last it equals Count. Both of
        /// these throw here.
        /// </summary>
        private void CheckEnumIndex(int index)
        {
            // Called by Enumerator.Current method.

            if (index < 0 || index >= _count)
                throw new InvalidOperationException(
                    "Enumerator is not on a collection element.");
        }

        /// <summary>
        /// A mismatch means Add, Insert, a removal, set, Sort, Reverse or a non-empty Clear ran
        /// after the enumerator was created.
        /// </summary>
        private void CheckEnumVersion(int version)
        {
            // Called by Enumerator.MoveNext and Reset methods.

            if (version != _version)
                throw new InvalidOperationException(
                    "Enumerator invalidated by modification to collection.");
        }

        /// <summary>
        /// For example, with 3 items, a 5-slot target accepts arrayIndex 2 (3 fits in the 3
        /// remaining slots) but rejects 3. Any zero-length target is rejected, even when the list
        /// is empty.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            // Called by CopyTo methods.

            if (array == null)
                throw new ArgumentNullException("array");

            if (array.Rank > 1)
                throw new ArgumentException(
                    "Argument cannot be multidimensional.", "array");

            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException(
                    "arrayIndex", arrayIndex, "Argument cannot be negative.");

            if (arrayIndex >= array.Length)
                throw new ArgumentException(
                    "Argument must be less than array length.",
                    "arrayIndex");

            if (_count > array.Length - arrayIndex)
                throw new ArgumentException(
                    "Argument section must be large enough for collection.",
                    "array");
        }

        /// <summary>
        /// Doubles the current size, or uses 16 for a zero-length array, and takes minimum if that
        /// is larger. A full 16-slot array becomes 32, and a 0-slot array becomes 16.
        /// </summary>
        private void EnsureCapacity(int minimum)
        {
            // Called by Add, Insert methods.

            int capacity = (_array.Length == 0) ? _defaultCapacity : _array.Length * 2;

            if (capacity < minimum)
                capacity = minimum;

            this.Capacity = capacity;
        }

        /// <summary>
        /// Only 0 to Count-1 are valid, so the null tail beyond the live items can never be read or
        /// written through an index.
        /// </summary>
        private void ValidateIndex(int index)
        {
            // Called by RemoveAt, and get/set this methods.

            if (index < 0)
                throw new ArgumentOutOfRangeException(
                    "index", index, "Argument cannot be negative.");

            if (index >= _count)
                throw new ArgumentOutOfRangeException(
                    "index", index, "Argument must be less than Count.");
        }

        //
        // Synopsis:
        // This enumerator checks for changes to the underlying typed
        // list using the version number.
        //

        [Serializable()]
        private sealed class Enumerator : IRwEventEnumerator, IEnumerator
        {
            /// <summary>
            /// The version is captured once at creation, and the index starts before the first
            /// item.
            /// </summary>
            private readonly RwEventCollection _collection;
            private readonly int _version;
            private int _index;

            internal Enumerator(RwEventCollection collection)
            {
                _collection = collection;
                _version = collection._version;
                _index = -1;
            }

            /// <summary>
            /// The position is checked before the version, so reading past the end reports a
            /// position error even if the list has also changed.
            /// </summary>
            public RwEvent Current
            {
                get
                {
                    _collection.CheckEnumIndex(_index);
                    _collection.CheckEnumVersion(_version);
                    return _collection[_index];
                }
            }

            object IEnumerator.Current
            { get { return Current; } }

            /// <summary>
            /// With 2 items, calls return true, true, then false. The index keeps climbing past the
            /// end, so Current keeps throwing.
            /// </summary>
            public bool MoveNext()
            {
                _collection.CheckEnumVersion(_version);
                return (++_index < _collection.Count);
            }

            /// <summary>
            /// Reset on a changed list throws instead of rewinding.
            /// </summary>
            public void Reset()
            {
                _collection.CheckEnumVersion(_version);
                _index = -1;
            }
        }

        //
        // Synopsis:
        // This class implements a read-only list using an underlying list,
        // which is supplied at construction.  It can be used to wrap a list in
        // order to prevent any modification of it.  Read operations are
        // forwarded to the underlying list.
        //

        [Serializable()]
        private sealed class ReadOnlyList : RwEventCollection
        {
            /// <summary>
            /// Each mutator throws NotSupportedException. Reads, copies and lookups go to the
            /// wrapped list.
            /// </summary>
            private RwEventCollection _collection;

            internal ReadOnlyList(RwEventCollection collection)
                : base(Tag.Default)
            {
                _collection = collection;
            }

            /// <summary>
            /// Exposes the wrapped list's array, because this wrapper's own array is never
            /// allocated.
            /// </summary>
            protected override RwEvent[] InnerArray
            { get { return _collection.InnerArray; } }

            public override int Capacity
            {
                get { return _collection.Capacity; }

                set
                { throw new NotSupportedException("Read-only collections cannot be modified."); }
            }

            public override int Count
            { get { return _collection.Count; } }

            public override bool IsFixedSize
            { get { return true; } }

            public override bool IsReadOnly
            { get { return true; } }

            public override bool IsSynchronized
            { get { return _collection.IsSynchronized; } }

            public override bool IsUnique
            { get { return _collection.IsUnique; } }

            public override RwEvent this[int index]
            {
                get
                { return _collection[index]; }

                set
                { throw new NotSupportedException("Read-only collections cannot be modified."); }
            }

            public override object SyncRoot
            { get { return _collection.SyncRoot; } }

            public override int Add(RwEvent value)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void AddRange(RwEventCollection collection)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void AddRange(RwEvent[] array)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override int BinarySearch(RwEvent value)
            { return _collection.BinarySearch(value); }

            public override void Clear()
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            /// <summary>
            /// Wraps a clone of the underlying list, so the copy stays read-only.
            /// </summary>
            public override object Clone()
            { return new ReadOnlyList((RwEventCollection)_collection.Clone()); }

            public override void CopyTo(RwEvent[] array)
            { _collection.CopyTo(array); }

            public override void CopyTo(RwEvent[] array, int arrayIndex)
            { _collection.CopyTo(array, arrayIndex); }

            public override RwEvent GetByKey(string key)
            { return _collection.GetByKey(key); }

            /// <summary>
            /// Hands out the wrapped list's enumerator, which follows that list's version.
            /// </summary>
            public override IRwEventEnumerator GetEnumerator()
            { return _collection.GetEnumerator(); }

            public override int IndexOf(RwEvent value)
            { return _collection.IndexOf(value); }

            public override int IndexOfKey(string key)
            { return _collection.IndexOfKey(key); }

            public override void Insert(int index, RwEvent value)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void Remove(RwEvent value)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void RemoveAt(int index)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void RemoveRange(int index, int count)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void Reverse()
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void Reverse(int index, int count)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void Sort()
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void Sort(IComparer comparer)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override void Sort(int index, int count, IComparer comparer)
            { throw new NotSupportedException("Read-only collections cannot be modified."); }

            public override RwEvent[] ToArray()
            { return _collection.ToArray(); }

            public override void TrimToSize()
            { throw new NotSupportedException("Read-only collections cannot be modified."); }
        }

        //
        // Synopsis:
        // This class implements a synchronized typed list using the given
        // list's SyncRoot object for synchronization.  It is a simple wrapper.
        //

        [Serializable()]
        private sealed class SyncList : RwEventCollection
        {
            /// <summary>
            /// Holds the wrapped list and the lock object taken from it at construction.
            /// </summary>
            private RwEventCollection _collection;
            private object _root;

            internal SyncList(RwEventCollection collection)
                : base(Tag.Default)
            {
                // Locking on the wrapped list's SyncRoot means this wrapper and other code that
                // locks on that root exclude each other.
                _root = collection.SyncRoot;
                _collection = collection;
            }

            protected override RwEvent[] InnerArray
            {
                // Only the read of the reference is locked. Callers that touch the returned array
                // do so outside the lock.
                get { lock (_root) return _collection.InnerArray; }
            }

            public override int Capacity
            {
                get { lock (_root) return _collection.Capacity; }
                set { lock (_root) _collection.Capacity = value; }
            }

            public override int Count
            {
                get { lock (_root) return _collection.Count; }
            }

            public override bool IsFixedSize
            {
                get { return _collection.IsFixedSize; }
            }

            public override bool IsReadOnly
            {
                get { return _collection.IsReadOnly; }
            }

            public override bool IsSynchronized
            { get { return true; } }

            public override bool IsUnique
            { get { return _collection.IsUnique; } }

            public override RwEvent this[int index]
            {
                get { lock (_root) return _collection[index]; }
                set { lock (_root) _collection[index] = value; }
            }

            public override object SyncRoot
            { get { return _root; } }

            public override int Add(RwEvent value)
            { lock (_root) return _collection.Add(value); }

            public override void AddRange(RwEventCollection collection)
            { lock (_root) _collection.AddRange(collection); }

            public override void AddRange(RwEvent[] array)
            { lock (_root) _collection.AddRange(array); }

            public override int BinarySearch(RwEvent value)
            { lock (_root) return _collection.BinarySearch(value); }

            public override void Clear()
            {
                lock (_root) _collection.Clear();
            }

            /// <summary>
            /// The clone is wrapped in a new SyncList whose lock root is the clone's own SyncRoot,
            /// not the original's.
            /// </summary>
            public override object Clone()
            { lock (_root) return new SyncList((RwEventCollection)_collection.Clone()); }

            public override void CopyTo(RwEvent[] array)
            {
                lock (_root) _collection.CopyTo(array);
            }

            public override void CopyTo(RwEvent[] array, int arrayIndex)
            {
                lock (_root) _collection.CopyTo(array, arrayIndex);
            }

            public override RwEvent GetByKey(string key)
            {
                lock (_root) return _collection.GetByKey(key);
            }

            /// <summary>
            /// The lock covers only creating the enumerator. Iterating over it happens unlocked and
            /// can throw if another thread changes the list.
            /// </summary>
            public override IRwEventEnumerator GetEnumerator()
            {
                lock (_root) return _collection.GetEnumerator();
            }

            public override int IndexOf(RwEvent value)
            {
                lock (_root) return _collection.IndexOf(value);
            }

            public override int IndexOfKey(string key)
            {
                lock (_root) return _collection.IndexOfKey(key);
            }

            public override void Insert(int index, RwEvent value)
            {
                lock (_root) _collection.Insert(index, value);
            }

            public override void Remove(RwEvent value)
            {
                lock (_root) _collection.Remove(value);
            }

            public override void RemoveAt(int index)
            {
                lock (_root) _collection.RemoveAt(index);
            }

            public override void RemoveRange(int index, int count)
            {
                lock (_root) _collection.RemoveRange(index, count);
            }

            public override void Reverse()
            {
                lock (_root) _collection.Reverse();
            }

            public override void Reverse(int index, int count)
            {
                lock (_root) _collection.Reverse(index, count);
            }

            public override void Sort()
            {
                lock (_root) _collection.Sort();
            }

            public override void Sort(IComparer comparer)
            {
                lock (_root) _collection.Sort(comparer);
            }

            public override void Sort(int index, int count, IComparer comparer)
            {
                lock (_root) _collection.Sort(index, count, comparer);
            }

            public override RwEvent[] ToArray()
            { lock (_root) return _collection.ToArray(); }

            public override void TrimToSize()
            {
                lock (_root) _collection.TrimToSize();
            }
        }

        //
        // Synopsis:
        // This class implements a unique typed list that checks the
        // uniqueness of an object prior to an insertion (or change to an
        // existing element in the collection).  All other operations are
        // forwarded to the base list.
        //

        [Serializable()]
        private sealed class UniqueList : RwEventCollection
        {
            // Reference is shared by the base class.
            private RwEventCollection _collection;

            /// <summary>
            /// Forwards everything to the wrapped list and runs a duplicate check first on Add,
            /// AddRange, Insert and the indexer setter.
            /// </summary>
            internal UniqueList(RwEventCollection collection)
                : base(Tag.Default)
            {
                _collection = collection;
            }

            protected override RwEvent[] InnerArray
            {
                get { return _collection.InnerArray; }
            }

            public override int Capacity
            {
                get { return _collection.Capacity; }
                set { _collection.Capacity = value; }
            }

            public override int Count
            {
                get { return _collection.Count; }
            }

            public override bool IsFixedSize
            {
                get { return _collection.IsFixedSize; }
            }

            public override bool IsReadOnly
            {
                get { return _collection.IsReadOnly; }
            }
            public override bool IsSynchronized
            { get { return _collection.IsSynchronized; } }

            public override bool IsUnique
            { get { return true; } }

            public override RwEvent this[int index]
            {
                // Defer to base list.

                get { return _collection[index]; }

                // Putting an item back at its own index is allowed. An equal item anywhere else
                // throws.
                set
                {
                    // Do a argument check.

                    CheckUnique(index, value);

                    _collection[index] = value;
                }
            }

            public override object SyncRoot
            { get { return _collection.SyncRoot; } }

            public override int Add(RwEvent value)
            {
                // Equality is tested by the wrapped list's IndexOf, meaning Equals, not by ID.
                CheckUnique(value);
                return _collection.Add(value);
            }

            /// <summary>
            /// All incoming items are checked, against the current list and the items ahead of them,
            /// before any are added, so a failure adds nothing.
            /// </summary>
            public override void AddRange(RwEventCollection collection)
            {
                int index = 0;
                foreach (RwEvent o in collection)
                {
                    CheckUnique(o);
                    // An item found earlier than its own position is a repeat. For incoming
                    // [x,y,x], the third x finds index 0, which is less than 2, and throws.
                    if (collection.IndexOf(o) < index++)
                        throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
                }

                _collection.AddRange(collection);
            }

            public override void AddRange(RwEvent[] array)
            {
                int index = 0;
                foreach (RwEvent o in array)
                {
                    CheckUnique(o);
                    // Array.IndexOf scans the whole incoming array, so the first occurrence is
                    // always found. For [p,p], the second p finds 0, which is less than 1, and
                    // throws.
                    if (Array.IndexOf(array, o) < index++)
                        throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
                }

                _collection.AddRange(array);
            }

            public override int BinarySearch(RwEvent value)
            {
                // Defer to base list.

                return _collection.BinarySearch(value);
            }

            public override void Clear()
            {
                // Defer to base list.

                _collection.Clear();
            }

            public override object Clone()
            {
                return new UniqueList((RwEventCollection)_collection.Clone());
            }

            public override void CopyTo(RwEvent[] array)
            {
                // Defer to base list.

                _collection.CopyTo(array);
            }

            public override void CopyTo(RwEvent[] array, int arrayIndex)
            {
                // Defer to base list.

                _collection.CopyTo(array, arrayIndex);
            }

            public override RwEvent GetByKey(string key)
            {
                // Defer to base list.

                return _collection.GetByKey(key);
            }

            public override IRwEventEnumerator GetEnumerator()
            {
                return _collection.GetEnumerator();
            }

            public override int IndexOf(RwEvent value)
            {
                // Defer to base list.

                return _collection.IndexOf(value);
            }

            public override int IndexOfKey(string key)
            {
                // Defer to base list.

                return _collection.IndexOfKey(key);
            }

            /// <summary>
            /// Only presence is checked. The index rules are enforced by the wrapped Insert.
            /// </summary>
            public override void Insert(int index, RwEvent value)
            {
                // Do a argument check.

                CheckUnique(value);

                _collection.Insert(index, value);
            }

            public override void Remove(RwEvent value)
            {
                // Defer to base list.

                _collection.Remove(value);
            }

            public override void RemoveAt(int index)
            {
                // Defer to base list.

                _collection.RemoveAt(index);
            }

            public override void RemoveRange(int index, int count)
            {
                // Defer to base list.

                _collection.RemoveRange(index, count);
            }

            public override void Reverse()
            {
                // Defer to base list (no need to perform a uniqueness check).

                _collection.Reverse();
            }

            public override void Reverse(int index, int count)
            {
                // Defer to base list (no need to perform a uniqueness check).

                _collection.Reverse(index, count);
            }

            public override void Sort()
            {
                // Defer to base list (no need to perform a uniqueness check).

                _collection.Sort();
            }

            public override void Sort(IComparer comparer)
            {
                // Defer to base list (no need to perform a uniqueness check).

                _collection.Sort(comparer);
            }

            public override void Sort(int index, int count, IComparer comparer)
            {
                // Defer to base list (no need to perform a uniqueness check).

                _collection.Sort(index, count, comparer);
            }

            public override RwEvent[] ToArray()
            {
                // Defer to base list.

                return _collection.ToArray();
            }

            public override void TrimToSize()
            {
                // Defer to base list.

                _collection.TrimToSize();
            }

            /// <summary>
            /// Rejects any value already present in the wrapped list.
            /// </summary>
            private void CheckUnique(RwEvent value)
            {
                if (IndexOf(value) >= 0)
                    throw new NotSupportedException(
                        "Unique collections cannot contain duplicate elements.");
            }

            /// <summary>
            /// For example, in [a,b], setting index 1 to b passes because b is found at 1, while
            /// setting index 0 to b throws.
            /// </summary>
            private void CheckUnique(int index, RwEvent value)
            {
                int indexOf = IndexOf(value);
                if (indexOf >= 0 && indexOf != index)
                    throw new NotSupportedException(
                        "Unique collections cannot contain duplicate elements.");
            }
        }
    }
}
