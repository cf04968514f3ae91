/*
 * Returns one line, chosen by a 1-based number, from a multiline extracted value. Perform splits
 * the text on real newline characters. GetCode writes a GetLine call with the escaped marker for
 * the generated script, whose body comes from the embedded template. LineNo and NewLineMarker are
 * the shared settings.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using RenneVo.ScriptEditor.ServerScriptEditor;

using RenneVo.ButtonLib;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(PropertySorter))]
	public class ProcessMultiLineExtract : Process, IProcessExtract
	{
		private int					_lineNo = 1;
		
		private NewLineMarkers		_newLineMarker;
		
		
		public ProcessMultiLineExtract() : base(){}
		public ProcessMultiLineExtract(ICWizManager manager): base(manager) {}

		public override string Caption
		{ 
			get
			{return "Multiline Text";}
		}

		public override string Test()
		{
			return Perform(Manager.ExtractStrategy.Extract()).ToString();
		}

		public override string Description
		{
			get
			{return "This process will isolate individual lines of a multiline string.";}
		}

		[Browsable(true)]
		[Description("The targeted line number within the multiline string")]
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
				// Rejects zero and negative numbers, so GetLine can always index lineNo - 1.
				if (value < 1) throw new Exception("Line numbers must be 1 or greater");
				_lineNo = value;
			}
		}



		public override string Perform(string data)
		{
			return GetLine(data,LineNo,NewLineMarkerChars);
		}


		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs


		
		public override string GetCode()
		{
			return string.Format("data = GetLine(data, {0}, \"{1}\");", LineNo,NewLineMarkerCharsForCode);
		}
		
		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessMultiLineExtract.code");
		}

		private static string GetLine(string target, int lineNo, string newLineMarkerChars)
		{


			// Null or empty input returns an empty string without splitting.
			if (target==null||target == "")
			{
				return "";
			}

			// The marker is used as a regex pattern, and CR and LF have no special meaning in a
			// pattern, so they match literally. For example, "a\r\nb" with CrLf splits into a and
			// b.
			string[] Lines = Regex.Split(target, newLineMarkerChars);


			// A line number past the end returns an empty string instead of throwing. For example,
			// two lines with LineNo 3 return empty.
			if (Lines.Length < lineNo)
			{
				return "";
			}
			return Lines[lineNo - 1];
		}


		#endregion


		/// <summary>
		/// The escaped form for the quoted literal in GetCode. It must map each value the same way
		/// as NewLineMarkerChars, and unknown values throw.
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
		[PropertyOrder(2), Browsable(true)]
		public NewLineMarkers NewLineMarker
		{
			get	{return _newLineMarker;}
			set	{_newLineMarker = value;}
		}				

		public override string[] GetUsings()
		{
			return new[]{"using System.Text.RegularExpressions;"};
		}
	}
}
