/*
 * Wraps a shell call that returns a file's icon as a managed Icon, and defines a growable,
 * array-backed list of Win32Window objects. CGetIcon's two public methods differ only in the flag
 * value they hand to one private routine, which fills a native struct, clones the icon and frees
 * the native handle. Win32WindowCollection keeps its items in _array with _count live slots, and
 * bumps _version on each change to its contents so that its Enumerator can detect modification.
 * The static ReadOnly, Synchronized and Unique factories return private subclasses that hold
 * another collection and pass calls on to it. On the way they throw on writes, take a lock, or
 * check for duplicates.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using RenneVo;

namespace RenneVo
{
	/// <summary>RenneVo.Core, version: 7.0.0.542</summary>
	namespace Core
	{
		/// <summary>Helper class to retrieve the system icons via an unmanaged Windows call</summary>
		public class CGetIcon
		{
			/// <summary>
			/// Passed unchanged as SHGetFileInfo's uFlags. The two values differ only in which icon
			/// size GetSmallIcon and GetLargeIcon ask for.
			/// </summary>
			private const Int32 constGetSmallIcon = 273;
			private const Int32 constGetLargeIcon = 272;
			/// <summary>
			/// Passed as dwFileAttributes on every lookup made by getIcon.
			/// </summary>
			private const UInt32 constFileAttributeNormal = 128;

			/// <summary>
			/// Returns a new Icon that the caller owns and should dispose; it does not depend on
			/// any native handle that getIcon obtained.
			/// </summary>
			public System.Drawing.Icon GetSmallIcon(String name)
			{

				Int32 flags = constGetSmallIcon;

				return getIcon(name, flags);

			}

			/// <summary>
			/// Same path as GetSmallIcon; only the flag value passed to getIcon differs.
			/// </summary>
			public System.Drawing.Icon GetLargeIcon(String name)
			{

				Int32 flags = constGetLargeIcon;

				return getIcon(name, flags);

			}

			/// <summary>
			/// Fills a ShellFileInfo through SHGetFileInfo, wraps its hIcon in an Icon, clones
			/// that, and then destroys the native handle. Icon.FromHandle does not take ownership
			/// of the handle, so the Clone is what keeps the returned icon usable after DestroyIcon
			/// runs. Swapping those two steps would return an icon built over a freed handle.
			/// </summary>
			private System.Drawing.Icon getIcon(String name, Int32 flags)
			{
				ShellFileInfo shFileInfo = new ShellFileInfo();
				IntPtr hIcon = IntPtr.Zero;

				// cbFileInfo is the marshalled size of the struct, so the native side writes only
				// within the fields declared in ShellFileInfo.
				hIcon = SHGetFileInfo(name, constFileAttributeNormal, ref shFileInfo, (UInt32)Marshal.SizeOf(shFileInfo), (UInt32)flags);
				System.Drawing.Icon myIcon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shFileInfo.hIcon).Clone();

				DestroyIcon(shFileInfo.hIcon);

				return myIcon;

			}

			/// <summary>
			/// Frees the icon handle that SHGetFileInfo placed in the struct, once getIcon has made
			/// its managed copy.
			/// </summary>
			[DllImport("User32.dll", EntryPoint = "DestroyIcon")]
			private static extern Int32 DestroyIcon(IntPtr hIcon);

			[DllImport("Shell32.dll", EntryPoint = "SHGetFileInfo")]
			private static extern IntPtr SHGetFileInfo(string pszPath,
			UInt32 dwFileAttributes,
			ref ShellFileInfo psfi,
			UInt32 cbFileInfo,
			UInt32 uFlags);

			/// <summary>
			/// Managed layout that SHGetFileInfo fills by position. The field order and the fixed
			/// inline string sizes must stay as they are, because Marshal.SizeOf reports this
			/// layout's size to the native call.
			/// </summary>
			private struct ShellFileInfo
			{
				public const Int32 constNameSize = 80;

				public IntPtr hIcon;
				public Int32 iIndex;
				public UInt32 dwAttributes;

				[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
				public string szDisplayName;

				[MarshalAs(UnmanagedType.ByValTStr, SizeConst = constNameSize)]
				public string szTypeName;

			}

		}

		/// <summary>A collection which can contain a specific number of <see cref="Win32Window"/> objects.</summary>
		[Serializable()]
		public class Win32WindowCollection : IWin32WindowList, RenneVo.Core.IWin32WindowCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable
		{

			/// <summary>
			/// Walks a collection by index, starting before the first element at -1. It captures
			/// the collection's _version when created, and Current, MoveNext and Reset each throw
			/// once any change has bumped that counter. A list modified in the middle of a loop
			/// therefore fails at once instead of skipping or repeating items.
			/// </summary>
			[Serializable()]
			private sealed class Enumerator : RenneVo.Core.IWin32WindowEnumerator, System.Collections.IEnumerator
			{

				public RenneVo.Core.Win32Window Current
				{
					get
					{
						// The position is checked before the version. Reading Current before the
						// first MoveNext, or after MoveNext has returned false, throws about the
						// position instead of reading a stale slot.
						_collection.CheckEnumIndex(_index);
						_collection.CheckEnumVersion(_version);
						return _collection[_index];
					}

				}

				System.Object System.Collections.IEnumerator.Current
				{
					get { return Current; }

				}

				public bool MoveNext()
				{
					_collection.CheckEnumVersion(_version);
					// Pre-increment: starting from -1, the first call moves to 0. On an empty
					// collection 0 < 0 is false, so a foreach body never runs.
					return (++_index < _collection.Count);

				}

				public void Reset()
				{
					_collection.CheckEnumVersion(_version);
					_index = -1;

				}

				internal Enumerator(RenneVo.Core.Win32WindowCollection collection)
				{
					_collection = collection;
					_version = collection._version;
					_index = -1;

				}

				private readonly RenneVo.Core.Win32WindowCollection _collection;
				private readonly Int32 _version;
				private Int32 _index;

			}

			/// <summary>
			/// A view over another collection. Reads and searches go to the wrapped list, and every
			/// write throws NotSupportedException. Changes made directly to the wrapped list remain
			/// visible through this view.
			/// </summary>
			[Serializable()]
			private sealed class ReadOnlyList : RenneVo.Core.Win32WindowCollection
			{

				public override RenneVo.Core.Win32Window this[Int32 index]
				{
					set { throw new System.NotSupportedException("Read-only collections cannot be modified."); }
					get { return _collection[index]; }

				}

				public override System.Int32 Capacity
				{
					set { throw new System.NotSupportedException("Read-only collections cannot be modified."); }
					get { return _collection.Capacity; }

				}

				public override System.Int32 Count
				{
					get { return _collection.Count; }

				}

				public override System.Boolean IsFixedSize
				{
					get { return true; }

				}

				public override System.Boolean IsReadOnly
				{
					get { return true; }

				}

				public override System.Boolean IsSynchronized
				{
					get { return _collection.IsSynchronized; }

				}

				public override System.Boolean IsUnique
				{
					get { return _collection.IsUnique; }

				}

				public override System.Object SyncRoot
				{
					get { return _collection.SyncRoot; }

				}

				public override System.Int32 Add(RenneVo.Core.Win32Window value)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void AddRange(RenneVo.Core.Win32WindowCollection collection)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void AddRange(RenneVo.Core.Win32Window[] array)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override System.Int32 BinarySearch(RenneVo.Core.Win32Window value)
				{
					return _collection.BinarySearch(value);

				}

				public override void Clear()
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				/// <summary>
				/// Clones the wrapped data and then wraps the copy again, so the clone is read-only
				/// as well.
				/// </summary>
				public override System.Object Clone()
				{
					return new RenneVo.Core.Win32WindowCollection.ReadOnlyList((RenneVo.Core.Win32WindowCollection)_collection.Clone());

				}

				public override void CopyTo(RenneVo.Core.Win32Window[] array)
				{
					_collection.CopyTo(array);

				}

				public override void CopyTo(RenneVo.Core.Win32Window[] array, System.Int32 arrayIndex)
				{
					_collection.CopyTo(array, arrayIndex);

				}

				/// <summary>
				/// Hands out the wrapped list's enumerator, so its version checks follow changes
				/// made to that list.
				/// </summary>
				public override RenneVo.Core.IWin32WindowEnumerator GetEnumerator()
				{
					return _collection.GetEnumerator();

				}

				public override System.Int32 IndexOf(RenneVo.Core.Win32Window value)
				{
					return _collection.IndexOf(value);

				}

				public override void Insert(System.Int32 index, RenneVo.Core.Win32Window value)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void Remove(RenneVo.Core.Win32Window value)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void RemoveAt(System.Int32 index)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void RemoveRange(System.Int32 index, System.Int32 count)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void Reverse()
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void Reverse(System.Int32 index, System.Int32 count)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void Sort()
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void Sort(System.Collections.IComparer comparer)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override void Sort(System.Int32 index, System.Int32 count, System.Collections.IComparer comparer)
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				public override RenneVo.Core.Win32Window[] ToArray()
				{
					return _collection.ToArray();

				}

				public override void TrimToSize()
				{ throw new System.NotSupportedException("Read-only collections cannot be modified."); }

				/// <summary>
				/// The Tag constructor leaves _array null, so this wrapper must override every
				/// member that would otherwise touch base storage.
				/// </summary>
				internal ReadOnlyList(RenneVo.Core.Win32WindowCollection collection) : base(RenneVo.Core.Win32WindowCollection.Tag.Default)
				{
					_collection = collection;

				}

				/// <summary>
				/// Exposes the wrapped storage, so that base AddRange can copy from this view when
				/// the view is passed in as the source.
				/// </summary>
				protected override RenneVo.Core.Win32Window[] InnerArray
				{
					get { return _collection.InnerArray; }

				}

				private RenneVo.Core.Win32WindowCollection _collection;

			}

			/// <summary>
			/// Uses the wrapped list's SyncRoot as its lock and holds it around each forwarded read
			/// or write of the list's contents. Threads that share this wrapper, or that lock the
			/// same root themselves, therefore see these calls one at a time.
			/// </summary>
			[Serializable()]
			private sealed class SyncList : RenneVo.Core.Win32WindowCollection
			{

				public override RenneVo.Core.Win32Window this[System.Int32 index]
				{
					set
					{
						lock (_root)
							_collection[index] = value;

					}
					get
					{
						lock (_root)
							return _collection[index];

					}

				}

				public override System.Int32 Capacity
				{
					set
					{
						lock (_root)
							_collection.Capacity = value;

					}
					get
					{
						lock (_root)
							return _collection.Capacity;

					}

				}

				public override System.Int32 Count
				{
					get
					{
						lock (_root)
							return _collection.Count;

					}

				}

				public override System.Boolean IsFixedSize
				{
					get { return _collection.IsFixedSize; }

				}

				public override System.Boolean IsReadOnly
				{
					get { return _collection.IsReadOnly; }

				}

				public override System.Boolean IsSynchronized
				{
					get { return true; }

				}

				public override System.Boolean IsUnique
				{
					get { return _collection.IsUnique; }

				}

				public override System.Object SyncRoot
				{
					get { return _root; }

				}

				public override System.Int32 Add(RenneVo.Core.Win32Window value)
				{
					lock (_root)
						return _collection.Add(value);

				}

				public override void AddRange(RenneVo.Core.Win32WindowCollection collection)
				{
					lock (_root)
						_collection.AddRange(collection);

				}

				public override void AddRange(RenneVo.Core.Win32Window[] array)
				{
					lock (_root)
						_collection.AddRange(array);

				}

				public override System.Int32 BinarySearch(RenneVo.Core.Win32Window value)
				{
					lock (_root)
						return _collection.BinarySearch(value);

				}

				public override void Clear()
				{
					lock (_root)
						_collection.Clear();

				}

				/// <summary>
				/// The copy goes into a new SyncList whose lock is the copy's own SyncRoot, not the
				/// root this wrapper locks.
				/// </summary>
				public override System.Object Clone()
				{
					lock (_root)
						return new RenneVo.Core.Win32WindowCollection.SyncList((RenneVo.Core.Win32WindowCollection)_collection.Clone());

				}

				public override void CopyTo(RenneVo.Core.Win32Window[] array)
				{
					lock (_root)
						_collection.CopyTo(array);

				}

				public override void CopyTo(RenneVo.Core.Win32Window[] array, System.Int32 arrayIndex)
				{
					lock (_root)
						_collection.CopyTo(array, arrayIndex);

				}

				/// <summary>
				/// Only the creation of the enumerator is locked; the loop itself runs outside the
				/// lock. If another thread may write while a caller iterates, the caller must hold
				/// SyncRoot for the whole loop, or the version check throws.
				/// </summary>
				public override RenneVo.Core.IWin32WindowEnumerator GetEnumerator()
				{
					lock (_root)
						return _collection.GetEnumerator();

				}

				public override System.Int32 IndexOf(RenneVo.Core.Win32Window value)
				{
					lock (_root)
						return _collection.IndexOf(value);

				}

				public override void Insert(System.Int32 index, RenneVo.Core.Win32Window value)
				{
					lock (_root)
						_collection.Insert(index, value);

				}

				public override void Remove(RenneVo.Core.Win32Window value)
				{
					lock (_root)
						_collection.Remove(value);

				}

				public override void RemoveAt(System.Int32 index)
				{
					lock (_root)
						_collection.RemoveAt(index);

				}

				public override void RemoveRange(System.Int32 index, System.Int32 count)
				{
					lock (_root)
						_collection.RemoveRange(index, count);

				}

				public override void Reverse()
				{
					lock (_root)
						_collection.Reverse();

				}

				public override void Reverse(System.Int32 index, System.Int32 count)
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

				public override void Sort(System.Int32 index, System.Int32 count, System.Collections.IComparer comparer)
				{
					lock (_root)
						_collection.Sort(index, count, comparer);

				}

				public override RenneVo.Core.Win32Window[] ToArray()
				{
					lock (_root)
						return _collection.ToArray();

				}

				public override void TrimToSize()
				{
					lock (_root)
						_collection.TrimToSize();

				}

				internal SyncList(RenneVo.Core.Win32WindowCollection collection) : base(RenneVo.Core.Win32WindowCollection.Tag.Default)
				{
					// Reading SyncRoot from the wrapped list means nested wrappers share one lock.
					// ReadOnlyList and UniqueList pass SyncRoot straight through, and a plain list
					// returns itself.
					_root = collection.SyncRoot;
					_collection = collection;

				}

				protected override RenneVo.Core.Win32Window[] InnerArray
				{
					get
					{
						lock (_root)
							return _collection.InnerArray;

					}

				}

				private RenneVo.Core.Win32WindowCollection _collection;
				private System.Object _root;

			}

			/// <summary>
			/// Passes calls on to a wrapped list but rejects any add, insert or indexed set that
			/// would store a value already present. IndexOf decides this, and therefore Equals.
			/// Removing, sorting and reversing pass through unchecked, because they cannot create
			/// duplicates.
			/// </summary>
			[Serializable()]
			private sealed class UniqueList : RenneVo.Core.Win32WindowCollection
			{

				public override RenneVo.Core.Win32Window this[System.Int32 index]
				{
					set
					{
						// A value may be written back to its own slot. For example, with the list
						// [a,b], this[0]=a passes, while this[0]=b throws because b already sits
						// at index 1.
						CheckUnique(index, value);
						_collection[index] = value;

					}
					get { return _collection[index]; }

				}

				public override System.Int32 Capacity
				{
					set { _collection.Capacity = value; }
					get { return _collection.Capacity; }

				}

				public override System.Int32 Count
				{
					get { return _collection.Count; }

				}

				public override System.Boolean IsFixedSize
				{
					get { return _collection.IsFixedSize; }

				}

				public override System.Boolean IsReadOnly
				{
					get { return _collection.IsReadOnly; }

				}

				public override System.Boolean IsSynchronized
				{
					get { return _collection.IsSynchronized; }

				}

				public override System.Boolean IsUnique
				{
					get { return true; }

				}

				public override System.Object SyncRoot
				{
					get { return _collection.SyncRoot; }

				}

				public override System.Int32 Add(RenneVo.Core.Win32Window value)
				{
					CheckUnique(value);
					return _collection.Add(value);

				}

				public override void AddRange(RenneVo.Core.Win32WindowCollection collection)
				{
					// Every incoming value is checked, against the current contents and the values
					// ahead of it in the range, before anything is added, so a rejected range leaves
					// the list unchanged.
					int index = 0;
					foreach (RenneVo.Core.Win32Window value in collection)
					{
						CheckUnique(value);
						// IndexOf returns the first position of value in the source, so a position
						// below the running index means an earlier copy. For example, with the
						// source [a,b,a], at index 2 IndexOf(a) is 0, and 0 < 2, so it throws.
						if (collection.IndexOf(value) < index++)
							throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");
					}

					_collection.AddRange(collection);

				}

				public override void AddRange(RenneVo.Core.Win32Window[] array)
				{
					int index = 0;
					foreach (RenneVo.Core.Win32Window value in array)
					{
						CheckUnique(value);
						// The same earlier-duplicate test as the collection overload, run on the
						// array with Array.IndexOf.
						if (System.Array.IndexOf(array, value) < index++)
							throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");
					}

					_collection.AddRange(array);

				}

				public override System.Int32 BinarySearch(RenneVo.Core.Win32Window value)
				{
					return _collection.BinarySearch(value);

				}

				public override void Clear()
				{
					_collection.Clear();

				}

				public override System.Object Clone()
				{
					return new RenneVo.Core.Win32WindowCollection.UniqueList((RenneVo.Core.Win32WindowCollection)_collection.Clone());

				}

				public override void CopyTo(RenneVo.Core.Win32Window[] array)
				{
					_collection.CopyTo(array);

				}

				public override void CopyTo(RenneVo.Core.Win32Window[] array, System.Int32 arrayIndex)
				{
					_collection.CopyTo(array, arrayIndex);

				}

				public override RenneVo.Core.IWin32WindowEnumerator GetEnumerator()
				{
					return _collection.GetEnumerator();

				}

				public override System.Int32 IndexOf(RenneVo.Core.Win32Window value)
				{
					return _collection.IndexOf(value);

				}

				public override void Insert(System.Int32 index, RenneVo.Core.Win32Window value)
				{
					// Uniqueness is checked before inserting. Whether the index is valid is left
					// to the wrapped Insert.
					CheckUnique(value);
					_collection.Insert(index, value);

				}

				public override void Remove(RenneVo.Core.Win32Window value)
				{
					_collection.Remove(value);

				}

				public override void RemoveAt(System.Int32 index)
				{
					_collection.RemoveAt(index);

				}

				public override void RemoveRange(System.Int32 index, System.Int32 count)
				{
					_collection.RemoveRange(index, count);

				}

				public override void Reverse()
				{
					_collection.Reverse();

				}

				public override void Reverse(System.Int32 index, System.Int32 count)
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

				public override void Sort(System.Int32 index, System.Int32 count, System.Collections.IComparer comparer)
				{
					_collection.Sort(index, count, comparer);

				}

				public override RenneVo.Core.Win32Window[] ToArray()
				{
					return _collection.ToArray();

				}

				public override void TrimToSize()
				{
					_collection.TrimToSize();

				}

				internal UniqueList(RenneVo.Core.Win32WindowCollection collection) : base(RenneVo.Core.Win32WindowCollection.Tag.Default)
				{
					_collection = collection;

				}

				/// <summary>
				/// IndexOf here resolves to this wrapper's override, so the search runs over the
				/// wrapped list's live elements.
				/// </summary>
				private void CheckUnique(RenneVo.Core.Win32Window value)
				{
					if (IndexOf(value) >= 0)
						throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");

				}

				private void CheckUnique(System.Int32 index, RenneVo.Core.Win32Window value)
				{
					Int32 i = IndexOf(value);
					if ((i >= 0) && (i != index))
						throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");

				}

				protected override RenneVo.Core.Win32Window[] InnerArray
				{
					get { return _collection.InnerArray; }

				}

				private RenneVo.Core.Win32WindowCollection _collection;

			}

			/// <summary>
			/// Only serves to select the private constructor that skips allocating _array, for
			/// wrappers that keep no storage of their own.
			/// </summary>
			private enum Tag
			{
				Default = 0,

			}

			/// <summary>
			/// Size used by the parameterless constructor, for growth from an empty array, and when
			/// Capacity is set to zero.
			/// </summary>
			private const int _defaultCapacity = 16;

			/// <summary>
			/// Elements occupy _array[0.._count-1]. Slots from _count onward stay null, because
			/// Clear, RemoveAt and RemoveRange null whatever they vacate.
			/// </summary>
			private RenneVo.Core.Win32Window[] _array;
			private int _count = 0;
			/// <summary>
			/// The counter that Enumerator compares against. It is not serialized, so a
			/// deserialized list starts again at 0.
			/// </summary>
			[System.NonSerialized()]
			private int _version = 0;

			/// <summary>
			/// Leaves _array null; only the wrapper classes call it.
			/// </summary>
			private Win32WindowCollection(Tag tag) { }

			public Win32WindowCollection()
			{
				_array = new RenneVo.Core.Win32Window[_defaultCapacity];

			}

			public Win32WindowCollection(int capacity)
			{
				if (capacity < 0)
					throw new System.ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");

				_array = new RenneVo.Core.Win32Window[capacity];

			}

			/// <summary>
			/// Capacity starts at exactly the source's Count, so the copy has no spare slots. For
			/// example, copying an empty list gives capacity 0, and the first Add then grows it to
			/// 16.
			/// </summary>
			public Win32WindowCollection(RenneVo.Core.Win32WindowCollection collection)
			{
				if (collection == null)
					throw new System.ArgumentNullException("collection");

				_array = new RenneVo.Core.Win32Window[collection.Count];
				AddRange(collection);

			}

			public Win32WindowCollection(RenneVo.Core.Win32Window[] array)
			{
				if (array == null)
					throw new System.ArgumentNullException("array");

				_array = new RenneVo.Core.Win32Window[array.Length];
				AddRange(array);

			}

			protected virtual RenneVo.Core.Win32Window[] InnerArray
			{
				get { return _array; }

			}

			public virtual int Capacity
			{
				get { return _array.Length; }

				// A value equal to the current length does nothing, and one below Count throws.
				// Zero reallocates a 16-slot array instead of an empty one, so TrimToSize on an
				// empty list leaves capacity 16. Any other value copies the live elements into a
				// new array of exactly that size.
				set
				{
					if (value == _array.Length)
						return;

					if (value < _count)
						throw new System.ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");

					if (value == 0)
					{
						_array = new RenneVo.Core.Win32Window[_defaultCapacity];
						return;
					}

					RenneVo.Core.Win32Window[] array = new RenneVo.Core.Win32Window[value];
					System.Array.Copy(_array, array, _count);
					_array = array;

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

			public virtual bool IsUnique
			{
				get { return false; }

			}

			public virtual RenneVo.Core.Win32Window this[int index]
			{
				get
				{
					ValidateIndex(index);
					return _array[index];

				}

				// Replacing an element counts as a change, so an enumerator that is already open
				// throws on its next step.
				set
				{
					ValidateIndex(index);
					++_version;
					_array[index] = value;

				}

			}

			/// <summary>
			/// The cast throws InvalidCastException for a value that is not a Win32Window; null
			/// passes the cast and is stored.
			/// </summary>
			System.Object System.Collections.IList.this[System.Int32 index]
			{
				get { return this[index]; }

				set { this[index] = (RenneVo.Core.Win32Window)value; }

			}

			/// <summary>
			/// The list itself is the lock object, and SyncList wrappers pick it up through this
			/// property.
			/// </summary>
			public virtual object SyncRoot
			{
				get { return this; }

			}

			/// <summary>
			/// Returns the index where the value was stored. For example, with all 16 slots in use,
			/// EnsureCapacity(17) doubles the array to 32 before the write.
			/// </summary>
			public virtual int Add(RenneVo.Core.Win32Window value)
			{
				if (_count == _array.Length)
					EnsureCapacity(_count + 1);

				++_version;
				_array[_count] = value;
				return _count++;

			}

			int System.Collections.IList.Add(System.Object value)
			{
				return Add((RenneVo.Core.Win32Window)value);

			}

			/// <summary>
			/// Copies straight from the source's InnerArray, which for a wrapper is the wrapped
			/// list's storage. For example, adding 40 items to a list holding 10 in 16 slots needs
			/// 50; doubling gives only 32, so 50 is used.
			/// </summary>
			public virtual void AddRange(RenneVo.Core.Win32WindowCollection collection)
			{
				if (collection == null)
					throw new System.ArgumentNullException("collection");
				if (collection.Count == 0)
					return;
				if (_count + collection.Count > _array.Length)
					EnsureCapacity(_count + collection.Count);

				++_version;
				System.Array.Copy(collection.InnerArray, 0, _array, _count, collection.Count);
				_count += collection.Count;

			}

			public virtual void AddRange(RenneVo.Core.Win32Window[] array)
			{
				if (array == null)
					throw new System.ArgumentNullException("array");
				if (array.Length == 0)
					return;
				if (_count + array.Length > _array.Length)
					EnsureCapacity(_count + array.Length);

				++_version;
				System.Array.Copy(array, 0, _array, _count, array.Length);
				_count += array.Length;

			}

			/// <summary>
			/// Searches only the live range and assumes that range is sorted. With no comparer the
			/// elements must implement IComparable, and a miss returns the bitwise complement of
			/// the insertion point.
			/// </summary>
			public virtual int BinarySearch(RenneVo.Core.Win32Window value)
			{
				return System.Array.BinarySearch(_array, 0, _count, value);

			}

			/// <summary>
			/// Nulls the used slots but keeps the array, so Capacity does not change.
			/// </summary>
			public virtual void Clear()
			{
				if (_count == 0)
					return;

				++_version;
				System.Array.Clear(_array, 0, _count);
				_count = 0;

			}

			/// <summary>
			/// A shallow copy: the new list holds the same Win32Window references in an array sized
			/// exactly to Count. The copied _version does not tie enumerators of one list to the
			/// other, since each enumerator keeps a reference to its own list.
			/// </summary>
			public virtual object Clone()
			{
				Win32WindowCollection clone = new Win32WindowCollection(_count);

				System.Array.Copy(_array, 0, clone._array, 0, _count);
				clone._count = _count;
				clone._version = _version;

				return clone;

			}

			public bool Contains(RenneVo.Core.Win32Window value)
			{
				return IndexOf(value) >= 0;

			}

			bool System.Collections.IList.Contains(System.Object value)
			{
				return Contains((RenneVo.Core.Win32Window)value);

			}

			public virtual void CopyTo(RenneVo.Core.Win32Window[] array)
			{
				CheckTargetArray(array, 0);
				System.Array.Copy(_array, array, _count);

			}

			public virtual void CopyTo(RenneVo.Core.Win32Window[] array, int arrayIndex)
			{
				CheckTargetArray(array, arrayIndex);
				System.Array.Copy(_array, 0, array, arrayIndex, _count);

			}

			/// <summary>
			/// The target is first validated as a general Array. The cast then throws
			/// InvalidCastException if its element type is not Win32Window.
			/// </summary>
			void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex)
			{
				CheckTargetArray(array, arrayIndex);
				CopyTo((RenneVo.Core.Win32Window[])array, arrayIndex);

			}

			public virtual IWin32WindowEnumerator GetEnumerator()
			{
				return new Enumerator(this);

			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return (System.Collections.IEnumerator)GetEnumerator();

			}

			public virtual int IndexOf(RenneVo.Core.Win32Window value)
			{
				return System.Array.IndexOf(_array, value, 0, _count);

			}

			int System.Collections.IList.IndexOf(System.Object value)
			{
				return IndexOf((RenneVo.Core.Win32Window)value);

			}

			/// <summary>
			/// index may equal Count, which appends. For example, with Count 3, Insert(1, x) moves
			/// items 1..2 to 2..3 and then writes x at 1.
			/// </summary>
			public virtual void Insert(int index, RenneVo.Core.Win32Window value)
			{
				if (index < 0)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
				if (index > _count)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");

				if (_count == _array.Length)
					EnsureCapacity(_count + 1);

				++_version;
				if (index < _count)
					System.Array.Copy(_array, index, _array, index + 1, _count - index);
				_array[index] = value;
				_count++;

			}

			void System.Collections.IList.Insert(int index, System.Object value)
			{
				Insert(index, (RenneVo.Core.Win32Window)value);

			}

			/// <summary>
			/// The returned view shares the given list rather than copying it.
			/// </summary>
			public static RenneVo.Core.Win32WindowCollection ReadOnly(RenneVo.Core.Win32WindowCollection collection)
			{
				if (collection == null)
					throw new System.ArgumentNullException("collection");

				return new ReadOnlyList(collection);

			}

			public virtual void Remove(RenneVo.Core.Win32Window value)
			{
				int i = IndexOf(value);
				if (i >= 0)
					RemoveAt(i);

			}

			void System.Collections.IList.Remove(System.Object value)
			{
				Remove((RenneVo.Core.Win32Window)value);

			}

			/// <summary>
			/// For example, with Count 5, RemoveAt(1) lowers _count to 4, moves items 2..4 down to
			/// 1..3, and nulls slot 4. Removing the last item skips the copy.
			/// </summary>
			public virtual void RemoveAt(int index)
			{
				ValidateIndex(index);

				++_version;
				if (index < --_count)
					System.Array.Copy(_array, index + 1, _array, index, _count - index);
				_array[_count] = null;

			}

			/// <summary>
			/// For example, with Count 6, RemoveRange(1, 2) sets _count to 4, moves items 3..5 to
			/// 1..3, and clears slots 4 and 5. index + count may equal Count, which removes the
			/// tail.
			/// </summary>
			public virtual void RemoveRange(int index, int count)
			{
				if (index < 0)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
				if (count < 0)
					throw new System.ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
				if (index + count > _count)
					throw new System.ArgumentException("Arguments denote invalid range of elements.");
				if (count == 0)
					return;

				++_version;
				if ((_count -= count) > index)
					System.Array.Copy(_array, index + count, _array, index, _count - index);
				System.Array.Clear(_array, _count, count);

			}

			public virtual void Reverse()
			{
				if (_count <= 1)
					return;

				++_version;
				System.Array.Reverse(_array, 0, _count);

			}

			/// <summary>
			/// The range must lie within the live elements, so index 2 with count 3 needs a Count
			/// of at least 5.
			/// </summary>
			public virtual void Reverse(int index, int count)
			{
				if (index < 0)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
				if (count < 0)
					throw new System.ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
				if (index + count > _count)
					throw new System.ArgumentException("Arguments denote invalid range of elements.");
				if (count <= 1 || _count <= 1)
					return;

				++_version;
				System.Array.Reverse(_array, index, count);

			}

			/// <summary>
			/// The default ordering needs IComparable elements. A list of 0 or 1 items returns
			/// without bumping _version.
			/// </summary>
			public virtual void Sort()
			{
				if (_count <= 1)
					return;

				++_version;
				System.Array.Sort(_array, 0, _count);

			}

			public virtual void Sort(System.Collections.IComparer comparer)
			{
				if (_count <= 1)
					return;

				++_version;
				System.Array.Sort(_array, 0, _count, comparer);

			}

			public virtual void Sort(int index, int count, System.Collections.IComparer comparer)
			{
				if (index < 0)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
				if (count < 0)
					throw new System.ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
				if (index + count > _count)
					throw new System.ArgumentException("Arguments denote invalid range of elements.");
				if (count <= 1 || _count <= 1)
					return;

				++_version;
				System.Array.Sort(_array, index, count, comparer);

			}

			/// <summary>
			/// The wrapper locks the given list's SyncRoot. Code that still writes to the original
			/// list without taking that lock is not serialized against it.
			/// </summary>
			public static RenneVo.Core.Win32WindowCollection Synchronized(RenneVo.Core.Win32WindowCollection collection)
			{
				if (collection == null)
					throw new System.ArgumentNullException("collection");

				return new SyncList(collection);

			}

			/// <summary>
			/// Always allocates a new array of exactly Count, so an empty list gives an empty
			/// array, not null.
			/// </summary>
			public virtual RenneVo.Core.Win32Window[] ToArray()
			{
				RenneVo.Core.Win32Window[] array = new RenneVo.Core.Win32Window[_count];
				System.Array.Copy(_array, array, _count);
				return array;

			}

			public virtual void TrimToSize()
			{
				Capacity = _count;

			}

			/// <summary>
			/// Scans from the end. IndexOf finds the first copy, so an element whose first
			/// occurrence lies before its own index is a duplicate; index 0 is skipped because
			/// nothing can come before it. This check runs only when the wrapper is created. Later
			/// writes made directly to the wrapped list bypass UniqueList.
			/// </summary>
			public static RenneVo.Core.Win32WindowCollection Unique(RenneVo.Core.Win32WindowCollection collection)
			{
				if (collection == null)
					throw new System.ArgumentNullException("collection");

				for (int i = collection.Count - 1; i > 0; --i)
				{
					if (collection.IndexOf(collection[i]) < i)
						throw new System.ArgumentException("Argument cannot contain duplicate elements.", "collection");
				}

				return new UniqueList(collection);

			}

			private void CheckEnumIndex(int index)
			{
				if (index < 0 || index >= _count)
					throw new System.InvalidOperationException("Enumerator is not on a collection element.");

			}

			private void CheckEnumVersion(int version)
			{
				if (version != _version)
					throw new System.InvalidOperationException("Enumerator invalidated by modification to collection.");

			}

			/// <summary>
			/// Rejects a null or multidimensional array, a negative offset, an offset at or past
			/// the end, and a target with fewer than Count slots after the offset. Because of the
			/// offset test, a zero-length target throws even when the list is empty.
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
				if (_count > array.Length - arrayIndex)
					throw new System.ArgumentException("Argument section must be large enough for collection.", "array");

			}

			/// <summary>
			/// Doubles the current length, or starts from 16 when the length is zero, and uses
			/// minimum instead when doubling falls short. The reallocation itself goes through the
			/// Capacity setter.
			/// </summary>
			private void EnsureCapacity(int minimum)
			{
				int capacity = (_array.Length == 0) ? _defaultCapacity : (_array.Length * 2);

				if (capacity < minimum)
					capacity = minimum;

				Capacity = capacity;

			}

			/// <summary>
			/// Only indices 0 to Count-1 pass. Slots of _array beyond Count are rejected even
			/// though they exist.
			/// </summary>
			private void ValidateIndex(int index)
			{
				if (index < 0)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
				if (index >= _count)
					throw new System.ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");

			}

		}

	}

}
