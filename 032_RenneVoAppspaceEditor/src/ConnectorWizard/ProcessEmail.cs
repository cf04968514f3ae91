/*
 * Finds the first email-shaped substring in the data with a regular expression and returns it, or
 * an empty string when none matches. The extract variant tests against the manager's current
 * extract, and the paste variant tests against text entered in PasteDataForm. The generated code
 * comes entirely from the embedded ProcessEmail.code template.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;
using RenneVo.ScriptEditor.ServerScriptEditor;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public abstract class ProcessEmail : Process
	{
		public ProcessEmail() : base(){}

		public ProcessEmail(ICWizManager manager): base(manager) {}

		public override string Caption
		{
			get
			{
				return "Email address filter";
			}
		}

		public override string Description
		{
			get
			{
				return "This process will use a regular expression (Regex) to locate and return an email address from within the extracted value.";
			}
		}
		public override string Perform(string data)
		{
			Match match = Regex.Match(data.ToString(), @"[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]");
			if (match.Success)
			{
				return match.Groups[0].Value;
			}
			else return "";
		}


		public override string GetCode()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessEmail.code");
		}
		

		public override string[] GetUsings()
		{
			return new[]{"using System.Text.RegularExpressions;"};
		}
	}



	public class ProcessEmailExtract : ProcessEmail, IProcessExtract
	{
		public ProcessEmailExtract() :base(){}

		public ProcessEmailExtract(ICWizManager manager): base(manager) {}

		public override string Test()
		{
			return Perform(Manager.ExtractStrategy.Extract()).ToString();
		}
	}

	public class ProcessEmailPaste : ProcessEmail , IProcessPaste
	{

		public ProcessEmailPaste() :base(){}

		public ProcessEmailPaste(ICWizManager manager): base(manager) {}


		public override string Test()
		{
			string pasteData = PasteDataForm.Edit();
			if (pasteData == null) return "";
			return Perform(pasteData).ToString();
		}
	}
}
