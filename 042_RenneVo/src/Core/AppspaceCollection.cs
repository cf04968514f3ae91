/*
 * Keeps Appspace objects in a growable array that supports list, binding and key lookup
 * operations. Key lookups work in one of two ways. IndexOfKey and GetByKey match an Appspace's Key
 * exactly. GetAppspaceByKey treats that Key as a path prefix, and the nested lookups then pass the
 * same full key down to the Appspace and its RegWin to find a RegWin, Snippet, Marker or ClickIt.
 * Each change to the contents bumps a version counter, which the nested enumerator checks, and
 * raises ListChanged. The static ReadOnly, Synchronized and Unique methods wrap an existing
 * collection, without copying it, in nested subclasses that forward calls to it and add a refusal,
 * a lock or a duplicate check.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace RenneVo.Core
{
	/// <summary>
	/// Only _array and _count are serialized; the version counter and the event handlers are marked
	/// NonSerialized.
	/// </summary>
	[Serializable]
	public class AppspaceCollection : IAppspaceList, IAppspaceCollection, IList, ICollection, IEnumerable, ICloneable, IBindingList
	{
		#region IAppspaceList
		/// <summary>
		/// Finds the Appspace whose Key prefixes the key, then asks it with the same full key, not
		/// the remainder. Returns null when no Appspace matches.
		/// </summary>
		public RegWin GetRegWinByKey(string key)
		{
			var appspace = GetAppspaceByKey(key);
			if (appspace == null)
				return null;
			return appspace.GetRegWinByKey(key);
		}
		/// <summary>
		/// Gathers the Key of every RegWin of every Appspace, ordered by collection position and
		/// then by RegWins order. Duplicate keys are kept, and an empty collection gives an empty
		/// array.
		/// </summary>
		public string[] GetRegWinKeys()
		{
			var tempArrayList = new ArrayList();
			foreach (var appspace in this)
			{
				foreach (var regWin in appspace.RegWins)
				{
					tempArrayList.Add(regWin.Key);
				}
			}
			return (string[])tempArrayList.ToArray(typeof(string));
		}
		/// <summary>
		/// Walks one full key down three levels: the prefix-matched Appspace, its RegWin, then the
		/// Snippet. A miss at either of the first two levels returns null without asking further.
		/// </summary>
		public Snippet GetSnippetByKey(string key)
		{
			var appspace = GetAppspaceByKey(key);
			if (appspace == null)
				return null;
			var regWin = appspace.GetRegWinByKey(key);
			if (regWin == null)
				return null;
			return regWin.GetSnippetByKey(key);
		}
		/// <summary>
		/// Same three-level walk as GetSnippetByKey, ending at the RegWin's marker lookup.
		/// </summary>
		public Marker GetMarkerByKey(string key)
		{
			var appspace = GetAppspaceByKey(key);
			if (appspace == null)
				return null;
			var regWin = appspace.GetRegWinByKey(key);
			if (regWin == null)
				return null;
			return regWin.GetMarkerByKey(key);
		}
		/// <summary>
		/// Returns the first Appspace, in list order, whose Key is a prefix of key that ends at a
		/// "/" boundary or at the end of key. With key "a/b/c", an Appspace keyed "a/b" leaves "/c"
		/// and matches, and one keyed "a/b/c" leaves "" and matches. With key "a/bc", the one keyed
		/// "a/b" leaves "c" and is skipped. If both "a" and "a/b" are present, whichever comes
		/// first wins.
		/// </summary>
		public Appspace GetAppspaceByKey(string key)
		{
			foreach (var appspace in this)
			{
				if (key.StartsWith(appspace.Key))
				{
					var subKeyPart = key.Substring(appspace.Key.Length);
					if (subKeyPart.StartsWith("/") || subKeyPart == "")
						return appspace;
				}
			}
			return null;
		}
		#endregion
		#region Enumerator

		/// <summary>
		/// Snapshots the collection's version when created. Any later change to the contents makes
		/// MoveNext, Reset and Current throw InvalidOperationException. It starts at -1, before the
		/// first element, so Current throws until MoveNext has returned true.
		/// </summary>
		[Serializable]
		private sealed class Enumerator : IAppspaceEnumerator, IEnumerator
		{
			#region Construction

			internal Enumerator(AppspaceCollection collection)
			{
				_collection = collection;
				_version = collection._version;
				_index = -1;
			}

			#endregion
			#region IEnumerator

			public Appspace Current
			{
				get
				{
					// The position is checked before the version, so an enumerator that is off the
					// list reports that first.
					_collection.CheckEnumIndex(_index);
					_collection.CheckEnumVersion(_version);
					return _collection[_index];
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}

			public bool MoveNext()
			{
				_collection.CheckEnumVersion(_version);
				// The index keeps climbing past the end, so every further call keeps returning
				// false.
				return ++_index < _collection.Count;
			}

			public void Reset()
			{
				_collection.CheckEnumVersion(_version);
				_index = -1;
			}

			#endregion
			private readonly AppspaceCollection _collection;
			private readonly int _version;
			private int _index;
		}

		#endregion
		#region Tag

		/// <summary>
		/// Exists only to select the private constructor, which leaves _array null. The wrapper
		/// subclasses use it because their overrides read from the wrapped collection instead.
		/// </summary>
		private enum Tag
		{
			Default = 0,
		}

		#endregion
		#region ReadOnlyList

		/// <summary>
		/// Read-only view over another collection. Reads pass straight through, so later changes to
		/// the wrapped list show through here. Each mutator it overrides throws
		/// NotSupportedException.
		/// </summary>
		[Serializable]
		private sealed class ReadOnlyList : AppspaceCollection
		{
			#region Construction

			internal ReadOnlyList(AppspaceCollection collection)
				: base(Tag.Default)
			{
				_collection = collection;
			}

			#endregion
			#region IList

			public override int Add(Appspace value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void Clear()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void Insert(int index, Appspace value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void Remove(Appspace value)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void RemoveAt(int index)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			#endregion
			#region Properties

			/// <summary>
			/// Exposes the wrapped array so that the base AddRange, which copies from
			/// collection.InnerArray and collection.Count, reads the real elements when given this
			/// view.
			/// </summary>
			protected override Appspace[] InnerArray
			{
				get
				{
					return _collection.InnerArray;
				}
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
				get
				{
					return _collection.Count;
				}
			}

			public override bool IsFixedSize
			{
				get
				{
					return true;
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public override bool IsSynchronized
			{
				get
				{
					return _collection.IsSynchronized;
				}
			}

			public override bool IsUnique
			{
				get
				{
					return _collection.IsUnique;
				}
			}

			public override Appspace this[int index]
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
				get
				{
					return _collection.SyncRoot;
				}
			}

			#endregion
			#region Methods

			public override int BinarySearch(Appspace value)
			{
				return _collection.BinarySearch(value);
			}

			/// <summary>
			/// Wraps a copy of the wrapped list, so the clone stays read-only but no longer follows
			/// changes to the original.
			/// </summary>
			public override object Clone()
			{
				return new ReadOnlyList((AppspaceCollection)_collection.Clone());
			}

			public override void CopyTo(Appspace[] array)
			{
				_collection.CopyTo(array);
			}

			public override void CopyTo(Appspace[] array, int arrayIndex)
			{
				_collection.CopyTo(array, arrayIndex);
			}

			public override Appspace GetByKey(string key)
			{
				return _collection.GetByKey(key);
			}

			/// <summary>
			/// Hands out the wrapped list's own enumerator, so its version checks follow changes
			/// made to that list.
			/// </summary>
			public override IAppspaceEnumerator GetEnumerator()
			{
				return _collection.GetEnumerator();
			}

			public override int IndexOf(Appspace value)
			{
				return _collection.IndexOf(value);
			}

			public override int IndexOfKey(string key)
			{
				return _collection.IndexOfKey(key);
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

			public override Appspace[] ToArray()
			{
				return _collection.ToArray();
			}

			public override void TrimToSize()
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void AddRange(AppspaceCollection collection)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			public override void AddRange(Appspace[] array)
			{
				throw new NotSupportedException("Read-only collections cannot be modified.");
			}

			#endregion
			private AppspaceCollection _collection;
		}

		#endregion
		#region SyncList

		/// <summary>
		/// Runs each call inside a lock on the wrapped collection's SyncRoot. The base class
		/// returns the collection itself as SyncRoot, so outside code that locks that object is
		/// excluded from these calls.
		/// </summary>
		[Serializable]
		private sealed class SyncList : AppspaceCollection
		{
			#region Construction

			internal SyncList(AppspaceCollection collection)
				: base(Tag.Default)
			{
				// The root is captured once, at construction, and every locked member below uses
				// it.
				_root = collection.SyncRoot;
				_collection = collection;
			}

			#endregion
			#region IList

			public override int Add(Appspace value)
			{
				lock (_root)
					return _collection.Add(value);
			}

			public override void Clear()
			{
				lock (_root)
					_collection.Clear();
			}

			public override void Insert(int index, Appspace value)
			{
				lock (_root)
					_collection.Insert(index, value);
			}

			public override void Remove(Appspace value)
			{
				lock (_root)
					_collection.Remove(value);
			}

			public override void RemoveAt(int index)
			{
				lock (_root)
					_collection.RemoveAt(index);
			}

			#endregion
			#region Properties

			protected override Appspace[] InnerArray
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
				get
				{
					return _collection.IsFixedSize;
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return _collection.IsReadOnly;
				}
			}

			public override bool IsSynchronized
			{
				get
				{
					return true;
				}
			}

			public override bool IsUnique
			{
				get
				{
					return _collection.IsUnique;
				}
			}

			public override Appspace this[int index]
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

			/// <summary>
			/// Returns the shared root, so a SyncList wrapped again by Synchronized locks on the
			/// same object.
			/// </summary>
			public override object SyncRoot
			{
				get
				{
					return _root;
				}
			}

			#endregion
			#region Methods

			public override int BinarySearch(Appspace value)
			{
				lock (_root)
					return _collection.BinarySearch(value);
			}

			public override object Clone()
			{
				lock (_root)
					return new SyncList((AppspaceCollection)_collection.Clone());
			}

			public override void CopyTo(Appspace[] array)
			{
				lock (_root)
					_collection.CopyTo(array);
			}

			public override void CopyTo(Appspace[] array, int arrayIndex)
			{
				lock (_root)
					_collection.CopyTo(array, arrayIndex);
			}

			public override Appspace GetByKey(string key)
			{
				lock (_root)
					return _collection.GetByKey(key);
			}

			/// <summary>
			/// Only the creation of the enumerator is locked. The walk that follows runs outside
			/// the lock, and a change made meanwhile makes the enumerator throw on its next step.
			/// </summary>
			public override IAppspaceEnumerator GetEnumerator()
			{
				lock (_root)
					return _collection.GetEnumerator();
			}

			public override int IndexOf(Appspace value)
			{
				lock (_root)
					return _collection.IndexOf(value);
			}

			public override int IndexOfKey(string key)
			{
				lock (_root)
					return _collection.IndexOfKey(key);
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

			public override void Sort(IComparer comparer)
			{
				lock (_root)
					_collection.Sort(comparer);
			}

			public override void Sort(int index, int count, IComparer comparer)
			{
				lock (_root)
					_collection.Sort(index, count, comparer);
			}

			public override Appspace[] ToArray()
			{
				lock (_root)
					return _collection.ToArray();
			}

			public override void TrimToSize()
			{
				lock (_root)
					_collection.TrimToSize();
			}

			public override void AddRange(AppspaceCollection collection)
			{
				lock (_root)
					_collection.AddRange(collection);
			}

			public override void AddRange(Appspace[] array)
			{
				lock (_root)
					_collection.AddRange(array);
			}

			#endregion
			private AppspaceCollection _collection;
			private object _root;
		}

		#endregion
		#region UniqueList

		/// <summary>
		/// Refuses any Add, Insert, indexer write or AddRange that would put a second equal element
		/// into the wrapped list, throwing NotSupportedException. Equality follows Array.IndexOf,
		/// that is Equals. Changes made directly on the wrapped list are not checked.
		/// </summary>
		[Serializable]
		private sealed class UniqueList : AppspaceCollection
		{
			#region Construction

			internal UniqueList(AppspaceCollection collection)
				: base(Tag.Default)
			{
				_collection = collection;
			}

			#endregion
			#region IList

			/// <summary>
			/// The check runs before forwarding, so a duplicate leaves the list unchanged.
			/// </summary>
			public override int Add(Appspace value)
			{
				CheckUnique(value);
				return _collection.Add(value);
			}

			public override void Clear()
			{
				_collection.Clear();
			}

			public override void Insert(int index, Appspace value)
			{
				CheckUnique(value);
				_collection.Insert(index, value);
			}

			public override void Remove(Appspace value)
			{
				_collection.Remove(value);
			}

			public override void RemoveAt(int index)
			{
				_collection.RemoveAt(index);
			}

			#endregion
			#region Properties

			protected override Appspace[] InnerArray
			{
				get
				{
					return _collection.InnerArray;
				}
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
				get
				{
					return _collection.Count;
				}
			}

			public override bool IsFixedSize
			{
				get
				{
					return _collection.IsFixedSize;
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return _collection.IsReadOnly;
				}
			}

			public override bool IsSynchronized
			{
				get
				{
					return _collection.IsSynchronized;
				}
			}

			public override bool IsUnique
			{
				get
				{
					return true;
				}
			}

			public override Appspace this[int index]
			{
				get
				{
					return _collection[index];
				}
				set
				{
					// Writing a value back at its own index is allowed. With [A, B], this[0] = A
					// passes, but this[0] = B throws because B already sits at index 1.
					CheckUnique(index, value);
					_collection[index] = value;
				}
			}

			public override object SyncRoot
			{
				get
				{
					return _collection.SyncRoot;
				}
			}

			#endregion
			#region Methods

			public override int BinarySearch(Appspace value)
			{
				return _collection.BinarySearch(value);
			}

			public override object Clone()
			{
				return new UniqueList((AppspaceCollection)_collection.Clone());
			}

			public override void CopyTo(Appspace[] array)
			{
				_collection.CopyTo(array);
			}

			public override void CopyTo(Appspace[] array, int arrayIndex)
			{
				_collection.CopyTo(array, arrayIndex);
			}

			public override Appspace GetByKey(string key)
			{
				return _collection.GetByKey(key);
			}

			public override IAppspaceEnumerator GetEnumerator()
			{
				return _collection.GetEnumerator();
			}

			public override int IndexOf(Appspace value)
			{
				return _collection.IndexOf(value);
			}

			public override int IndexOfKey(string key)
			{
				return _collection.IndexOfKey(key);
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

			public override void Sort(IComparer comparer)
			{
				_collection.Sort(comparer);
			}

			public override void Sort(int index, int count, IComparer comparer)
			{
				_collection.Sort(index, count, comparer);
			}

			public override Appspace[] ToArray()
			{
				return _collection.ToArray();
			}

			public override void TrimToSize()
			{
				_collection.TrimToSize();
			}

			public override void AddRange(AppspaceCollection collection)
			{
				// Every incoming item is checked before anything is added, so a duplicate rejects
				// the whole batch. An item that came earlier in the batch itself is a duplicate too.
				int index = 0;
				foreach (Appspace value in collection)
				{
					CheckUnique(value);
					// Given [A, B, A], the third item's IndexOf is 0 while index is 2, so it
					// throws before anything is added.
					if (collection.IndexOf(value) < index++)
					{
						throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
					}
				}
				_collection.AddRange(collection);
			}

			public override void AddRange(Appspace[] array)
			{
				int index = 0;
				foreach (Appspace value in array)
				{
					CheckUnique(value);
					// Same batch check as above, using Array.IndexOf over the incoming array.
					if (Array.IndexOf(array, value) < index++)
					{
						throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
					}
				}
				_collection.AddRange(array);
			}
			
			#endregion
			#region Helpers

			/// <summary>
			/// Calls this.IndexOf, which forwards to the wrapped list, so the check sees the list's
			/// current contents.
			/// </summary>
			private void CheckUnique(Appspace value)
			{
				if (IndexOf(value) >= 0)
				{
					throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
				}
			}

			private void CheckUnique(int index, Appspace value)
			{
				var i = IndexOf(value);
				if (i >= 0 && i != index)
				{
					throw new NotSupportedException("Unique collections cannot contain duplicate elements.");
				}
			}

			#endregion
			private AppspaceCollection _collection;
		}

		#endregion
		#region Construction/Destruction

		/// <summary>
		/// Leaves _array null and _count at 0. It is used only by the wrappers, whose overrides do
		/// not touch this instance's array.
		/// </summary>
		private AppspaceCollection(Tag tag)
		{
		}

		public AppspaceCollection()
		{
			_array = new Appspace[_defaultCapacity];
		}

		public AppspaceCollection(int capacity)
		{
			if (capacity < 0)
				throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
			_array = new Appspace[capacity];
		}

		/// <summary>
		/// The array is sized to exactly the source's Count. An empty source gives a zero-length
		/// array, which EnsureCapacity later grows to the default 16 slots.
		/// </summary>
		public AppspaceCollection(AppspaceCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			_array = new Appspace[collection.Count];
			AddRange(collection);
		}

		public AppspaceCollection(Appspace[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			_array = new Appspace[array.Length];
			AddRange(array);
		}

		#endregion
		#region ICollection

		/// <summary>
		/// The collection itself is the lock object that Synchronized wrappers share.
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{
				return this;
			}
		}

		#endregion
		#region IList

		/// <summary>
		/// Grows only when every slot is full, then stores the value at _count and returns its
		/// index. With 16 items in 16 slots, the array first grows to 32 and the value lands at
		/// index 16.
		/// </summary>
		public virtual int Add(Appspace value)
		{
			if (_count == _array.Length)
				EnsureCapacity(_count + 1);
			_version++;
			_array[_count] = value;
			_count++;
			OnListChanged(ListChangedType.ItemAdded, _count - 1);
			return _count - 1;
		}

		int IList.Add(object value)
		{
			return Add((Appspace)value);
		}

		/// <summary>
		/// Copies only the source's first Count slots from its InnerArray, bumps the version once
		/// and raises a single event for the batch. An empty source returns without bumping the
		/// version or raising an event.
		/// </summary>
		public virtual void AddRange(AppspaceCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			if (collection.Count == 0)
				return;
			if (_count + collection.Count > _array.Length)
				EnsureCapacity(_count + collection.Count);
			_version++;
			Array.Copy(collection.InnerArray, 0, _array, _count, collection.Count);
			// One Reset is raised for the whole batch, after _count has grown.
			_count += collection.Count;
			OnListChanged(ListChangedType.Reset, -1);
		}

		public virtual void AddRange(Appspace[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
				return;
			if (_count + array.Length > _array.Length)
				EnsureCapacity(_count + array.Length);
			_version++;
			Array.Copy(array, 0, _array, _count, array.Length);
			_count += array.Length;
			OnListChanged(ListChangedType.Reset, -1);
		}

		/// <summary>
		/// Expects the first _count elements to be sorted by the default comparer. Following
		/// Array.BinarySearch, it returns the bitwise complement of the insertion point when the
		/// value is missing.
		/// </summary>
		public virtual int BinarySearch(Appspace value)
		{
			return Array.BinarySearch(_array, 0, _count, value);
		}

		/// <summary>
		/// Nulls the used slots but keeps the capacity. An already empty list returns without
		/// bumping the version or raising an event.
		/// </summary>
		public virtual void Clear()
		{
			if (_count == 0)
				return;
			_version++;
			Array.Clear(_array, 0, _count);
			_count = 0;
			OnListChanged(ListChangedType.Reset, -1);
		}

		/// <summary>
		/// Copies element references, so the clone shares its Appspace objects with this list. It
		/// gets exactly _count slots and the same version, and as a new object it has no
		/// ListChanged handlers.
		/// </summary>
		public virtual object Clone()
		{
			var clone = new AppspaceCollection(_count);
			Array.Copy(_array, 0, clone._array, 0, _count);
			clone._count = _count;
			clone._version = _version;
			return clone;
		}

		public bool Contains(Appspace value)
		{
			return IndexOf(value) >= 0;
		}

		bool IList.Contains(object value)
		{
			return Contains((Appspace)value);
		}

		public bool ContainsKey(string key)
		{
			return IndexOfKey(key) >= 0;
		}

		public virtual void CopyTo(Appspace[] array)
		{
			CheckTargetArray(array, 0);
			Array.Copy(_array, array, _count);
		}

		public virtual void CopyTo(Appspace[] array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			Array.Copy(_array, 0, array, arrayIndex, _count);
		}

		/// <summary>
		/// After the shared checks, the cast throws InvalidCastException if the target array's
		/// element type is not Appspace.
		/// </summary>
		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			CheckTargetArray(array, arrayIndex);
			CopyTo((Appspace[])array, arrayIndex);
		}

		/// <summary>
		/// Exact key match through IndexOfKey, unlike the prefix match that GetAppspaceByKey uses.
		/// </summary>
		public virtual Appspace GetByKey(string key)
		{
			var index = IndexOfKey(key);
			if (index >= 0)
				return _array[index];
			return null;
		}

		public virtual IAppspaceEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)GetEnumerator();
		}

		public virtual int IndexOf(Appspace value)
		{
			return Array.IndexOf(_array, value, 0, _count);
		}

		int IList.IndexOf(object value)
		{
			return IndexOf((Appspace)value);
		}

		/// <summary>
		/// Linear scan that returns the first exact, ordinal key match. Null slots inside the used
		/// range are skipped, and a miss returns -1.
		/// </summary>
		public virtual int IndexOfKey(string key)
		{
			for (var index = 0; index < _count; index++)
			{
				if (_array[index] != null && _array[index].Key == key)
				{
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// An index equal to _count appends. Otherwise the tail shifts right one slot: inserting X
		/// at 1 into [A, B, C] copies B and C to slots 2 and 3, giving [A, X, B, C]. A Reset is
		/// raised instead of ItemAdded.
		/// </summary>
		public virtual void Insert(int index, Appspace value)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (index > _count)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
			if (_count == _array.Length)
				EnsureCapacity(_count + 1);
			_version++;
			if (index < _count)
				Array.Copy(_array, index, _array, index + 1, _count - index);
			_array[index] = value;
			_count++;
			OnListChanged(ListChangedType.Reset, -1);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (Appspace)value);
		}

		public static AppspaceCollection ReadOnly(AppspaceCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			return new ReadOnlyList(collection);
		}

		/// <summary>
		/// Removes only the first equal element. A value that is not found is ignored without any
		/// event.
		/// </summary>
		public virtual void Remove(Appspace value)
		{
			var index = IndexOf(value);
			if (index >= 0)
			{
				RemoveAt(index);
			}	
		}

		void IList.Remove(object value)
		{
			Remove((Appspace)value);
		}

		/// <summary>
		/// The explicit negative check is what rejects -1 here, because ValidateIndex alone lets -1
		/// through on a non-empty list. The tail shifts left and the freed last slot is nulled.
		/// RemoveAt(0) on [A, B, C] drops _count to 2, copies B and C to slots 0 and 1, and nulls
		/// slot 2.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			ValidateIndex(index);
			_version++;
			_count--;
			if (index < _count)
				Array.Copy(_array, index + 1, _array, index, _count - index);
			_array[_count] = null;
			OnListChanged(ListChangedType.ItemDeleted, index);
		}

		/// <summary>
		/// With five elements, RemoveRange(1, 2) sets _count to 3, copies elements 3 and 4 down to
		/// slots 1 and 2, then clears slots 3 and 4.
		/// </summary>
		public virtual void RemoveRange(int index, int count)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (count < 0)
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			if (index + count > _count)
				throw new ArgumentException("Arguments denote invalid range of elements.");
			if (count == 0)
				return;
			_version++;
			_count -= count;
			if (index < _count)
				Array.Copy(_array, index + count, _array, index, _count - index);
			Array.Clear(_array, _count, count);
			OnListChanged(ListChangedType.Reset, -1);
		}

		public virtual void Reverse()
		{
			if (_count <= 1)
				return;
			_version++;
			Array.Reverse(_array, 0, _count);
			OnListChanged(ListChangedType.Reset, -1);
		}

		public virtual void Reverse(int index, int count)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (count < 0)
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			if (index + count > _count)
				throw new ArgumentException("Arguments denote invalid range of elements.");
			// A range of one element or fewer returns early, without bumping the version or
			// raising an event.
			if (count <= 1 || _count <= 1)
				return;
			_version++;
			Array.Reverse(_array, index, count);
			OnListChanged(ListChangedType.Reset, -1);
		}

		/// <summary>
		/// Uses the default comparer, so Array.Sort throws InvalidOperationException when the
		/// elements cannot be compared.
		/// </summary>
		public virtual void Sort()
		{
			if (_count <= 1)
				return;
			_version++;
			Array.Sort(_array, 0, _count);
			OnListChanged(ListChangedType.Reset, -1);
		}

		public virtual void Sort(IComparer comparer)
		{
			if (_count <= 1)
				return;
			_version++;
			Array.Sort(_array, 0, _count, comparer);
			OnListChanged(ListChangedType.Reset, -1);
		}

		public virtual void Sort(int index, int count, IComparer comparer)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (count < 0)
				throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
			if (index + count > _count)
				throw new ArgumentException("Arguments denote invalid range of elements.");
			if (count <= 1 || _count <= 1)
				return;
			_version++;
			Array.Sort(_array, index, count, comparer);
			OnListChanged(ListChangedType.Reset, -1);
		}

		public static AppspaceCollection Synchronized(AppspaceCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			return new SyncList(collection);
		}

		public virtual Appspace[] ToArray()
		{
			var array = new Appspace[_count];
			Array.Copy(_array, array, _count);
			return array;
		}

		/// <summary>
		/// Shrinks through the Capacity setter. On an empty list whose array is not already zero
		/// length, the setter's zero case applies and leaves 16 slots.
		/// </summary>
		public virtual void TrimToSize()
		{
			Capacity = _count;
		}

		/// <summary>
		/// Checks the existing contents once before wrapping. Scanning down from the end, an
		/// element whose IndexOf is smaller than its own position has an earlier equal copy: [A, B,
		/// A] throws at position 2. Index 0 is never tested, since nothing can come before it.
		/// </summary>
		public static AppspaceCollection Unique(AppspaceCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			for (int outer = collection.Count - 1; outer > 0; outer--)
			{
				if (collection.IndexOf(collection[outer]) < outer)
				{
					throw new ArgumentException("Argument cannot contain duplicate elements.", "collection");
				}
			}
			return new UniqueList(collection);
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// Resizing copies the first _count elements into a new array. It does not bump the
		/// version, so live enumerators keep working.
		/// </summary>
		public virtual int Capacity
		{
			get
			{
				return _array.Length;
			}
			set
			{
				if (value == _array.Length)
					return;
				if (value < _count)
					throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
				// Asking for zero slots gives a fresh array of the default 16 slots rather than an
				// empty one.
				if (value == 0)
				{
					_array = new Appspace[_defaultCapacity];
					return;
				}
				var array = new Appspace[value];
				Array.Copy(_array, array, _count);
				_array = array;
			}
		}

		public virtual int Count
		{
			get
			{
				return _count;
			}
		}

		public virtual bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsUnique
		{
			get
			{
				return false;
			}
		}

		public Appspace this[string key]
		{
			get
			{
				return GetByKey(key);
			}
		}

		/// <summary>
		/// On a non-empty list an index of -1 passes ValidateIndex and reads the last element: with
		/// three elements, this[-1] returns _array[2].
		/// </summary>
		public virtual Appspace this[int index]
		{
			get
			{
				ValidateIndex(index);
				if (index == -1 && _count > 0)  index = _count - 1;
				return _array[index];
			}
			set
			{
				ValidateIndex(index);
				_version++;
				_array[index] = value;
				OnListChanged(ListChangedType.ItemChanged, index);
			}
		}

		/// <summary>
		/// Casts the incoming object, so a value that is not an Appspace throws
		/// InvalidCastException.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (Appspace)value;
				OnListChanged(ListChangedType.ItemChanged, index);
			}
		}

		#endregion
		#region IAppspaceCollection

		/// <summary>
		/// The array can be longer than Count. Readers such as AddRange take only its first Count
		/// slots.
		/// </summary>
		protected virtual Appspace[] InnerArray
		{
			get
			{
				return _array;
			}
		}

		#endregion
		#region IBindingList

		public bool AllowNew
		{
			get { return true; }
		}

		public bool AllowRemove
		{
			get { return true; }
		}

		public event ListChangedEventHandler ListChanged
		{
			add { onListChanged += value; }
			remove { onListChanged -= value; }
		}

		/// <summary>
		/// Passes this list as the sender along with the change type and index. Nothing is raised
		/// when no handler is attached.
		/// </summary>
		protected virtual void OnListChanged(ListChangedType lct, int newIdx)
		{
			if (onListChanged != null)
			{
				ListChangedEventArgs args = new ListChangedEventArgs(lct, newIdx);
				onListChanged(this, args); // Send this list to re-bind
			}
		}

		public bool SupportsChangeNotification
		{
			get { return true; }
		}

		/// <summary>
		/// Builds an Appspace with its parameterless constructor and appends it through Add, so
		/// ItemAdded is raised at its new index.
		/// </summary>
		public object AddNew()
		{
			var item = new Appspace();
			Add(item);
			return item;
		}

		public bool AllowEdit
		{
			get { return true; }
		}

		/// <summary>
		/// Sorting through the binding interface is not offered. The sort and index members throw
		/// NotSupportedException, and SortDirection simply reports Ascending.
		/// </summary>
		public bool SupportsSorting
		{
			get { return false; }
		}

		public void AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		public PropertyDescriptor SortProperty
		{
			get { throw new NotSupportedException(); }
		}

		public Int32 Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		public bool IsSorted
		{
			get { throw new NotSupportedException(); }
		}

		public bool SupportsSearching
		{
			get { return false; }
		}

		public ListSortDirection SortDirection
		{
			get { return ListSortDirection.Ascending; }
		}

		public void RemoveSort()
		{
			throw new NotSupportedException();
		}

		public void RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		#endregion
		#region IAppspaceList

		/// <summary>
		/// Same three-level walk as GetSnippetByKey, ending at the RegWin's ClickIt lookup.
		/// </summary>
		public ClickIt GetClickItByKey(string key)
		{
			var appspace = GetAppspaceByKey(key);
			if (appspace == null)
				return null;
			var regWin = appspace.GetRegWinByKey(key);
			if (regWin == null)
				return null;
			return regWin.GetClickItByKey(key);
		}

		#endregion // IAppspaceList

		#region Helpers

		private void CheckEnumIndex(int index)
		{
			if (index < 0 || index >= _count)
				throw new InvalidOperationException("Enumerator is not on a collection element.");
		}

		private void CheckEnumVersion(int version)
		{
			if (version != _version)
				throw new InvalidOperationException("Enumerator invalidated by modification to collection.");
		}

		/// <summary>
		/// arrayIndex must fall inside the target even when nothing would be copied, so a
		/// zero-length target always fails. With 3 elements, a 5-slot array and arrayIndex 3, only
		/// 2 slots remain and it throws.
		/// </summary>
		private void CheckTargetArray(Array array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Rank > 1)
				throw new ArgumentException("Argument cannot be multidimensional.", "array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
			if (arrayIndex >= array.Length)
				throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
			if (_count > array.Length - arrayIndex)
				throw new ArgumentException("Argument section must be large enough for collection.", "array");
		}

		/// <summary>
		/// Doubles the current length, or starts at 16 from zero length, and takes the requested
		/// minimum if that is larger. Adding 30 items to 10 in 16 slots gives 32, which is below
		/// 40, so 40 is used.
		/// </summary>
		private void EnsureCapacity(int minimum)
		{
			var capacity = (_array.Length == 0 ? _defaultCapacity : _array.Length * 2);
			if (capacity < minimum)
				capacity = minimum;
			Capacity = capacity;
		}

		/// <summary>
		/// Lets -1 through on a non-empty list, for the indexer getter. Any other index must lie in
		/// 0 to Count minus 1.
		/// </summary>
		private void ValidateIndex(int index)
		{
			if (index == -1 && _count > 0) return;
			if (index < 0)
				throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
			if (index >= _count)
				throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
		}

		#endregion
		#region Private Members

		private const int _defaultCapacity = 16;
		/// <summary>
		/// Holds the elements in slots 0 to _count minus 1. Removals and Clear null the freed slots
		/// beyond that range.
		/// </summary>
		private Appspace[] _array;
		private int _count;
		/// <summary>
		/// Because this is not serialized, it restarts at 0 after deserialization, and attached
		/// handlers are not carried over either.
		/// </summary>
		[NonSerialized] private int _version;
		[NonSerialized] private ListChangedEventHandler onListChanged;

		#endregion
	}
}
