using System;
using System.Collections;
using System.Text;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    #region Interfaces

    /// <summary>
    /// Typed counterpart of IList. The members marked new hide the object-typed IList versions, so
    /// an implementer must supply those too. The explicit IList members below do this by casting
    /// and forwarding.
    /// </summary>
    public interface IRadioGroupItemList : IRadioGroupItemCollection, IList
    {
        // IList members

        new RadioGroupItem this[int index] { get; set; }
        int Add(RadioGroupItem value);
        bool Contains(RadioGroupItem value);
        new void Clear();
        int IndexOf(RadioGroupItem value);
        void Insert(int index, RadioGroupItem value);
        void Remove(RadioGroupItem value);
        new void RemoveAt(int index);
    }

    /// <summary>
    /// Typed counterpart of ICollection. The typed GetEnumerator hides IEnumerable.GetEnumerator,
    /// which implementers still have to provide explicitly.
    /// </summary>
    public interface IRadioGroupItemCollection : ICollection, IEnumerable
    {
        // ICollection members

        void CopyTo(RadioGroupItem[] array);
        void CopyTo(RadioGroupItem[] array, int arrayIndex);
        new IRadioGroupItemEnumerator GetEnumerator();
    }

    /// <summary>
    /// Current hides the object-typed IEnumerator.Current. MoveNext and Reset are redeclared with
    /// the same signatures.
    /// </summary>
    public interface IRadioGroupItemEnumerator : IEnumerator
    {
        // IEnumerator members

        new RadioGroupItem Current { get; }
        new bool MoveNext();
        new void Reset();
    }
    #endregion

    //*********************************************************************
    // List
    // 
    /// <summary>
    /// Simple, optimized collection of RadioGroupItem objects. Support for binary
    /// searches, reversals, and sorting is included.
    /// </summary>
    [Serializable()]
    public class RadioGroupCollection : IRadioGroupItemList, ICloneable
    {
        //=================================================================
        // private class data members
        //-----------------------------------------------------------------
        private const int _defaultCapacity = 16;

        /// <summary>
        /// Slots 0 to _count - 1 hold the items. Clear, RemoveAt and RemoveRange keep every slot
        /// from _count up null, so removed items do not stay reachable. The array is usually longer
        /// than _count.
        /// </summary>
        private RadioGroupItem[] _array;
        private int _count;
        /// <summary>
        /// Every change to content or order bumps this, and enumerators compare against it. It is
        /// not serialized, so a deserialized collection starts again at zero.
        /// </summary>
        [NonSerialized()]
        private int _version;
        //-----------------------------------------------------------------

        #region Constructors
        //=================================================================
        // private RadioGroupCollection(Tag tag)
        //-----------------------------------------------------------------
        /// <summary>
        /// Verifies that the specified tags are present. Useful for simulating
        /// named parameters in situations such as constructor overloading.
        /// </summary>
        private RadioGroupCollection(RadioGroupCollection.Tag tag)
        {
            // Only the wrappers call this. It leaves _array null and _count zero, because each
            // wrapper overrides the members that touch storage and sends them to the wrapped
            // collection.
            tag.ToString();
        }
        //=================================================================
        // public RadioGroupCollection()
        //-----------------------------------------------------------------
        /// <summary>
        /// Initializes a collection to be empty, using the default initial
        /// capacity.
        /// </summary>
        public RadioGroupCollection()
        {
            // Starts with 16 slots, so the first 16 Adds allocate nothing.
            _array = new RadioGroupItem[_defaultCapacity];
        }
        /// <summary>
        /// Returns the items as a sequence of (SnippetID=Value) pairs.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (RadioGroupItem rgi in this)
            {
                // An item with SnippetID "x" and Value "1" gives "({x}=1)", because the SnippetID
                // setter adds the braces. An empty collection gives an empty string.
                sb.AppendFormat("({0}={1})", rgi.SnippetID, rgi.Value);
            }
            return sb.ToString();
        }
        //=================================================================
        // public RadioGroupCollection(int capacity)
        //-----------------------------------------------------------------
        /// <summary>
        /// Initializes a collection to be empty, using the specified initial
        /// capacity.
        /// </summary>
        public RadioGroupCollection(int capacity)
        {
            // Zero is allowed and gives an empty array. The first Add then grows it to the default
            // 16.
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");

            _array = new RadioGroupItem[capacity];
        }
        //=================================================================
        // public RadioGroupCollection(RadioGroupCollection collection)
        //-----------------------------------------------------------------
        /// <summary>
        /// Initializes a collection as a copy of an existing collection.
        /// </summary>
        public RadioGroupCollection(RadioGroupCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Sized exactly to the source count, so AddRange copies without growing. Item
            // references are shared, not cloned.
            _array = new RadioGroupItem[collection.Count];
            this.AddRange(collection);
        }
        //=================================================================
        // public RadioGroupCollection(RadioGroupItem[] array)
        //-----------------------------------------------------------------
        /// <summary>
        /// Initializes a collection as a wrapper for a specified array.
        /// </summary>
        public RadioGroupCollection(RadioGroupItem[] array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // The items are copied into a new array. Later writes to array are not seen by the
            // collection, and the reverse also holds.
            _array = new RadioGroupItem[array.Length];
            this.AddRange(array);
        }
        #endregion

        #region Properties
        //=================================================================
        // protected virtual InnerArray
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets the range of valid elements in the collection.
        /// </summary>
        protected virtual RadioGroupItem[] InnerArray
        {
            // Can be longer than Count, and only the first Count entries are items. The wrappers
            // return the wrapped collection's array, which lets AddRange copy from any of them
            // directly.
            get { return _array; }
        }
        //=================================================================
        // public virtual Capacity
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets or sets the number of elements the collection can hold.
        /// </summary>
        public virtual int Capacity
        {
            get
            {
                return _array.Length;
            }
            set
            {
                // Setting the current length does nothing and keeps the same array.
                if (value == _array.Length)
                    return;

                if (value < _count)
                {
                    throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
                }

                // Zero can only get this far when _count is 0. It then gives 16 slots rather than
                // none, so Capacity afterwards reads 16.
                if (value == 0)
                {
                    _array = new RadioGroupItem[_defaultCapacity];
                    return;
                }

                RadioGroupItem[] newArray = new RadioGroupItem[value];
                // Only the live items are copied, and the new slots start null. The version is not
                // bumped, since contents and order do not change.
                System.Array.Copy(_array, newArray, _count);
                _array = newArray;
            }
        }
        //=================================================================
        // public virtual Count
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets the number of elements actually contained in the collection.
        /// </summary>
        public virtual int Count
        {
            get { return _count; }
        }
        //=================================================================
        // public virtual IsFixedSize
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether the collection has a fixed size.
        /// </summary>
        public virtual bool IsFixedSize
        {
            get { return false; }
        }
        //=================================================================
        // public virtual IsReadOnly
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return false; }
        }
        //=================================================================
        // public virtual IsSynchronized
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether access to the collection is
        /// synchronized.
        /// </summary>
        public virtual bool IsSynchronized
        {
            get { return false; }
        }
        //=================================================================
        // public virtual IsUnique
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether items in the collection are unique.
        /// </summary>
        public virtual bool IsUnique
        {
            get { return false; }
        }
        //=================================================================
        // public virtual RadioGroupItem this[int index]
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets or sets the item at the specified index.
        /// </summary>
        public virtual RadioGroupItem this[int index]
        {
            get
            {
                ValidateIndex(index);
                return _array[index];
            }
            set
            {
                // Replacing an item counts as a change and invalidates open enumerators, even
                // though Count stays the same.
                ValidateIndex(index); ++_version; _array[index] = value;
            }
        }
        //=================================================================
        // object IList.this[int index]     (IList member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets or sets the item at the specified index.
        /// </summary>
        object System.Collections.IList.this[int index]
        {
            get { return this[index]; }
            // A value that is not a RadioGroupItem throws InvalidCastException. Null is stored as
            // null.
            set { this[index] = (RadioGroupItem)value; }
        }
        //=================================================================
        // public virtual SyncRoot
        //-----------------------------------------------------------------
        /// <summary>
        /// Gets an object that can be used to synchronize access to the
        /// collection.
        /// </summary>
        public virtual object SyncRoot
        {
            // The collection itself is the lock object, and Synchronized wrappers lock on this
            // same object.
            get { return this; }
        }
        #endregion

        #region Public Methods
        //=================================================================
        // public virtual Add
        //-----------------------------------------------------------------
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        public virtual int Add(RadioGroupItem value)
        {
            // Growth goes through EnsureCapacity, so a full array of 16 becomes 32.
            if (_count == _array.Length)
                EnsureCapacity(_count + 1);

            ++_version;
            _array[_count] = value;
            // Returns the index the item was stored at, then counts it. Null items are accepted.
            return _count++;
        }
        //=================================================================
        // int IList.Add()  (IList member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        int System.Collections.IList.Add(object value)
        {
            return this.Add((RadioGroupItem)value);
        }
        //=================================================================
        // public virtual AddRange(RadioGroupCollection collection)
        //-----------------------------------------------------------------
        /// <summary>
        /// Adds the elements of an RadioGroupCollection to the end of the
        /// collection.
        /// </summary>
        public virtual void AddRange(RadioGroupCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Adding an empty collection leaves the version unchanged, so open enumerators stay
            // valid.
            if (collection.Count == 0)
                return;

            // Example: 10 items in 16 slots plus 30 more need 40. Doubling gives only 32, so 40 is
            // used.
            if (_count + collection.Count > _array.Length)
                EnsureCapacity(_count + collection.Count);

            ++_version;
            // Reads the source's InnerArray directly and copies only its first Count entries. Item
            // references are shared.
            System.Array.Copy(collection.InnerArray, 0, _array, _count, collection.Count);
            _count += collection.Count;
        }
        //=================================================================
        // public virtual AddRange(RadioGroupItem[] array)
        //-----------------------------------------------------------------
        /// <summary>
        /// Adds the elements of a RadioGroupItem[] to the end of the
        /// collection.
        /// </summary>
        public virtual void AddRange(RadioGroupItem[] array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // Empty input leaves the version unchanged.
            if (array.Length == 0)
            {
                return;
            }
            if (_count + array.Length > _array.Length)
            {
                EnsureCapacity(_count + array.Length);
            }
            ++_version;
            System.Array.Copy(array, 0, _array, _count, array.Length);
            _count += array.Length;
        }
        //=================================================================
        // public virtual BinarySearch
        //-----------------------------------------------------------------
        /// <summary>
        /// Searches a section of the list for a given element using a binary
        /// search algorithm.
        /// </summary>
        public virtual int BinarySearch(RadioGroupItem value)
        {
            // The result is only meaningful after sorting with the default comparer. Only the live
            // slots are searched. When the item is absent, this returns the bitwise complement of
            // the insertion point.
            return System.Array.BinarySearch(_array, 0, _count, value);
        }
        //=================================================================
        // public virtual Clear()
        //-----------------------------------------------------------------
        public virtual void Clear()
        {
            // Clearing an empty collection leaves the version unchanged, so open enumerators stay
            // valid.
            if (_count == 0)
                return;

            ++_version;
            // Nulls the used slots so the items are no longer referenced. The capacity is kept.
            System.Array.Clear(_array, 0, _count);
            _count = 0;
        }
        //=================================================================
        // public virtual object Clone()
        //-----------------------------------------------------------------
        public virtual object Clone()
        {
            // Shallow copy: the new array holds exactly Count slots and the same item references.
            // An empty collection clones to a zero-length array.
            RadioGroupCollection temp = new RadioGroupCollection(_count);
            System.Array.Copy(_array, 0, temp._array, 0, _count);
            temp._count = _count;
            temp._version = _version;
            return temp;
        }
        //=================================================================
        // public bool Contains(RadioGroupItem value)
        //-----------------------------------------------------------------
        public bool Contains(RadioGroupItem value)
        {
            // RadioGroupItem as shown does not override Equals, so this matches by reference, not
            // by SnippetID or Value.
            return (IndexOf(value) >= 0);
        }

        //=================================================================
        // bool IList.Contains(object value)    (IList member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Determines whether or not an element is in the collection.
        /// </summary>
        bool System.Collections.IList.Contains(object value)
        {
            return this.Contains((RadioGroupItem)value);
        }

        //=================================================================
        // public virtual CopyTo(RadioGroupItem[] array)
        //-----------------------------------------------------------------
        /// <summary>
        /// Copies an entire collection to a compatible one-dimensional array.
        /// </summary>
        public virtual void CopyTo(RadioGroupItem[] array)
        {
            // arrayIndex must be below array.Length even when the collection is empty, so copying
            // into a zero-length array throws.
            CheckTargetArray(array, 0);
            System.Array.Copy(_array, array, _count);
        }
        //=================================================================
        // public virtual CopyTo(RadioGroupItem[] array, int arrayIndex)
        //-----------------------------------------------------------------
        /// <summary>
        /// Copies an entire collection to a compatible one-dimensional array,
        /// beginning at the specified index of the target array.
        /// </summary>
        public virtual void CopyTo(RadioGroupItem[] array, int arrayIndex)
        {
            CheckTargetArray(array, arrayIndex);
            System.Array.Copy(_array, 0, array, arrayIndex, _count);
        }
        //=================================================================
        // CopyTo(System.Array array, int arrayIndex)   (ICollection member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Copies an entire collection to a compatible one-dimensional array,
        /// beginning at the specified index of the target array.
        /// </summary>
        void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
        {
            // The array is validated before the cast. An array whose element type is not
            // RadioGroupItem or a derived type then throws InvalidCastException.
            CheckTargetArray(array, arrayIndex);
            this.CopyTo((RadioGroupItem[])array, arrayIndex);
        }
        //=================================================================
        // public virtual IRadioGroupItemEnumerator GetEnumerator()
        //-----------------------------------------------------------------
        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        public virtual IRadioGroupItemEnumerator GetEnumerator()
        {
            // The enumerator captures the current version. Any later change makes its next
            // MoveNext, Reset or Current throw.
            return new Enumerator(this);
        }
        //=================================================================
        // IEnumerator IEnumerable.GetEnumerator()  (IEnumerable member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        //=================================================================
        // public virtual IndexOf(RadioGroupItem value)
        //-----------------------------------------------------------------
        /// <summary>
        /// Searches for the specified object and returns the zero-based index
        /// of the first occurrence within the collection.
        /// </summary>
        public virtual int IndexOf(RadioGroupItem value)
        {
            // Scans only the live slots, so nulls in the spare slots are never found.
            return System.Array.IndexOf(_array, value, 0, _count);
        }
        //=================================================================
        // int IList.IndexOf(object value)      (IList member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Searches for the specified object and returns the zero-based index
        /// of the first occurrence within the collection.
        /// </summary>
        int System.Collections.IList.IndexOf(object value)
        {
            return this.IndexOf((RadioGroupItem)value);
        }
        //=================================================================
        // public virtual Insert(int index, RadioGroupItem value)
        //-----------------------------------------------------------------
        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        public virtual void Insert(int index, RadioGroupItem value)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
            }
            // An index equal to Count is allowed and appends the item.
            if (index > _count)
            {
                throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
            }
            if (_count == _array.Length)
            {
                EnsureCapacity(_count + 1);
            }
            ++_version;
            if (index < _count)
            {
                // Example: with 3 items, inserting at 1 shifts items 1 and 2 to slots 2 and 3. The
                // new item is then written to slot 1.
                System.Array.Copy(_array, index, _array, index + 1, _count - index);
            }
            _array[index] = value;
            _count++;
        }
        //=================================================================
        // void IList.Insert(int index, object value)   (IList member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        void System.Collections.IList.Insert(int index, object value)
        {
            this.Insert(index, (RadioGroupItem)value);
        }
        //=================================================================
        // public static ReadOnly(RadioGroupCollection collection)
        //-----------------------------------------------------------------
        /// <summary>
        /// Returns a read-only wrapper for the specified list.
        /// </summary>
        public static RadioGroupCollection ReadOnly(RadioGroupCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // The wrapper shares the collection rather than copying it, so later changes through
            // the original show up in it.
            return new ReadOnlyList(collection);
        }
        //=================================================================
        // public virtual Remove(RadioGroupItem value)
        //-----------------------------------------------------------------
        /// <summary>
        /// Removes the first occurrence of the specified element from the
        /// collection.
        /// </summary>
        public virtual void Remove(RadioGroupItem value)
        {
            int i = IndexOf(value);
            // A missing item is ignored and does not change the version.
            if (i >= 0)
                RemoveAt(i);
        }
        //=================================================================
        // void IList.Remove(object value)     (IList member)
        //-----------------------------------------------------------------
        /// <summary>
        /// Removes the first occurrence of the specified element from the
        /// collection.
        /// </summary>
        void System.Collections.IList.Remove(object value)
        {
            this.Remove((RadioGroupItem)value);
        }
        //=================================================================
        // public virtual RemoveAt(int index)
        //-----------------------------------------------------------------
        /// <summary>
        /// Removes the element at the specified index.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            ValidateIndex(index);

            ++_version;
            // Count is decremented before the comparison, so removing the last item skips the
            // shift. Example: removing index 2 of 5 items makes the count 4 and moves slots 3 and
            // 4 to 2 and 3.
            if (index < --_count)
            {
                System.Array.Copy(_array, index + 1, _array, index, _count - index);
            }
            // Clears the slot vacated at the end.
            _array[_count] = null;
        }
        //=================================================================
        // public virtual RemoveRange(int index, int count)
        //-----------------------------------------------------------------
        /// <summary>
        /// Removes a range of elements from the collection.
        /// </summary>
        public virtual void RemoveRange(int index, int count)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");

            if (count < 0)
                throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");

            if (index + count > _count)
                throw new ArgumentException("Arguments denote invalid range of elements.");

            // An empty range is valid, including one at index Count, and changes nothing.
            if (count == 0)
                return;

            ++_version;
            _count -= count;

            // Example: with 5 items, index 1 and count 2, Count becomes 3. Slots 3 and 4 move to 1
            // and 2, then slots 3 and 4 are cleared.
            if (index < _count)
                System.Array.Copy(_array, index + count, _array, index, _count - index);

            System.Array.Clear(_array, _count, count);
        }
        //=================================================================
        // public virtual Reverse()
        //-----------------------------------------------------------------
        /// <summary>
        /// Reverses the order of the elements in the collection.
        /// </summary>
        public virtual void Reverse()
        {
            // Zero or one item has no visible reversal, so the version is left alone.
            if (_count <= 1)
                return;

            ++_version;
            System.Array.Reverse(_array, 0, _count);
        }
        //=================================================================
        // public virtual Reverse(int index, int count)
        //-----------------------------------------------------------------
        /// <summary>
        /// Reverses the order of a range of elements in the collection.
        /// </summary>
        public virtual void Reverse(int index, int count)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");

            if (count < 0)
                throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");

            if (index + count > _count)
                throw new ArgumentException("Arguments denote invalid range of elements.");

            // Ranges of zero or one item leave the version unchanged.
            if (count <= 1 || _count <= 1)
                return;

            ++_version;
            System.Array.Reverse(_array, index, count);
        }
        //=================================================================
        // public virtual Sort()
        //-----------------------------------------------------------------
        /// <summary>
        /// Sorts the elements in the collection.
        /// </summary>
        public virtual void Sort()
        {
            if (_count <= 1)
                return;

            ++_version;

			// Uses each item's IComparable. Array.Sort is not stable, so equal items may change
			// their relative order.
			System.Array.Sort( _array, 0, _count );
        }
        //=================================================================
        // public virtual Sort(IComparer comparer)
        //-----------------------------------------------------------------
        /// <summary>
        /// Sorts the elements in the collection using the specified comparer.
        /// </summary>
        public virtual void Sort(System.Collections.IComparer comparer)
        {
            if (_count <= 1)
                return;

            ++_version;
            // A null comparer makes Array.Sort fall back to the default comparison.
            System.Array.Sort(_array, 0, _count, comparer);
        }
        //=================================================================
        // public virtual Sort(int index, int count, IComparer comparer)
        //-----------------------------------------------------------------
        /// <summary>
        /// Sorts the elements in a range of the collection using the specified
        /// comparer.
        /// </summary>
        public virtual void Sort(int index, int count, System.Collections.IComparer comparer)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");

            if (count < 0)
                throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");

            if (index + count > _count)
                throw new ArgumentException("Arguments denote invalid range of elements.");

            if (count <= 1 || _count <= 1)
                return;

            ++_version;
            System.Array.Sort(_array, index, count, comparer);
        }
        //=================================================================
        // public static Synchronized(RadioGroupCollection collection)
        //-----------------------------------------------------------------
        /// <summary>
        /// Returns a synchronized (thread-safe) wrapper for the specified
        /// collection.
        /// </summary>
        public static RadioGroupCollection Synchronized(RadioGroupCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Each member locks the collection's SyncRoot for its own call only. Code that
            // enumerates must hold that lock for the whole loop.
            return new SyncList(collection);
        }
        //=================================================================
        // public virtual RadioGroupItem[] ToArray()
        //-----------------------------------------------------------------
        /// <summary>
        /// Copies the elements of the collection to a new array.
        /// </summary>
        public virtual RadioGroupItem[] ToArray()
        {
            // The new array has exactly Count slots, and the items are the same references.
            RadioGroupItem[] array = new RadioGroupItem[_count];
            System.Array.Copy(_array, array, _count);
            return array;
        }
        //=================================================================
        // public virtual TrimToSize()
        //-----------------------------------------------------------------
        /// <summary>
        /// Sets the capacity to the actual number of elements in the collection.
        /// </summary>
        public virtual void TrimToSize()
        {
            // The Capacity setter ignores an equal value and turns zero into 16. So an empty
            // collection trimmed from 16 slots still has 16.
            Capacity = _count;
        }
        //=================================================================
        // public static Unique(RadioGroupCollection collection)
        //-----------------------------------------------------------------
        /// <summary>
        /// Returns a wrapper that guarantees no two elements in the specified
        /// collection will have the same value.
        /// </summary>
        public static RadioGroupCollection Unique(RadioGroupCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Checked once, from the end: an item whose first match lies before its own index is a
            // duplicate. Index 0 has nothing before it, so the loop stops at 1. The cost grows
            // with the square of Count.
            for (int i = collection.Count - 1; i > 0; --i)
                if (collection.IndexOf(collection[i]) < i)
                    throw new ArgumentException("Argument cannot contain duplicate elements.", "collection");

            // Uniqueness is enforced only for changes made through the returned wrapper. Changes
            // made directly to collection are not checked.
            return new UniqueList(collection);
        }
        #endregion

        #region Private Methods
        //=================================================================
        // private CheckEnumIndex(int index)
        //-----------------------------------------------------------------
        /// <summary>
        /// Checks whether an enumerator is on a valid collection element.
        /// </summary>
        private void CheckEnumIndex(int index)
        {
            // Covers both the state before the first MoveNext (index -1) and the state after
            // MoveNext has returned false.
            if (index < 0 || index >= _count)
                throw new System.InvalidOperationException("Enumerator is not on a collection element.");
        }
        //=================================================================
        // private CheckEnumVersion(int version)
        //-----------------------------------------------------------------
        /// <summary>
        /// Checks whether an enumerator is valid.
        /// </summary>
        private void CheckEnumVersion(int version)
        {
            if (version != _version)
                throw new System.InvalidOperationException("Enumerator invalidated by modification to collection.");
        }
        //=================================================================
        // private CheckTargetArray(Array array, int arrayIndex)
        //-----------------------------------------------------------------
        /// <summary>
        /// Checks whether an array is valid as a target for CopyTo().
        /// </summary>
        private void CheckTargetArray(System.Array array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException("array");

            if (array.Rank > 1)
                throw new System.ArgumentException("Argument cannot be multidimensional.", "array");

            if (arrayIndex < 0)
                throw new System.ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");

            if (arrayIndex >= array.Length)
                throw new System.ArgumentException("Argument must be less than array length.", "arrayIndex");

            // Example: copying 3 items into an array of length 5 at index 3 fails, since only 2
            // slots remain.
            if (_count > array.Length - arrayIndex)
                throw new System.ArgumentException("Argument section must be large enough for collection.", "array");
        }
        //=================================================================
        // private EnsureCapacity(int minimum)
        //-----------------------------------------------------------------
        /// <summary>
        /// Ensures that the collection has the specified minimum capacity.
        /// </summary>
        private void EnsureCapacity(int minimum)
        {
            // Doubles the current length, or starts at 16 from a zero-length array, but never goes
            // below minimum.
            int capacity = (_array.Length == 0) ? _defaultCapacity : 2 * _array.Length;
            if (capacity < minimum)
            {
                capacity = minimum;
            }
            Capacity = capacity;
        }
        //=================================================================
        // private ValidateIndex(int index)
        //-----------------------------------------------------------------
        /// <summary>
        /// Checks whether an object index is within the valid range.
        /// </summary>
        private void ValidateIndex(int index)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");

            if (index >= _count)
                throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
        }
        #endregion

        #region Private Classes
        //=================================================================
        // private class Enumerator : IRadioGroupItemEnumerator
        //-----------------------------------------------------------------
        /// <summary>
        /// Supports a simple iteration over a RadioGroupCollection. This is the
        /// default implementation of IRadioGroupItemEnumerator.
        /// </summary>
        [Serializable()]
        private sealed class Enumerator : IRadioGroupItemEnumerator
        {
            /// <summary>
            /// Holds the collection and the version seen at creation. Reads go through the
            /// collection's indexer, so they see the current contents.
            /// </summary>
            readonly private RadioGroupCollection _collection;
            readonly private int _version;
            private int _index;

            internal Enumerator(RadioGroupCollection collection)
            {
                _collection = collection;
                _version = collection._version;
                _index = -1;
            }

            public RadioGroupItem Current
            {
                get
                {
                    _collection.CheckEnumIndex(_index);
                    _collection.CheckEnumVersion(_version);
                    return _collection[_index];
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }

            public bool MoveNext()
            {
                _collection.CheckEnumVersion(_version);
                // The index keeps increasing past the end, so every further call also returns
                // false until Reset.
                return (++_index < _collection.Count);
            }

            public void Reset()
            {
                // Reset also throws if the collection has changed since the enumerator was
                // created.
                _collection.CheckEnumVersion(_version);
                _index = -1;
            }
        }
        //=================================================================
        // private class ReadOnlyList : RadioGroupCollection
        //-----------------------------------------------------------------
        /// <summary>
        /// Read-only wrapper around a RadioGroupCollection.
        /// </summary>
        [Serializable()]
        private sealed class ReadOnlyList : RadioGroupCollection
        {
            /// <summary>
            /// Forwards every read to the wrapped collection and throws NotSupportedException on
            /// every change. The wrapped collection can still be changed through its own reference.
            /// </summary>
            private RadioGroupCollection _collection;

            internal ReadOnlyList(RadioGroupCollection collection)
                : base(Tag.Default)
            {
                _collection = collection;
            }

            protected override RadioGroupItem[] InnerArray
            {
                get { return _collection.InnerArray; }
            }

            public override int Capacity
            {
                get
                {
                    return _collection.Capacity;
                }
                set
                {
                    throw new NotSupportedException("Read-only collections cannot be modified.");
                }
            }

            public override int Count
            {
                get { return _collection.Count; }
            }

            public override bool IsFixedSize
            {
                // Reports a fixed size because Add, Insert and all the removals throw here.
                get { return true; }
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override bool IsSynchronized
            {
                get { return _collection.IsSynchronized; }
            }

            public override bool IsUnique
            {
                get { return _collection.IsUnique; }
            }

            public override RadioGroupItem this[int index]
            {
                get
                {
                    return _collection[index];
                }
                set
                {
                    throw new NotSupportedException("Read-only collections cannot be modified.");
                }
            }

            public override object SyncRoot
            {
                get { return _collection.SyncRoot; }
            }

            public override int Add(RadioGroupItem value)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void AddRange(RadioGroupCollection collection)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void AddRange(RadioGroupItem[] array)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override int BinarySearch(RadioGroupItem value)
            {
                return _collection.BinarySearch(value);
            }

            public override void Clear()
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override object Clone()
            {
                // Clones the wrapped collection and wraps the copy, so the clone is also read-only
                // and independent of the original.
                return new ReadOnlyList((RadioGroupCollection)_collection.Clone());
            }

            public override void CopyTo(RadioGroupItem[] array)
            {
                _collection.CopyTo(array);
            }

            public override void CopyTo(RadioGroupItem[] array, int arrayIndex)
            {
                _collection.CopyTo(array, arrayIndex);
            }

            public override IRadioGroupItemEnumerator GetEnumerator()
            {
                // Returns the wrapped collection's own enumerator, so changes through the original
                // invalidate it.
                return _collection.GetEnumerator();
            }

            public override int IndexOf(RadioGroupItem value)
            {
                return _collection.IndexOf(value);
            }

            public override void Insert(int index, RadioGroupItem value)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void Remove(RadioGroupItem value)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void RemoveAt(int index)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void RemoveRange(int index, int count)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void Reverse()
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void Reverse(int index, int count)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void Sort()
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void Sort(System.Collections.IComparer comparer)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override void Sort(int index, int count, System.Collections.IComparer comparer)
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }

            public override RadioGroupItem[] ToArray()
            {
                return _collection.ToArray();
            }

            public override void TrimToSize()
            {
                throw new NotSupportedException("Read-only collections cannot be modified.");
            }
        }
        //=================================================================
        // private class SyncList : RadioGroupCollection
        //-----------------------------------------------------------------
        [Serializable()]
        private sealed class SyncList : RadioGroupCollection
        {
            /// <summary>
            /// Every member that reaches the wrapped collection's state locks _root, which is
            /// captured once at construction.
            /// </summary>
            private RadioGroupCollection _collection;
            private object _root;

            internal SyncList(RadioGroupCollection collection)
                : base(Tag.Default)
            {
                // For an unwrapped collection this is the collection itself. Code locking the
                // original and code using the wrapper therefore exclude each other.
                _root = collection.SyncRoot;
                _collection = collection;
            }

            protected override RadioGroupItem[] InnerArray
            {
                get
                {
                    lock (_root)
                        return _collection.InnerArray;
                }
            }

            public override int Capacity
            {
                get
                {
                    lock (_root)
                        return _collection.Capacity;
                }
                set
                {
                    lock (_root)
                        _collection.Capacity = value;
                }
            }

            public override int Count
            {
                get
                {
                    lock (_root)
                        return _collection.Count;
                }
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
            {
                get { return true; }
            }

            public override bool IsUnique
            {
                get { return _collection.IsUnique; }
            }

            public override RadioGroupItem this[int index]
            {
                get
                {
                    lock (_root)
                        return _collection[index];
                }
                set
                {
                    lock (_root)
                        _collection[index] = value;
                }
            }

            public override object SyncRoot
            {
                get { return _root; }
            }

            public override int Add(RadioGroupItem value)
            {
                lock (_root)
                    return _collection.Add(value);
            }

            public override void AddRange(RadioGroupCollection collection)
            {
                lock (_root)
                    _collection.AddRange(collection);
            }

            public override void AddRange(RadioGroupItem[] array)
            {
                lock (_root)
                    _collection.AddRange(array);
            }

            public override int BinarySearch(RadioGroupItem value)
            {
                lock (_root)
                    return _collection.BinarySearch(value);
            }

            public override void Clear()
            {
                lock (_root)
                    _collection.Clear();
            }

            public override object Clone()
            {
                // The clone gets its own SyncRoot, the cloned collection, so it does not share a
                // lock with the original.
                lock (_root)
                    return new SyncList((RadioGroupCollection)_collection.Clone());
            }

            public override void CopyTo(RadioGroupItem[] array)
            {
                lock (_root)
                    _collection.CopyTo(array);
            }

            public override void CopyTo(RadioGroupItem[] array, int arrayIndex)
            {
                lock (_root)
                    _collection.CopyTo(array, arrayIndex);
            }

            public override IRadioGroupItemEnumerator GetEnumerator()
            {
                // Only creating the enumerator is locked; iterating it is not.
                lock (_root)
                    return _collection.GetEnumerator();
            }

            public override int IndexOf(RadioGroupItem value)
            {
                lock (_root)
                    return _collection.IndexOf(value);
            }

            public override void Insert(int index, RadioGroupItem value)
            {
                lock (_root)
                    _collection.Insert(index, value);
            }

            public override void Remove(RadioGroupItem value)
            {
                lock (_root)
                    _collection.Remove(value);
            }

            public override void RemoveAt(int index)
            {
                lock (_root)
                    _collection.RemoveAt(index);
            }

            public override void RemoveRange(int index, int count)
            {
                lock (_root)
                    _collection.RemoveRange(index, count);
            }

            public override void Reverse()
            {
                lock (_root)
                    _collection.Reverse();
            }

            public override void Reverse(int index, int count)
            {
                lock (_root)
                    _collection.Reverse(index, count);
            }

            public override void Sort()
            {
                lock (_root)
                    _collection.Sort();
            }

            public override void Sort(System.Collections.IComparer comparer)
            {
                lock (_root)
                    _collection.Sort(comparer);
            }

            public override void Sort(int index, int count, System.Collections.IComparer comparer)
            {
                lock (_root)
                    _collection.Sort(index, count, comparer);
            }

            public override RadioGroupItem[] ToArray()
            {
                lock (_root)
                    return _collection.ToArray();
            }

            public override void TrimToSize()
            {
                lock (_root)
                    _collection.TrimToSize();
            }
        }
        //=================================================================
        // private class UniqueList : RadioGroupCollection
        //-----------------------------------------------------------------
        [Serializable()]
        private sealed class UniqueList : RadioGroupCollection
        {
            /// <summary>
            /// Checks each added or replaced item against the current contents through IndexOf, so
            /// equality follows Equals. Removals, sorts and reversals pass straight through.
            /// </summary>
            private RadioGroupCollection _collection;

            internal UniqueList(RadioGroupCollection collection)
                : base(Tag.Default)
            {
                _collection = collection;
            }

            protected override RadioGroupItem[] InnerArray
            {
                get { return _collection.InnerArray; }
            }

            public override int Capacity
            {
                get
                {
                    return _collection.Capacity;
                }
                set
                {
                    _collection.Capacity = value;
                }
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
            {
                get { return _collection.IsSynchronized; }
            }

            public override bool IsUnique
            {
                get { return true; }
            }

            public override RadioGroupItem this[int index]
            {
                get
                {
                    return _collection[index];
                }
                set
                {
                    // Allows writing an item back at its own index. Only a match at another index
                    // is rejected.
                    CheckUnique(index, value);
                    _collection[index] = value;
                }
            }

            public override object SyncRoot
            {
                get { return _collection.SyncRoot; }
            }

            public override int Add(RadioGroupItem value)
            {
                CheckUnique(value);
                return _collection.Add(value);
            }

            public override void AddRange(RadioGroupCollection collection)
            {
                // Every item is checked, against the collection and the items ahead of it in the
                // range, before any is added, so a rejected range leaves the collection unchanged.
                int index = 0;
                foreach (RadioGroupItem value in collection)
                {
                    CheckUnique(value);
                    if (collection.IndexOf(value) < index++)
                        throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
                }

                _collection.AddRange(collection);
            }

            public override void AddRange(RadioGroupItem[] array)
            {
                int index = 0;
                foreach (RadioGroupItem value in array)
                {
                    CheckUnique(value);
                    if (Array.IndexOf(array, value) < index++)
                        throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
                }

                _collection.AddRange(array);
            }

            public override int BinarySearch(RadioGroupItem value)
            {
                return _collection.BinarySearch(value);
            }

            public override void Clear()
            {
                _collection.Clear();
            }

            public override object Clone()
            {
                // The clone is also unique-checked and wraps an independent copy.
                return new UniqueList((RadioGroupCollection)_collection.Clone());
            }

            public override void CopyTo(RadioGroupItem[] array)
            {
                _collection.CopyTo(array);
            }

            public override void CopyTo(RadioGroupItem[] array, int arrayIndex)
            {
                _collection.CopyTo(array, arrayIndex);
            }

            public override IRadioGroupItemEnumerator GetEnumerator()
            {
                return _collection.GetEnumerator();
            }

            public override int IndexOf(RadioGroupItem value)
            {
                return _collection.IndexOf(value);
            }

            public override void Insert(int index, RadioGroupItem value)
            {
                CheckUnique(value);
                _collection.Insert(index, value);
            }

            public override void Remove(RadioGroupItem value)
            {
                _collection.Remove(value);
            }

            public override void RemoveAt(int index)
            {
                _collection.RemoveAt(index);
            }

            public override void RemoveRange(int index, int count)
            {
                _collection.RemoveRange(index, count);
            }

            public override void Reverse()
            {
                _collection.Reverse();
            }

            public override void Reverse(int index, int count)
            {
                _collection.Reverse(index, count);
            }

            public override void Sort()
            {
                _collection.Sort();
            }

            public override void Sort(System.Collections.IComparer comparer)
            {
                _collection.Sort(comparer);
            }

            public override void Sort(int index, int count, System.Collections.IComparer comparer)
            {
                _collection.Sort(index, count, comparer);
            }

            public override RadioGroupItem[] ToArray()
            {
                return _collection.ToArray();
            }

            public override void TrimToSize()
            {
                _collection.TrimToSize();
            }

            private void CheckUnique(RadioGroupItem value)
            {
                // Duplicates throw NotSupportedException rather than ArgumentException.
                if (IndexOf(value) >= 0)
                    throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
            }

            private void CheckUnique(int index, RadioGroupItem value)
            {
                int i = IndexOf(value);
                if (i >= 0 && i != index)
                    throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
            }
        }
        #endregion

        #region Private Enumerations
        // This enumeration is used as a simple method of implementing pseudo
        // named parameters for the private constructors. It isn't intended to
        // be used outside that context.
        //-----------------------------------------------------------------
        /// <summary>
        /// Private tag used for pseudo-named parameters. For internal use only.
        /// </summary>
        private enum Tag
        {
            Default
        }
        #endregion
    }
}
