using System.Collections.ObjectModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// The Find/ReplaceWith rows of a dictionary process, edited in the property grid's collection editor.
	/// </summary>
	public class DictionaryItemCollection : Collection<DictionaryItem>
	{
	}
}
