/*
 * Ordered collection of MtInputCmd implementing ICollection. The backing ArrayList is created only
 * by ReadyToAdd, called from the add and insert methods and from SyncRoot, so every reader treats
 * a null list as empty. Null commands are skipped on add and insert, and indexes are clamped or
 * ignored rather than rejected. Enumerator wraps an untyped enumerator and exposes items as
 * MtInputCmd. A shared empty list supplies the enumerator when nothing has been added.
 */
using System;
using System.Collections;

namespace LorveNor.UI.Input
{
	public class MtInputCmdColl : ICollection
	{
		public class Enumerator : IEnumerator
		{
			private IEnumerator m_Enumerator;

			public Enumerator(IEnumerator ienum)
			{
				m_Enumerator = ienum;
			}

			/// <summary>
			/// Yields null when there is no inner enumerator or the current item is not an
			/// MtInputCmd.
			/// </summary>
			public MtInputCmd CurrentCmd
			{
				get
				{
					MtInputCmd cmd = null;
					if (m_Enumerator != null)
					{
						object o = m_Enumerator.Current;
						if ( (o != null) && (o is MtInputCmd) )
						{
							cmd = (MtInputCmd) o;
						}
					}
					return cmd;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return CurrentCmd;
				}
			}

			public bool MoveNext()
			{
				bool ret = false;
				if (m_Enumerator != null)
					ret = m_Enumerator.MoveNext();
				return ret;
			}

			public void Reset()
			{
				if (m_Enumerator != null)
					m_Enumerator.Reset();
			}
		}

		private ArrayList m_Cmds;
		private static ArrayList s_NullCollection;


		public MtInputCmdColl()
		{
		}


		public void Add(MtInputCmd cmd)
		{
			if (cmd != null)
			{
				ReadyToAdd();

				m_Cmds.Add(cmd);
			}
		}


		public void AddRange(MtInputCmd[] cmds)
		{
			int numCmds = (cmds == null) ? 0 : cmds.Length;
			if (numCmds > 0)
			{
				ReadyToAdd();

				for (int i = 0; i < numCmds; i++)
				{
					if (cmds[i] != null)
						m_Cmds.Add(cmds[i]);
				}
			}
		}


		public void Clear()
		{
			if ( (m_Cmds != null) && (m_Cmds.Count > 0) )
			{
				m_Cmds.Clear();
			}
		}


		/// <summary>
		/// Shallow copy: the new collection holds the same command objects, not copies of them.
		/// </summary>
		public MtInputCmdColl Clone()
		{
			MtInputCmdColl newColl = new MtInputCmdColl();
			if (m_Cmds != null)
			{
				int count = m_Cmds.Count;
				for (int i = 0; i < count; i++)
				{
					newColl.Add((MtInputCmd) m_Cmds[i]);
				}
			}
			return newColl;
		}

		
		/// <summary>
		/// Returns null, not an empty array, when the collection is empty.
		/// </summary>
		public MtInputCmd[] Commands
		{
			get
			{
				MtInputCmd[] cmds = null;
				if ( (m_Cmds != null) && (m_Cmds.Count > 0) )
				{
					cmds = (MtInputCmd[]) m_Cmds.ToArray(typeof(MtInputCmd));
				}
				return cmds;
			}
		}
		
		/// <summary>
		/// The index is clamped into range. With 3 items, -5 returns item 0 and 7 returns item 2.
		/// The result is null only when the collection is empty.
		/// </summary>
		public MtInputCmd this[int index]
		{
			get
			{
				MtInputCmd ret = null;
				int count = (m_Cmds == null) ? 0 : m_Cmds.Count;
				if (count > 0)
				{
					if (index < 0)
						index = 0;
					else if (index >= count)
						index = count - 1;
					ret = (MtInputCmd) m_Cmds[index];
				}
				return ret;
			}
		}


		public bool Contains(MtInputCmd cmd)
		{
			bool contains = false;
			if ( (m_Cmds != null) && (cmd != null) )
				contains = m_Cmds.Contains(cmd);
			return contains;
		}


