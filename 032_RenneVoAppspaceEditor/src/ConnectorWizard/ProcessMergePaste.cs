/*
 * Merges pasted data into the field's existing value by regex replacement, replacing each match of
 * the Regex property in the existing text with the incoming data. In the live path Test must run
 * first, because it loads the extract strategy that Perform reads. Generated code always reads the
 * existing value through RawExtract.
 */
using System;
using System.ComponentModel;

using RenneVo.ButtonLib;
using System.Text.RegularExpressions;
using RenneVo.ScriptEditor.ServerScriptEditor;


namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(PropertySorter))]
	public class ProcessMergePaste : Process, IProcessPaste
	{
		private	ExtractStrategy _extractor;

		private string _regex="";
		
		public ProcessMergePaste() : base() {}

		public ProcessMergePaste(ICWizManager manager): base(manager) {}

		public override string Caption
		{ 
			get
			{return "Merge into existing value";}
		}

		public override string Description
		{
			get
			{return "This process gives you the ability to merge the incoming data with the existing data found in the field.";}
		}
		
		public override string Perform(string pasteData)
		{
			// Needs _extractor, which only Test sets here. Every match is replaced, so "^"
			// prepends and "$" appends. The pasted data acts as a replacement pattern, so $
			// sequences in it are treated as substitutions.
			return System.Text.RegularExpressions.Regex.Replace(_extractor.Extract().ToString(), Regex,pasteData.ToString());
		}

		public override string Test()
		{
			string pasteData = PasteDataForm.Edit();
			if (pasteData == null) return "";
			_extractor = Manager.ExtractStrategy;
			return Perform(pasteData).ToString();
		}
		
		public override string GetCode()
		{
			// The pattern is written into a verbatim string, so its backslashes reach the script
			// unchanged.
			return string.Format("data = Regex.Replace((string) {0}(screenLink), @\"{1}\", data);","RawExtract",Regex);
		}
		
		public override string[] GetUsings()
		{
			return new[]{"using System.Text.RegularExpressions;"};
		}

		
		[Browsable(true)]
		[Description("A regular expression used to identify the merge location in the existing value.  For example: \"^\" will prepend the paste data at the left-most of the string. \"$\" will append the paste data to the right-most of the string. \"ABC\" will replace \"ABC\" with the past data.")]
		[PropertyOrder(0)]
		public string Regex
		{
			get	{return _regex;}
			set	{_regex = value;}
		}
	}
}
