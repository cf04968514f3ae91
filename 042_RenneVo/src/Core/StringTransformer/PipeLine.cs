/*
 * Holds an ordered list of transformers plus a selected position, CurrentIndex, where -1 means
 * none is selected. Moving, removing and replacing act on the selected item, adding selects the
 * new item, and each raises ListChanged.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.Core.StringTransformer
{
	public class Pipeline : List<Transformer>
	{
		private int _currentIndex = -1;

		public Pipeline()
		{
		}

		public bool CanMoveUp => CurrentIndex > 0;

		public void MoveUp()
		{
			if (CanMoveUp)
			{
				var t = this[CurrentIndex];
				RemoveAt(CurrentIndex);
				// Example: with CurrentIndex 2, the item moves to slot 1 and the selection follows
				// it to 1.
				Insert(CurrentIndex - 1, t);

				CurrentIndex--;
			}
		}

		public bool CanMoveDown => CurrentIndex >= 0 && CurrentIndex < Count - 1;

		public void MoveDown()
		{
			if (CanMoveDown)
			{
				var t = this[CurrentIndex];
				RemoveAt(CurrentIndex);
				Insert(CurrentIndex + 1, t);

				CurrentIndex++;
			}
		}

		/// <summary>
		/// Requires more than one item, so a removal never leaves the pipeline empty.
		/// </summary>
		public bool CanRemove => CurrentIndex >= 0 && Count > 1;

		public void Remove()
		{
			if (CanRemove)
			{
				RemoveAt(CurrentIndex);

				// If the last item is removed, say index 2 of 3, the selection steps back to 1.
				// Otherwise the index stays put and now points at the next item, so the event must
				// be raised by hand.
				if (Count == 0)
				{ CurrentIndex = -1; }
				else if (CurrentIndex == Count)
				{ CurrentIndex--; }
				else
				{
					FireListChanged();
				}
			}
		}

		public new void Add(Transformer t)
		{
			if (t != null)
			{
				base.Add(t);
				CurrentIndex = Count - 1;
				FireListChanged();
			}
		}

		public int CurrentIndex
		{
			get => _currentIndex;
			set
			{
				var changed = _currentIndex != value;
				_currentIndex = value;
				if (changed) FireListChanged();
			}
		}

		private void FireListChanged()
		{
			ListChanged?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler ListChanged;

		public void Replace(Transformer transformer)
		{
			var oldIndex = CurrentIndex;
			if (oldIndex < 0) return;
			RemoveAt(oldIndex);

			var newIndex = oldIndex;
			if (newIndex < 0) newIndex = 0;
			CurrentIndex = newIndex;
			Insert(newIndex, transformer);
			FireListChanged();
		}
	}
}