		/// <summary>
		/// Enumerating an empty collection uses this lazily created shared empty list, so m_Cmds
		/// need not be allocated.
		/// </summary>
		private static IEnumerator GetNullEnumerator()
		{
			if (s_NullCollection == null)
				s_NullCollection = new ArrayList();
			return s_NullCollection.GetEnumerator();
		}


		/// <summary>
		/// When nothing has ever been added, the target array is left untouched.
		/// </summary>
		public void CopyTo(System.Array toArray)
		{
			if (m_Cmds != null)
			{
				m_Cmds.CopyTo(toArray);
			}
		}


		public void CopyTo(System.Array toArray, int toIndex)
		{
			if (m_Cmds != null)
			{
				m_Cmds.CopyTo(toArray, toIndex);
			}
		}


		public void CopyTo(int fromIndex, System.Array toArray, int toIndex, int cmdCount)
		{
			if (m_Cmds != null)
			{
				m_Cmds.CopyTo(fromIndex, toArray, toIndex, cmdCount);
			}
		}


		public int Count
		{
			get
			{
				return (m_Cmds == null) ? 0 : m_Cmds.Count;
			}
		}


		public bool IsSynchronized
		{
			get
			{
				return (m_Cmds != null) && (m_Cmds.IsSynchronized);
			}
		}


		/// <summary>
		/// Creates the list if needed, so the returned lock object stays the same for the
		/// collection's lifetime.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				ReadyToAdd();
				return m_Cmds.SyncRoot;
			}
		}


		public MtInputCmdColl.Enumerator GetTypesafeEnumerator()
		{
			return new Enumerator( (m_Cmds == null) ? GetNullEnumerator() : m_Cmds.GetEnumerator() ) ;
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetTypesafeEnumerator();
		}


		public void Insert(MtInputCmd cmd, int index)
		{
			if (cmd != null)
			{
				ReadyToAdd();

				if (index < 0)
					index = 0;
				else if (index > m_Cmds.Count)
					index = m_Cmds.Count;

				m_Cmds.Insert(index, cmd);
			}
		}


		/// <summary>
		/// Inserts in array order by advancing index after each insertion. Nulls are skipped
		/// without advancing, so [a, null, b] inserted at 1 into [x, y] gives [x, a, b, y].
		/// </summary>
		public void Insert(MtInputCmd[] cmds, int index)
		{
			int numCmds = (cmds == null) ? 0 : cmds.Length;
			if (numCmds > 0)
			{
				ReadyToAdd();

				if (index < 0)
					index = 0;
				else if (index > m_Cmds.Count)
					index = m_Cmds.Count;

				for (int i = 0; i < numCmds; i++)
				{
					if (cmds[i] != null)
					{
						m_Cmds.Insert(index, cmds[i]);
						index++;
					}
				}
			}
		}


		/// <summary>
		/// Must run before any code that uses m_Cmds as non-null.
		/// </summary>
		private void ReadyToAdd()
		{
			if (m_Cmds == null)
				m_Cmds = new ArrayList();
		}


		public void Remove(MtInputCmd cmd)
		{
			if ( (m_Cmds != null) && (cmd != null) )
				m_Cmds.Remove(cmd);
		}


		/// <summary>
		/// Out-of-range indexes are silently ignored.
		/// </summary>
		public void RemoveAt(int index)
		{
			if ( (index >= 0) && (m_Cmds != null) && (index < m_Cmds.Count) )
				m_Cmds.RemoveAt(index);
		}


		/// <summary>
		/// The count is truncated to the end of the list. With 5 items, index 3 and cmdCount 10,
		/// two items are removed.
		/// </summary>
		public void RemoveRange(int index, int cmdCount)
		{
			if ( (index >= 0) && (m_Cmds != null) )
			{
				int count = m_Cmds.Count;
				if (index < count)
				{
					if (index + cmdCount > count)
						cmdCount = count - index;
					m_Cmds.RemoveRange(index, cmdCount);
				}
			}
		}
	}
}
