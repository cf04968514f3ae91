/*
 * Paste process that keeps the value already in the field and appends the incoming data after it,
 * joined by a configurable separator. Perform does this when testing, and GetCode emits matching
 * C# for generated code.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(PropertySorter))]
	public class ProcessAppendPaste : Process, IProcessPaste
	{
    private ExtractStrategy _extractor;

    public ProcessAppendPaste()
    {
    }

    public ProcessAppendPaste(ICWizManager manager)
      : base(manager)
    {
    }

    public override string Caption
    {
      get
      {
        return "Append to existing value";
      }
    }

    public override string Description
    {
      get
      {
        return "This process gives you the ability to append the incoming data onto the existing data found in the field.";
      }
    }


    /// <summary>
    /// The result is the extracted text, then the separator only when pasteData is non-empty, then
    /// pasteData. For example, "abc" and "def" with "{cr}{lf}" give "abc\r\ndef", while "abc" and
    /// "" give "abc".
    /// </summary>
    public override string Perform(string pasteData)
    {
      string s = pasteData.ToString();
      return _extractor.Extract().ToString() + (s != string.Empty  ? GetSeparatorAsString() : string.Empty) + pasteData.ToString();
    }


    /// <summary>
    /// A null from PasteDataForm.Edit gives an empty result. Otherwise the manager's current
    /// extract strategy is stored so Perform can read the existing value.
    /// </summary>
    public override string Test()
    {
      string testData = PasteDataForm.Edit();
      if (testData == null)
        return "";

      _extractor = Manager.ExtractStrategy;
      return Perform(testData).ToString();
    }

    public override string GetCode()
    {
      // The emitted code prepends the existing value and the separator only when RawExtract
      // returns a non-null, non-empty string.
      return string.Format(
  @"string existingData = (string) {0}(screenLink);
if (existingData!=string.Empty && existingData!=null)
	data = existingData + {1} + data;", "RawExtract", GetSeparatorAsCode());
    }

    public override string[] GetUsings()
    {
      return new string[0];
    }

    string _separator = @"{cr}{lf}";
    [Browsable(true), Description("The string used to separate the existing value and the appended value.  Default is a carriage return and linefeed.  Acceptable values are string literals, {cr} and {lf}."), DefaultValue(@"{cr}{lf}")]
    [PropertyOrder(1)]
    public string Separator
    {
      get
      {
        return _separator;
      }
      set
      {
        _separator = value;
      }
    }

    private string GetSeparatorAsString()
    {
      return Separator.Replace("{cr}", "\r").Replace("{lf}", "\n");
    }

    /// <summary>
    /// Turns the tokens into escape sequences inside a quoted literal, so "{cr}{lf}" becomes the
    /// source text "\r\n" including its quotes.
    /// </summary>
    private string GetSeparatorAsCode()
    {
      string sign = Separator;
      sign = sign.Replace("{cr}", @"\r");
      sign = sign.Replace("{lf}", @"\n");
      return "\"" + sign + "\"";
    }
	}
}
