/*
 * Writes incoming data into one numbered line of the field's existing multiline value and returns
 * the rebuilt text. Perform reads the existing value from the manager's extract strategy.
 * Generated code reads it through RawExtract or Extract of screenLink, as UseRawExtract chooses,
 * and calls the SetLine helper from the embedded template. SetLine splits on the marker, pads with
 * empty lines when the target is past the end, replaces that line and joins the lines again. Test
 * takes sample data from PasteDataForm and returns empty when the dialog is cancelled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Text;
using RenneVo.ScriptEditor.ServerScriptEditor;


using RenneVo.ButtonLib;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(PropertySorter))]
	public class ProcessMultiLinePaste : Process, IProcessPaste
	{
		private int					_lineNo = 1;
		
		private NewLineMarkers		_newLineMarker;

		private bool _useRawExtract = true;
		
		public ProcessMultiLinePaste() : base(){}
		public ProcessMultiLinePaste(ICWizManager manager): base(manager) {}

		public override string Caption
		{ 
			get
			{return "Multiline Text";}
		}
	


		public override string Description
		{
			get
			{return "This process will isolate individual lines of a multiline string.";}
		}

		[Browsable(true)]
		[Description("The targeted line number within the multiline string.")]
		[DefaultValue(1)]
		[PropertyOrder(1)]
		public int LineNo
		{
			get	
			{

				return _lineNo;
			}
			set
			{
				if (value < 1) throw new Exception("Line numbers must be 1 or greater");
				_lineNo = value;
			}
		}



		public override string Perform(string data)
		{
			// The extract result is the existing text, and the data argument becomes the new line.
			return SetLine(Manager.ExtractStrategy.Extract(),data.ToString(),LineNo,NewLineMarkerChars);
		}

		public override string Test()
		{
			string pasteData = PasteDataForm.Edit();
			if (pasteData == null) return "";
			return Perform(pasteData).ToString();
		}


		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs
		
		public override string GetCode()
		{
			string rawStr	= UseRawExtract ? "RawExtract" : "Extract";
			return string.Format("data = SetLine((string) {0}(screenLink), data,  {1}, \"{2}\");", rawStr, LineNo,NewLineMarkerCharsForCode);
		}
		
		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessMultiLinePaste.code");
		}

		private static string SetLine(string multiLineTarget, string targetLine, int lineNo, string newLineMarkerChars)
		{

			// A null existing value is treated as empty, which splits into a single empty line.
			if (multiLineTarget==null) multiLineTarget="";

			ArrayList lines = new ArrayList(Regex.Split(multiLineTarget,newLineMarkerChars));

			//if line number is greater than the total lines found in the string, then create extra lines in to hold the value

			while (lines.Count < lineNo)
			{
				lines.Add("");
			}
			lines[lineNo - 1] = targetLine;

			StringBuilder result = new StringBuilder();
			// Markers go only between lines, so none is added at the end. An existing trailing
			// marker survives as an empty last line and is written back.
			for (int i = 0; i < lines.Count; i ++)
			{
				result.Append(lines[i]);
				if (i < lines.Count - 1)
					result.Append(newLineMarkerChars);
			}

			return result.ToString();
		}



	

		#endregion

		[Browsable(true)]
		[Description("If true, the existing value used for merging will be read from the raw extract, bypassing post-extract processing.")]
		[DefaultValue(true)]
		[PropertyOrder(3)]
		public bool UseRawExtract
		{
			get	{ return _useRawExtract;}
			set	{ _useRawExtract = value;}
		}

		/// <summary>
		/// The same mapping as NewLineMarkerChars, but escaped for the quoted literal in GetCode.
		/// </summary>
		private string NewLineMarkerCharsForCode
		{
			get
			{
				switch (NewLineMarker)
				{
					case NewLineMarkers.CrLf:
						return "\\r\\n";
					case NewLineMarkers.Cr:
						return "\\r";
					case NewLineMarkers.Lf:
						return "\\n";

					default:
						throw new NotImplementedException();
				}
			}
		}

		private string NewLineMarkerChars
		{
			get
			{
				switch (NewLineMarker)
				{
					case NewLineMarkers.CrLf:
						return "\r\n";
					case NewLineMarkers.Cr:
						return "\r";
					case NewLineMarkers.Lf:
						return "\n";

					default:
						throw new NotImplementedException();
				}
			}
		}	
		[DefaultValue(NewLineMarkers.CrLf)]
		[Description("The character(s) that are used to seperate new lines, such as Carriage Return (Cr) or Carriage Return / Line Feed (CrLf).")]
		[PropertyOrder(2)]
		public NewLineMarkers NewLineMarker
		{
			get	{return _newLineMarker;}
			set	{_newLineMarker = value;}
		}				

		public override string[] GetUsings()
		{
			// Supplies the generated script with the namespaces for Regex, ArrayList and
			// StringBuilder.
			return new[]{"using System.Text.RegularExpressions;", "using System.Collections;", "using System.Text;"};
		}
	}
}
