/*
 * Extends IDictionaryItemCollection with indexed get and set, plus insertion and removal by value
 * or index, so implementers must supply both member sets.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public interface IDictionaryItemList : IDictionaryItemCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		DictionaryItem this[int index] { get; set; }

		int Add(DictionaryItem value);
		void Clear();
		bool Contains(DictionaryItem value);
		int IndexOf(DictionaryItem value);
		void Insert(int index, DictionaryItem value);
		void Remove(DictionaryItem value);
		void RemoveAt(int index);
	}
}
