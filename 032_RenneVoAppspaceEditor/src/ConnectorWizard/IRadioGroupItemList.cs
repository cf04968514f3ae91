/*
 * Extends IRadioGroupItemCollection with indexed get and set, plus insertion and removal by value
 * or index, so implementers must supply both member sets.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public interface IRadioGroupItemList : IRadioGroupItemCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		RadioGroupItem this[int index] { get; set; }

		int Add(RadioGroupItem value);
		void Clear();
		bool Contains(RadioGroupItem value);
		int IndexOf(RadioGroupItem value);
		void Insert(int index, RadioGroupItem value);
		void Remove(RadioGroupItem value);
		void RemoveAt(int index);
	}
}
