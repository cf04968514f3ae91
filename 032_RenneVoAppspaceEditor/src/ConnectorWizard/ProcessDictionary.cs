/*
 * Replaces the whole data value with a mapped string when it matches a dictionary entry, ignoring
 * case. When nothing matches, it either throws or passes the data through, depending on MustFind.
 * The entries come from this process's own collection or, when UseExtract is on, from the
 * manager's extract process, read with the columns swapped. DictionaryAsArray feeds Perform, and
 * DictionaryAsCode writes the same pairs as a C# array literal for GetCode. The type converter
 * limits the property grid to these settings.
 */
using System;
using System.ComponentModel;
using RenneVo.ButtonLib;
using RenneVo.ScriptEditor.ServerScriptEditor;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(ProcessDictionaryTypeConverter))]
	public abstract class ProcessDictionary: Process
	{
		
		private bool _useExtract;

		private DictionaryItemCollection _dictionaryItems = new DictionaryItemCollection();

		/// <summary>
		/// Defaults to true, matching the attribute, so an unmatched value fails unless this is
		/// changed.
		/// </summary>
		private bool _mustFind = true;

		public ProcessDictionary(): base(){}

		public ProcessDictionary(ICWizManager manager): base(manager) {}

		public override string Caption
		{
			get
			{
				return "Dictionary Replacement";
			}
		}

		public override string Description
		{
			get
			{
				return "This process allows the entry of string literals that will be used to completely replace the data.   For example, you could replace \"New York\" with \"NY\" or \"Male\" with \"M\".";
			}
		}



		public override string Perform(string data)
		{
			return DictionaryReplace(data.ToString(),DictionaryAsArray, MustFind);
		}




		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs
		public static string DictionaryReplace(string data,string [][] rows, bool mustFind)
		{	
			// Lower-cases both sides and returns the second column of the first matching row, so
			// an earlier row wins over a later duplicate. A null data never matches, and with
			// mustFind false it comes back as null.
			foreach (string[] entry in rows)
				if (data !=null && data.ToLower() == entry[0].ToLower())
					return entry[1];

			// With mustFind set, a value with no match raises an exception whose message includes
			// the data.
			if (mustFind) throw new Exception(string.Format("Data was not found in dictionary:{0}",data));
				
				return data;
		}
		
		
		public override string GetCode()
		{
			// MustFind is lower-cased because bool.ToString gives True or False, which are not C#
			// literals.
			return string.Format("data = DictionaryReplace(data.ToString(), {0}, {1});", DictionaryAsCode,MustFind.ToString().ToLower());
		}


		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessDictionary.code");
		}
		
		public override string[] GetUsings()
		{
			return new[]{"using System.Text.RegularExpressions;"};
		}

		[Description("A collection of target strings and their replacements.  This process will seek out the target and replace it (completely) with its corresponding replacement string.")]
		[Browsable(true)]

		public DictionaryItemCollection DictionaryItems
		{
			get	
			{
				// With UseExtract on, the entries are taken from the manager's extract process and
				// the local collection is ignored. The cast requires that process to be a
				// ProcessDictionary.
				if (UseExtract)
				{
					
					return ((ProcessDictionary)Manager.ExtractProcess).DictionaryItems;
				}
				else 
					return _dictionaryItems;

			}
			// The setter always writes the local collection, even while UseExtract makes the
			// getter ignore it.
			set	{_dictionaryItems = value;}
		}

		/// <summary>
		/// This is the designer's ShouldSerialize hook. The items are saved only when they belong
		/// to this process and are not borrowed from the extract process.
		/// </summary>
		public bool ShouldSerializeDictionaryItems(){
			return !UseExtract;
		}

		[Description("Uses the dictionary created in the PostExtract Process.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool UseExtract
		{
			get	{return _useExtract;}
			set	
			{
				// Turning the option on is refused unless the manager's extract process derives
				// from ProcessDictionary. With no Manager set, the check is skipped.
				if ((value) && Manager != null &&  !Manager.ExtractProcess.GetType().IsSubclassOf(typeof(ProcessDictionary)))
					throw new Exception("Missing Dictionary in PostExtractProcess");

				_useExtract = value;

			}
		}




		[Browsable(true)]
		[Description("Raises an error if the data is not found in the dictionary.  If false, the data will be passed through without replacement.")]
		[DefaultValue(true)]
		public bool MustFind
		{
			get	{return _mustFind;}
			set	{_mustFind = value;}
		}





		public string [][] DictionaryAsArray
		{
			get
			{
				
				string[][] result = new string[DictionaryItems.Count][];
				

				for (int i = 0; i < DictionaryItems.Count; i ++)
				{
					result[i] = new string[2];

					// Borrowed entries are reversed, so a value is matched on ReplaceWith and
					// mapped back to Find. For example, an extract entry New York to NY makes this
					// process turn NY into New York.
					if (UseExtract)
					{
						result[i][0] = DictionaryItems[i].ReplaceWith;
						result[i][1] = DictionaryItems[i].Find;
					}
					else
					{
						result[i][0] = DictionaryItems[i].Find;
						result[i][1] = DictionaryItems[i].ReplaceWith;
						
					}
				}

				return result;

			}
		}

		[Browsable(false)]
		public string DictionaryAsCode
		{
			get
			{
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				result.Append("new string[][]{");
				foreach (DictionaryItem d in DictionaryItems)
				{
					// Uses the same column swap as DictionaryAsArray, so the generated code
					// behaves the same as Perform.
					string so  = UseExtract ? d.ReplaceWith : d.Find;
					string ro  = UseExtract ? d.Find : d.ReplaceWith;
					
					result.Append("new string[]{");
					// The values are placed between quotes with quotes and backslashes escaped,
					// so an entry stays literal text in the generated code.
					result.AppendFormat("\"{0}\",\"{1}\"",EscapeLiteral(so),EscapeLiteral(ro));
					result.Append("},");
				}
				// Removes the comma after the last row. An empty dictionary yields new
				// string[][]{}.
				if (DictionaryItems.Count > 0)
					result.Remove(result.Length - 1,1);
				result.Append("}");

				return result.ToString();
			}
		}

		/// <summary>
		/// Backslashes are escaped before quotes so that the backslash added for a quote is not
		/// doubled. A null becomes an empty string.
		/// </summary>
		private static string EscapeLiteral(string s)
		{
			return (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"");
		}

		#endregion
	}
		
	public class ProcessDictionaryPaste : ProcessDictionary , IProcessPaste
	{

		public ProcessDictionaryPaste(): base(){}

		public ProcessDictionaryPaste(ICWizManager manager): base(manager) {}


		public override string Test()
		{
			string pasteData = PasteDataForm.Edit();
			if (pasteData == null) return "";
			return Perform(pasteData).ToString();
		}


	}

	public class ProcessDictionaryExtract:ProcessDictionary,IProcessExtract
	{
		public ProcessDictionaryExtract(): base(){}

		public ProcessDictionaryExtract(ICWizManager manager): base(manager) {}

		public override string Test()
		{
			return Perform(Manager.ExtractStrategy.Extract()).ToString();
		}
	}

	/// <summary>
	/// Shows only DictionaryItems and MustFind for the extract variant, and adds UseExtract for all
	/// other instances. Every other property is hidden from the grid.
	/// </summary>
	public class ProcessDictionaryTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, Object value, Attribute[] attributes)
		{
			System.ComponentModel.PropertyDescriptorCollection allProperties = System.ComponentModel.TypeDescriptor.GetProperties(value, attributes);

			if (value is ProcessDictionaryExtract)
				return (new PropertyDescriptorCollection(new PropertyDescriptor[]{allProperties["DictionaryItems"], allProperties["MustFind"]}));

			return (new PropertyDescriptorCollection(new PropertyDescriptor[]{allProperties["UseExtract"], allProperties["DictionaryItems"], allProperties["MustFind"]}));
		}
	}
}
