using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
	/// <summary>
	/// Lets a property grid expand a DictionaryItem to edit its Find and ReplaceWith values in place.
	/// </summary>
	public class DictionaryExpandableObjectConverter : ExpandableObjectConverter
	{
	}
}
