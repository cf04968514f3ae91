/*
 * Keeps NodeLink items in a growable array whose first _count slots hold the elements, and offers
 * list operations over that range: adding, inserting, removing, searching, sorting, reversing,
 * copying and cloning. Each operation that changes elements bumps a version number that
 * enumerators record, so an enumerator used after such a change throws. Three private subclasses
 * hold no array of their own and wrap an existing collection instead. One rejects every change,
 * one locks the shared SyncRoot around data access and changes, and one rejects values already
 * present. The static ReadOnly, Synchronized and Unique methods wrap the given instance itself, so
 * each wrapper sees later changes made to that instance.
 */
using System;
using System.Collections;
using System.Threading;

namespace RenneVo.Core
{
	[Serializable]
	public class NodeLinkCollection : INodeLinkList, INodeLinkCollection, IList, ICollection, IEnumerable, ICloneable
	{
		/// <summary>
		/// Size given to a zero-length array on its first growth, and to the array when Capacity is
		/// set to 0 on an empty collection.
		/// </summary>
		private const int _defaultCapacity = 16;

		/// <summary>
		/// Backing store: only indexes below _count hold elements, and Clear, RemoveAt and
		/// RemoveRange reset vacated slots so spare slots past _count keep their default value.
		/// </summary>
		private NodeLink[] _array;

		/// <summary>
		/// Number of elements in use; operations keep 0 &lt;= _count &lt;= _array.Length.
		/// </summary>
		private int _count;

		/// <summary>
		/// Bumped by each operation that changes elements so enumerators can detect modification;
		/// being non-serialized, it restarts at 0 after deserialization.
		/// </summary>
		[NonSerialized]
		private int _version;

