/*
 * Pairs a snippet ID, kept wrapped in braces, with a value; the TypeConverter attribute makes
 * designers display the item by its ID.
 */
using System;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[System.ComponentModel.TypeConverter(typeof(RenneVo.AppspaceEditor.ConnectorWizard.RadioGroupItemTypeConverter))]
	public class RadioGroupItem
	{
		private string _snippetID = "";
		private string _value = "";
		public string SnippetID
		{
			get
			{
				return _snippetID;
			}
			set
			{
				_snippetID = value;
				// Braces are added only where missing, so "abc" and "{abc" both become "{abc}"; a
				// null value throws on StartsWith.
				if ( ! (value.StartsWith("{")))
				{
					_snippetID = "{" + value;
				}
			
				if ( ! (value.EndsWith("}")))
				{
					_snippetID = _snippetID + "}";
				}
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string SnippetID_NoDelimiters
		{
			get
			{
				if (_snippetID == null || _snippetID == string.Empty)
				{
					return string.Empty;
				}
				// Drops the first and last characters, the braces, so "{abc}" gives "abc".
				return _snippetID.Substring(1, _snippetID.Length - 2);
			}
		}
			
		[System.ComponentModel.Browsable(true)]
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

	}
}
