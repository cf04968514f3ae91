/*
 * A find-and-replace pair whose two properties show in a property grid, expanded there by
 * DictionaryExpandableObjectConverter.
 */
using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
	[TypeConverter(typeof(DictionaryExpandableObjectConverter))]
	public class DictionaryItem
	{
		private string _target = "";
		private string _replacement = "";

		[Browsable(true)]
		public string Find
		{
			get => _target;
			set => _target = value;
		}

		[Browsable(true)]
		public string ReplaceWith
		{
			get => _replacement;
			set => _replacement = value;
		}
	}
}