		/// <summary>
		/// Forwards to the typed indexer, so its index check and version bump apply; a value that
		/// is not a NodeLink fails the cast.
		/// </summary>
		object System.Collections.IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = (NodeLink)value; }
		}

		/// <summary>
		/// Lets AddRange copy straight from another collection's array; wrappers return their
		/// wrapped collection's array instead. The array may have unused slots past Count.
		/// </summary>
		protected virtual NodeLink[] InnerArray
		{
			get { return _array; }
		}

		public virtual int Capacity
		{
			get { return _array.Length; }
			// Setting the current length does nothing, and a value below Count throws, which
			// covers every negative value. Setting 0 on an empty collection allocates
			// _defaultCapacity slots, and any other value reallocates to exactly that size and
			// copies the first _count elements. Example: with 8 slots and no elements, setting 0
			// yields 16 slots.
			set
			{
				if (value == _array.Length)
				{
					return;
				}
				else if (value < _count)
				{
					throw new ArgumentOutOfRangeException ("Capacity", value, "Value cannot be less than Count.");
				}
				else if (value == 0)
				{
					_array = new NodeLink [_defaultCapacity];
					return;
				}
				else
				{
					NodeLink[] array = new NodeLink [value];
					Array.Copy(_array, array, _count);
					_array = array;
					return;
				}
			}
		}

		public virtual int Count
		{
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
		/// False here; UniqueList reports true, and the other wrappers report the wrapped
		/// collection's value.
		/// </summary>
		public virtual bool IsUnique
		{
			get { return false; }
		}

		public virtual NodeLink this[int index]
		{
			get
			{
				// Checks against Count, not the array length, so spare slots past the last element
				// cannot be read.
				ValidateIndex(index);
				return _array[index];
			}
			set
			{
				ValidateIndex(index);
				// Overwriting an element counts as a change, so open enumerators throw afterwards.
				++_version;
				_array[index] = value;
			}
		}

		/// <summary>
		/// The collection locks on itself; wrappers report the wrapped collection's root, so every
		/// wrapper of one collection shares this lock object.
		/// </summary>
		public virtual object SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// Called only by the wrapper subclasses. It allocates no array, so _array stays null and
		/// _count stays 0, and the wrapper must send each data access to its wrapped collection.
		/// The call on tag changes no state.
		/// </summary>
		private NodeLinkCollection(NodeLinkCollection.Tag tag) : base()
		{
			tag.ToString();
		}

		public NodeLinkCollection()
		{
			_array = new NodeLink[_defaultCapacity];
		}

		/// <summary>
		/// A capacity of 0 is allowed; the first Add then grows the array to _defaultCapacity.
		/// </summary>
		public NodeLinkCollection(int capacity)
		{
			if (capacity < 0)
			{
				throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
			}
			_array = new NodeLink[capacity];
		}

		/// <summary>
		/// Sizes the array to exactly the source's Count before copying, so an empty source gives
		/// capacity 0.
		/// </summary>
		public NodeLinkCollection(NodeLinkCollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			_array = new NodeLink[collection.Count];
			AddRange(collection);
		}

		public NodeLinkCollection(NodeLink[] array)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			_array = new NodeLink[array.Length];
			AddRange(array);
		}

		/// <summary>
		/// Appends at index _count and returns that index. Growth happens only when every slot is
		/// full: with 16 slots and 16 elements, EnsureCapacity(17) doubles the array to 32.
		/// </summary>
		public virtual int Add(NodeLink value)
		{
			if (_count == _array.Length)
			{
				EnsureCapacity(_count + 1);
			}
			_version++;
			int index = _count;
			_count = index + 1;
			_array[index] = value;
			return index;
		}

		int System.Collections.IList.Add(object value)
		{
			return this.Add((NodeLink)value);
		}

		/// <summary>
		/// Copies the source's InnerArray in one block, so a wrapper passed as source supplies its
		/// wrapped array. Example: 10 elements in 16 slots plus 40 more needs 50 slots; doubling
		/// gives only 32, so EnsureCapacity allocates exactly 50.
		/// </summary>
		public virtual void AddRange(NodeLinkCollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			else if (collection.Count == 0)
			{
				return;
			}
			else
			{
				if (this._count + collection.Count > this._array.Length)
				{
					this.EnsureCapacity(this._count + collection.Count);
				}
				this._version++;
				// InnerArray is read after any growth, so adding a collection to itself copies
				// from the enlarged array, which still holds the original elements.
				Array.Copy(collection.InnerArray, 0, this._array, this._count, collection.Count);
				this._count = this._count + collection.Count;
				return;
			}
		}

		/// <summary>
		/// Same block copy as the collection overload, using the array's full Length.
		/// </summary>
		public virtual void AddRange(NodeLink[] array)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			else if (array.Length == 0)
			{
				return;
			}
			else
			{
				if (this._count + array.Length > this._array.Length)
				{
					this.EnsureCapacity(this._count + array.Length);
				}
				this._version++;
				Array.Copy(array, 0, this._array, this._count, array.Length);
				this._count = this._count + array.Length;
				return;
			}
		}

		/// <summary>
		/// Searches only the first _count slots with the default comparer for NodeLink. The
		/// elements must already be sorted in that order, and a miss returns the bitwise complement
		/// of the insertion point, as Array.BinarySearch does.
		/// </summary>
		public virtual int BinarySearch(NodeLink value)
		{
			int value1 = System.Array.BinarySearch<NodeLink>(this._array, 0, this._count, value);
			return value1;
		}

		/// <summary>
		/// An empty collection returns early without bumping the version, so open enumerators stay
		/// valid. Otherwise the used slots are reset to their default value and the capacity is
		/// unchanged.
		/// </summary>
		public virtual void Clear()
		{
			if (_count == 0)
			{
				return;
			}
			_version++;
			Array.Clear(_array, 0, _count);
			_count = 0;
		}

		/// <summary>
		/// Builds a plain collection with an array sized to Count, copies the used slots into it
		/// and carries over the version. The NodeLink values are copied slot by slot, not cloned,
		/// and an empty collection gives a clone with capacity 0.
		/// </summary>
		public virtual object Clone()
		{
			NodeLinkCollection nodeLinkCollection = new NodeLinkCollection(this._count);
			Array.Copy(this._array, 0, nodeLinkCollection._array, 0, this._count);
			nodeLinkCollection._count = this._count;
			nodeLinkCollection._version = this._version;
			return nodeLinkCollection;
		}

		/// <summary>
		/// Not virtual, but it goes through the virtual IndexOf, so a wrapper searches its wrapped
		/// collection.
		/// </summary>
		public bool Contains(NodeLink value)
		{
			return this.IndexOf(value) >= 0;
		}

		bool System.Collections.IList.Contains(object value)
		{
			return this.Contains((NodeLink)value);
		}

		/// <summary>
		/// The target needs at least Count slots. Because CheckTargetArray requires an arrayIndex
		/// below array.Length, a zero-length target throws even when the collection is empty.
		/// </summary>
		public virtual void CopyTo(NodeLink[] array)
		{
			this.CheckTargetArray(array, 0);
			Array.Copy(this._array, array, this._count);
		}

		/// <summary>
		/// Example: with 3 elements and arrayIndex 2, the target needs at least 5 slots.
		/// </summary>
		public virtual void CopyTo(NodeLink[] array, int arrayIndex)
		{
			this.CheckTargetArray(array, arrayIndex);
			Array.Copy(this._array, 0, (System.Array)array, arrayIndex, this._count);
		}

		/// <summary>
		/// Validation runs before the cast, so a null or multidimensional array gets an argument
		/// exception; a one-dimensional array of another element type fails the cast.
		/// </summary>
		void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
		{
			this.CheckTargetArray(array, arrayIndex);
			this.CopyTo((NodeLink[])array, arrayIndex);
		}

		/// <summary>
		/// The enumerator records the current version, and any later change to this collection
		/// makes its MoveNext, Reset and Current throw.
		/// </summary>
		public virtual INodeLinkEnumerator GetEnumerator()
		{
			return new NodeLinkCollection.Enumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return (System.Collections.IEnumerator)this.GetEnumerator();
		}

		/// <summary>
		/// Linear search of the used slots with the default equality for NodeLink; returns the
		/// first match or -1.
		/// </summary>
		public virtual int IndexOf(NodeLink value)
		{
			int value1 = System.Array.IndexOf<NodeLink>(this._array, value, 0, this._count);
			return value1;
		}

		int System.Collections.IList.IndexOf(object value)
		{
			return this.IndexOf((NodeLink)value);
		}

		/// <summary>
		/// An index equal to Count appends. Growth happens before the shift, and then the elements
		/// from index onward move right by one. Example: inserting at 1 into [a,b,c] moves b and c
		/// to slots 2 and 3, then writes the value at slot 1.
		/// </summary>
		public virtual void Insert(int index, NodeLink value)
		{
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			}
			else if (index > this._count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
			}
			else
			{
				if (this._count == this._array.Length)
				{
					this.EnsureCapacity(this._count + 1);
				}
				this._version++;
				if (index < this._count)
				{
					Array.Copy(this._array, index, this._array, index + 1, this._count - index);
				}
				this._array[index] = value;
				this._count = this._count + 1;
				return;
			}
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			this.Insert(index, (NodeLink)value);
		}

		/// <summary>
		/// Wraps the given instance, not a copy, so later changes to it show through the read-only
		/// view.
		/// </summary>
		public static NodeLinkCollection ReadOnly(NodeLinkCollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			return new NodeLinkCollection.ReadOnlyList(collection);
		}

		/// <summary>
		/// Removes only the first equal element; an absent value leaves both the elements and the
		/// version unchanged.
		/// </summary>
		public virtual void Remove(NodeLink value)
		{
			int num = this.IndexOf(value);
			if (num >= 0)
			{
				this.RemoveAt(num);
			}
		}

		void System.Collections.IList.Remove(object value)
		{
			this.Remove((NodeLink)value);
		}

		/// <summary>
		/// Count drops first, so _count - index is then the number of elements after the removed
		/// one. Example: removing index 1 from 5 elements sets _count to 4, moves slots 2..4 down
		/// to 1..3, then resets slot 4.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			this.ValidateIndex(index);
			this._version++;
			this._count = this._count - 1;
			if (index < this._count)
			{
				Array.Copy(this._array, index + 1, this._array, index, this._count - index);
			}
			// Resets the vacated last slot so that spare slots past Count hold only default
			// values.
			this._array[this._count] = default(NodeLink);
		}

		/// <summary>
		/// A count of 0 passes validation and changes nothing, not even the version; index may
		/// equal Count in that case.
		/// </summary>
		public virtual void RemoveRange(int index, int count)
		{
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			}
			else if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			}
			else if (index + count > this._count)
			{
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			else if (count != 0)
			{
				this._version++;
				this._count -= count;
				// Example: index 1 and count 2 out of 6 elements leaves _count at 4, moves slots
				// 3..5 down to 1..3, then clears slots 4 and 5.
				if (index < this._count)
				{
					Array.Copy(this._array, index + count, this._array, index, this._count - index);
				}
				Array.Clear(this._array, this._count, count);
				return;
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Fewer than two elements returns early without a version bump.
		/// </summary>
		public virtual void Reverse()
		{
			if (this._count <= 1)
			{
				return;
			}
			this._version++;
			Array.Reverse(this._array, 0, this._count);
		}

		/// <summary>
		/// The range rules match RemoveRange, and a range of fewer than two elements is a no-op
		/// that keeps the version.
		/// </summary>
		public virtual void Reverse(int index, int count)
		{
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			}
			else if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			}
			else if (index + count > this._count)
			{
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			else if (count > 1 && this._count > 1)
			{
				this._version++;
				Array.Reverse(this._array, index, count);
				return;
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Sorts the used slots with the default comparison for NodeLink; fewer than two elements
		/// returns without bumping the version.
		/// </summary>
		public virtual void Sort()
		{
			if (this._count <= 1)
			{
				return;
			}
			this._version++;
			System.Array.Sort<NodeLink>(this._array, 0, this._count);
		}

		/// <summary>
		/// A null comparer makes Array.Sort fall back to each element's IComparable implementation.
		/// </summary>
		public virtual void Sort(IComparer comparer)
		{
			if (this._count <= 1)
			{
				return;
			}
			this._version++;
			Array.Sort(this._array, 0, this._count, comparer);
		}

		/// <summary>
		/// Sorts only the given range, validated as in RemoveRange.
		/// </summary>
		public virtual void Sort(int index, int count, IComparer comparer)
		{
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			}
			else if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			}
			else if (index + count > this._count)
			{
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			else if (count > 1 && this._count > 1)
			{
				this._version++;
				Array.Sort(this._array, index, count, comparer);
				return;
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Wraps the given instance. The wrapper locks on that instance's SyncRoot, so callers that
		/// lock SyncRoot themselves share the same lock.
		/// </summary>
		public static NodeLinkCollection Synchronized(NodeLinkCollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			return new NodeLinkCollection.SyncList(collection);
		}

		/// <summary>
		/// Returns a new array of exactly Count elements; changing it does not affect the
		/// collection.
		/// </summary>
		public virtual NodeLink[] ToArray()
		{
			NodeLink[] nodeLinkArray = new NodeLink[this._count];
			Array.Copy(this._array, (System.Array)nodeLinkArray, this._count);
			return nodeLinkArray;
		}

		/// <summary>
		/// Shrinks the array to Count through the Capacity setter. On an empty collection that
		/// setter allocates _defaultCapacity slots instead of zero, unless the array is already
		/// zero-length.
		/// </summary>
		public virtual void TrimToSize()
		{
			this.Capacity = this._count;
		}

		/// <summary>
		/// Checks the existing contents before wrapping. Walking down from the last element, any
		/// earlier equal element makes IndexOf return less than i: for [a,b,a], i=2 finds a at 0
		/// and throws. Index 0 is skipped because nothing comes before it. Changes made later
		/// through the original reference bypass this wrapper's checks.
		/// </summary>
		public static NodeLinkCollection Unique(NodeLinkCollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			for (int i = collection.Count - 1; i > 0; i--)
			{
				if (collection.IndexOf(collection[i]) < i)
				{
					throw new ArgumentException("collection", "Argument cannot contain duplicate elements.");
				}
			}
			return new NodeLinkCollection.UniqueList(collection);
		}

		/// <summary>
		/// Rejects Current before the first MoveNext (index -1) and after the last element (index
		/// equal to Count).
		/// </summary>
		private void CheckEnumIndex(int index)
		{
			if (index < 0 || index >= this._count)
			{
				throw new InvalidOperationException("Enumerator is not on a collection element.");
			}
		}

		/// <summary>
		/// Compares an enumerator's recorded version with the live one.
		/// </summary>
		private void CheckEnumVersion(int version)
		{
			if (version != this._version)
			{
				throw new InvalidOperationException("Enumerator invalidated by modification to collection.");
			}
		}

		/// <summary>
		/// The order of checks fixes which exception comes first: null, then rank, then a negative
		/// index, then an index not below the length, then too little room after arrayIndex.
		/// </summary>
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			else if (array.Rank > 1)
			{
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			}
			else if (arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			}
			else if (arrayIndex >= array.Length)
			{
				throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
			}
			else if (this._count > array.Length - arrayIndex)
			{
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
			}
		}

		/// <summary>
		/// Grows to double the current length, or to _defaultCapacity from zero, but never below
		/// minimum. Each caller invokes it only when the array is too small, so the new capacity
		/// always exceeds the old one.
		/// </summary>
		private void EnsureCapacity(int minimum)
		{
			int num = (this._array.Length == 0 ? NodeLinkCollection._defaultCapacity : this._array.Length * 2);
			if (num < minimum)
			{
				num = minimum;
			}
			this.Capacity = num;
		}

		/// <summary>
		/// Accepts 0 through Count - 1, and the message names which bound failed.
		/// </summary>
		private void ValidateIndex(int index)
		{
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			}
			else if (index >= this._count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
			}
		}

		/// <summary>
		/// Walks the live collection by index rather than a copy, and stays usable only while the
		/// collection's version matches the one recorded at creation.
		/// </summary>
		[Serializable]
		private sealed class Enumerator : INodeLinkEnumerator, System.Collections.IEnumerator
		{
			private readonly NodeLinkCollection _collection;

			private readonly int _version;

			private int _index;

			/// <summary>
			/// Position is checked before version, so reading past the end reports a position error
			/// even if the collection changed. The read goes through the indexer, which checks the
			/// index again.
			/// </summary>
			public NodeLink Current
			{
				get
				{
					this._collection.CheckEnumIndex(this._index);
					this._collection.CheckEnumVersion(this._version);
					return this._collection[this._index];
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get { return this.Current; }
			}

			internal Enumerator(NodeLinkCollection collection) : base()
			{
				this._collection = collection;
				// Index -1 means the enumerator is before the first element.
				this._version = collection._version;
				this._index = -1;
			}

			/// <summary>
			/// Advances even past the end; once it has returned false, Current throws until Reset.
			/// </summary>
			public bool MoveNext()
			{
				this._collection.CheckEnumVersion(this._version);
				this._index = this._index + 1;
				return this._index < this._collection.Count;
			}

			/// <summary>
			/// Reset also checks the version, so an enumerator over a changed collection cannot be
			/// reused and a new one must be obtained.
			/// </summary>
			public void Reset()
			{
				this._collection.CheckEnumVersion(this._version);
				this._index = -1;
			}
		}

		/// <summary>
		/// Read-only view: reads and searches forward to the wrapped collection, and each method
		/// that would change it throws NotSupportedException. It shares the wrapped instance, so
		/// its contents follow changes made elsewhere.
		/// </summary>
		[Serializable]
		private sealed class ReadOnlyList : NodeLinkCollection
		{
			private NodeLinkCollection _collection;

			/// <summary>
			/// Forwarding lets another collection's AddRange copy from the wrapped array when given
			/// this view.
			/// </summary>
			protected override NodeLink[] InnerArray
			{
				get { return this._collection.InnerArray; }
			}

			public override int Capacity
			{
				get
				{
					return this._collection.Capacity;
				}
				set
				{
					throw new NotSupportedException("Read-only collections cannot be modified.");
				}
			}

			public override int Count
			{
				get { return this._collection.Count; }
			}

			public override bool IsFixedSize
			{
				get { return true; }
			}

			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override bool IsSynchronized
			{
				get { return this._collection.IsSynchronized; }
			}

			public override bool IsUnique
			{
				get { return this._collection.IsUnique; }
			}

			public override NodeLink this[int index]
			{
				get
				{
					return this._collection[index];
				}
				set
				{
					throw new NotSupportedException("Read-only collections cannot be modified.");
				}
			}

			public override object SyncRoot
			{
				get { return this._collection.SyncRoot; }
			}

			internal ReadOnlyList(NodeLinkCollection collection) : base(NodeLinkCollection.Tag.Default)
			{
				this._collection = collection;
			}

			public override int Add(NodeLink value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void AddRange(NodeLinkCollection collection)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void AddRange(NodeLink[] array)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override int BinarySearch(NodeLink value)
			{
				return this._collection.BinarySearch(value);
			}

			public override void Clear()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			/// <summary>
			/// Clones the wrapped collection and wraps the clone, so the copy is read-only too.
			/// </summary>
			public override object Clone()
			{
				return new NodeLinkCollection.ReadOnlyList((NodeLinkCollection)this._collection.Clone());
			}

			public override void CopyTo(NodeLink[] array)
			{
				this._collection.CopyTo(array);
			}

			public override void CopyTo(NodeLink[] array, int arrayIndex)
			{
				this._collection.CopyTo(array, arrayIndex);
			}

			/// <summary>
			/// Returns the wrapped collection's enumerator, which is tied to that collection's
			/// version.
			/// </summary>
			public override INodeLinkEnumerator GetEnumerator()
			{
				return this._collection.GetEnumerator();
			}

			public override int IndexOf(NodeLink value)
			{
				return this._collection.IndexOf(value);
			}

			public override void Insert(int index, NodeLink value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void Remove(NodeLink value)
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

			public override void Sort(IComparer comparer)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void Sort(int index, int count, IComparer comparer)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override NodeLink[] ToArray()
			{
				return this._collection.ToArray();
			}

			public override void TrimToSize()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}
		}

		/// <summary>
		/// Synchronized view: each wrapped call runs between Monitor.Enter and Monitor.Exit on one
		/// root, and the exit sits in finally so an exception from the wrapped call still releases
		/// the lock.
		/// </summary>
		[Serializable]
		private sealed class SyncList : NodeLinkCollection
		{
			private NodeLinkCollection _collection;

			/// <summary>
			/// The wrapped collection's SyncRoot, taken at construction, so wrappers nested over
			/// one collection lock the same object.
			/// </summary>
			private object _root;

			protected override NodeLink[] InnerArray
			{
				get
				{
					NodeLink[] innerArray;
					Monitor.Enter(this._root);
					try
					{
						innerArray = this._collection.InnerArray;
					}
					finally
					{
						Monitor.Exit(this._root);
					}
					return innerArray;
				}
			}

			public override int Capacity
			{
				get
				{
					int capacity;
					Monitor.Enter(this._root);
					try
					{
						capacity = this._collection.Capacity;
					}
					finally
					{
						Monitor.Exit(this._root);
					}
					return capacity;
				}
				set
				{
					Monitor.Enter(this._root);
					try
					{
						this._collection.Capacity = value;
					}
					finally
					{
						Monitor.Exit(this._root);
					}
				}
			}

			public override int Count
			{
				get
				{
					int count;
					Monitor.Enter(this._root);
					try
					{
						count = this._collection.Count;
					}
					finally
					{
						Monitor.Exit(this._root);
					}
					return count;
				}
			}

			/// <summary>
			/// These flag reads forward without taking the lock.
			/// </summary>
			public override bool IsFixedSize
			{
				get { return this._collection.IsFixedSize; }
			}

			public override bool IsReadOnly
			{
				get { return this._collection.IsReadOnly; }
			}

			public override bool IsSynchronized
			{
				get { return true; }
			}

			public override bool IsUnique
			{
				get { return this._collection.IsUnique; }
			}

			public override NodeLink this[int index]
			{
				get
				{
					NodeLink item;
					Monitor.Enter(this._root);
					try
					{
						item = this._collection[index];
					}
					finally
					{
						Monitor.Exit(this._root);
					}
					return item;
				}
				set
				{
					Monitor.Enter(this._root);
					try
					{
						this._collection[index] = value;
					}
					finally
					{
						Monitor.Exit(this._root);
					}
				}
			}

			public override object SyncRoot
			{
				get { return this._root; }
			}

			internal SyncList(NodeLinkCollection collection) : base(NodeLinkCollection.Tag.Default)
			{
				this._root = collection.SyncRoot;
				this._collection = collection;
			}

			public override int Add(NodeLink value)
			{
				int num;
				Monitor.Enter(this._root);
				try
				{
					num = this._collection.Add(value);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
				return num;
			}

			public override void AddRange(NodeLinkCollection collection)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.AddRange(collection);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void AddRange(NodeLink[] array)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.AddRange(array);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override int BinarySearch(NodeLink value)
			{
				int num;
				Monitor.Enter(this._root);
				try
				{
					num = this._collection.BinarySearch(value);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
				return num;
			}

			public override void Clear()
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Clear();
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			/// <summary>
			/// The copy is wrapped in a new SyncList whose lock is the clone's SyncRoot, not this
			/// one's.
			/// </summary>
			public override object Clone()
			{
				object obj;
				Monitor.Enter(this._root);
				try
				{
					obj = new NodeLinkCollection.SyncList((NodeLinkCollection)this._collection.Clone());
				}
				finally
				{
					Monitor.Exit(this._root);
				}
				return obj;
			}

			public override void CopyTo(NodeLink[] array)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.CopyTo(array);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void CopyTo(NodeLink[] array, int arrayIndex)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.CopyTo(array, arrayIndex);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			/// <summary>
			/// Only creating the enumerator is locked, not walking it; a concurrent change makes it
			/// throw unless callers hold SyncRoot for the whole iteration.
			/// </summary>
			public override INodeLinkEnumerator GetEnumerator()
			{
				INodeLinkEnumerator enumerator;
				Monitor.Enter(this._root);
				try
				{
					enumerator = this._collection.GetEnumerator();
				}
				finally
				{
					Monitor.Exit(this._root);
				}
				return enumerator;
			}

			public override int IndexOf(NodeLink value)
			{
				int num;
				Monitor.Enter(this._root);
				try
				{
					num = this._collection.IndexOf(value);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
				return num;
			}

			public override void Insert(int index, NodeLink value)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Insert(index, value);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void Remove(NodeLink value)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Remove(value);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void RemoveAt(int index)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.RemoveAt(index);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void RemoveRange(int index, int count)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.RemoveRange(index, count);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void Reverse()
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Reverse();
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void Reverse(int index, int count)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Reverse(index, count);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void Sort()
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Sort();
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void Sort(IComparer comparer)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Sort(comparer);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override void Sort(int index, int count, IComparer comparer)
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.Sort(index, count, comparer);
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}

			public override NodeLink[] ToArray()
			{
				NodeLink[] nodeLinkArray;
				Monitor.Enter(this._root);
				try
				{
					nodeLinkArray = this._collection.ToArray();
				}
				finally
				{
					Monitor.Exit(this._root);
				}
				return nodeLinkArray;
			}

			public override void TrimToSize()
			{
				Monitor.Enter(this._root);
				try
				{
					this._collection.TrimToSize();
				}
				finally
				{
					Monitor.Exit(this._root);
				}
			}
		}

		/// <summary>
		/// Duplicate-refusing view: operations that add or overwrite elements first look for the
		/// value with IndexOf and throw NotSupportedException on a match. Other operations forward
		/// unchanged.
		/// </summary>
		[Serializable]
		private sealed class UniqueList : NodeLinkCollection
		{
			private NodeLinkCollection _collection;

			protected override NodeLink[] InnerArray
			{
				get { return this._collection.InnerArray; }
			}

			/// <summary>
			/// Capacity does not affect contents, so it passes through unchecked.
			/// </summary>
			public override int Capacity
			{
				get
				{
					return this._collection.Capacity;
				}
				set
				{
					this._collection.Capacity = value;
				}
			}

			public override int Count
			{
				get { return this._collection.Count; }
			}

			public override bool IsFixedSize
			{
				get { return this._collection.IsFixedSize; }
			}

			public override bool IsReadOnly
			{
				get { return this._collection.IsReadOnly; }
			}

			public override bool IsSynchronized
			{
				get { return this._collection.IsSynchronized; }
			}

			public override bool IsUnique
			{
				get { return true; }
			}

			/// <summary>
			/// The index-aware check lets a value be written back to its own slot. Example: over
			/// [a,b], setting index 1 to b passes, while setting index 0 to b throws because b is
			/// found at 1.
			/// </summary>
			public override NodeLink this[int index]
			{
				get
				{
					return this._collection[index];
				}
				set
				{
					this.CheckUnique(index, value);
					this._collection[index] = value;
				}
			}

			public override object SyncRoot
			{
				get { return this._collection.SyncRoot; }
			}

			internal UniqueList(NodeLinkCollection collection) : base(NodeLinkCollection.Tag.Default)
			{
				this._collection = collection;
			}

			public override int Add(NodeLink value)
			{
				this.CheckUnique(value);
				return this._collection.Add(value);
			}

			/// <summary>
			/// Every element is checked before anything is added, so a duplicate anywhere in the
			/// range leaves the collection unchanged.
			/// </summary>
			public override void AddRange(NodeLinkCollection collection)
			{
				int index = 0;
				foreach (NodeLink nodeLink in collection)
				{
					this.CheckUnique(nodeLink);
					// An earlier copy within the range itself is a duplicate too.
					if (collection.IndexOf(nodeLink) < index++)
					{
						throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
					}
				}
				this._collection.AddRange(collection);
			}

			/// <summary>
			/// Example: adding [x,y,x] to a collection without x finds x's first index 0 below
			/// position 2 and throws before anything is added.
			/// </summary>
			public override void AddRange(NodeLink[] array)
			{
				int index = 0;
				foreach (NodeLink nodeLink in array)
				{
					this.CheckUnique(nodeLink);
					// An earlier copy within the range itself is a duplicate too.
					if (Array.IndexOf(array, nodeLink) < index++)
					{
						throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
					}
				}
				this._collection.AddRange(array);
			}

			/// <summary>
			/// Used where no existing slot is replaced, so any equal element already present is a
			/// conflict.
			/// </summary>
			private void CheckUnique(NodeLink value)
			{
				if (this.IndexOf(value) >= 0)
				{
					throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
				}
			}

			/// <summary>
			/// IndexOf returns the first match, so a match at index itself is allowed.
			/// </summary>
			private void CheckUnique(int index, NodeLink value)
			{
				int num = this.IndexOf(value);
				if (num >= 0 && num != index)
				{
					throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
				}
			}

			public override int BinarySearch(NodeLink value)
			{
				return this._collection.BinarySearch(value);
			}

			public override void Clear()
			{
				this._collection.Clear();
			}

			public override object Clone()
			{
				return new NodeLinkCollection.UniqueList((NodeLinkCollection)this._collection.Clone());
			}

			public override void CopyTo(NodeLink[] array)
			{
				this._collection.CopyTo(array);
			}

			public override void CopyTo(NodeLink[] array, int arrayIndex)
			{
				this._collection.CopyTo(array, arrayIndex);
			}

			public override INodeLinkEnumerator GetEnumerator()
			{
				return this._collection.GetEnumerator();
			}

			public override int IndexOf(NodeLink value)
			{
				return this._collection.IndexOf(value);
			}

			/// <summary>
			/// The new value must be absent everywhere, because inserting replaces no existing
			/// element.
			/// </summary>
			public override void Insert(int index, NodeLink value)
			{
				this.CheckUnique(value);
				this._collection.Insert(index, value);
			}

			/// <summary>
			/// Removing, reversing and sorting cannot create duplicates, so they forward without
			/// checks.
			/// </summary>
			public override void Remove(NodeLink value)
			{
				this._collection.Remove(value);
			}

			public override void RemoveAt(int index)
			{
				this._collection.RemoveAt(index);
			}

			public override void RemoveRange(int index, int count)
			{
				this._collection.RemoveRange(index, count);
			}

			public override void Reverse()
			{
				this._collection.Reverse();
			}

			public override void Reverse(int index, int count)
			{
				this._collection.Reverse(index, count);
			}

			public override void Sort()
			{
				this._collection.Sort();
			}

			public override void Sort(IComparer comparer)
			{
				this._collection.Sort(comparer);
			}

			public override void Sort(int index, int count, IComparer comparer)
			{
				this._collection.Sort(index, count, comparer);
			}

			public override NodeLink[] ToArray()
			{
				return this._collection.ToArray();
			}

			public override void TrimToSize()
			{
				this._collection.TrimToSize();
			}
		}

		/// <summary>
		/// Its single value selects the private constructor that allocates no array.
		/// </summary>
		private enum Tag
		{
			Default
		}
	}
}
