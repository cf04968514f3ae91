/*
 * Pulls the first US phone number out of a string with one regular expression and rewrites it
 * through a template whose {AreaCode}, {Prefix} and {Suffix} tokens take the matched digits. The
 * abstract base holds the format and the shared logic. The extract variant tests against the
 * manager's extracted value, and the paste variant tests against text from PasteDataForm. GetCode,
 * GetSupportingMethods and GetUsings together supply generated source that calls FindPhoneNumber
 * from an embedded template.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Returns a US phone number found within the data, written in the output format.
    /// </summary>
    public abstract class ProcessPhone : Process
    {
        /// <summary>
        /// The default template; any text outside the three braced tokens is kept as written.
        /// </summary>
        string _outputFormat = @"({AreaCode}) {Prefix}-{Suffix}";

        public ProcessPhone()
        {
        }

        public ProcessPhone(ICWizManager manager) : base(manager)
        {
        }

        public override string Caption
        {
            get { return "Phone number filter (US Only)"; }
        }
        /// <summary>
        /// Returns a description about this method.
        /// </summary>
        public override string Description
        {
            get { return "This process will use a regular expression (Regex) to locate and return a US phone number from within the extracted value."; }
        }

        public override string Perform(string data)
        {
            return FindPhoneNumber(data.ToString(),OutputFormat);
        }

        /// <summary>
        /// Only the first match is used. Example: "call 2125551234 now" gives AreaCode 212, Prefix
        /// 555 and Suffix 1234, so the default format yields "(212) 555-1234". The area code is
        /// optional, so "555-1234" matches with an empty AreaCode and yields "() 555-1234".
        /// </summary>
        public static string FindPhoneNumber(string data, string outputFormat)
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(data,
        @"(?:(?<1>[(])?(?<AreaCode>[2-9]\d{2})(?(1)[)])(?(1)(?<2>[ ])|(?:(?<3>[-])|(?<4>[ ])))?)?(?<Prefix>[1-9]\d{2})(?(AreaCode)(?:(?(1)(?(2)[- ]|[-]?))|(?(3)[-])|(?(4)[- ]))|[- ]?)(?<Suffix>\d{4})");

            if (match.Success)
            {
                string areaCode = match.Groups["AreaCode"].Value;
                string prefix = match.Groups["Prefix"].Value;
                string suffix = match.Groups["Suffix"].Value;

                return outputFormat.Replace("{AreaCode}", areaCode)
                                    .Replace("{Prefix}", prefix)
                                    .Replace("{Suffix}", suffix);
            }
            // No match yields an empty string rather than the input.
            return "";
        }

        [DescriptionAttribute("An output format for the phone number.  The braced labels will be replaced by the actual values extracted.")]
        [BrowsableAttribute(true)]
        public string OutputFormat
        {
            get { return _outputFormat; }
            set { _outputFormat = value; }
        }

        public override string GetCode()
        {
            // The emitted statement passes the current format as a literal, so the generated code
            // uses whatever template is set at the moment code is generated.
            return string.Format("data = FindPhoneNumber(data, \"{0}\");",OutputFormat);
        }

        public override string GetSupportingMethods()
        {
            return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessPhone.code");
        }

        public override string[] GetUsings()
        {
            return new string[] { "using System.Text.RegularExpressions;" };
        }
    }

    public class ProcessPhoneExtract : ProcessPhone, IProcessExtract
    {
        public ProcessPhoneExtract() { }

        public ProcessPhoneExtract(ICWizManager manager) : base(manager) { }

        public override string Test()
        {
            return Perform(Manager.ExtractStrategy.Extract()).ToString();
        }
    }

    public class ProcessPhonePaste : ProcessPhone, IProcessPaste
    {
        public ProcessPhonePaste() { }

        public ProcessPhonePaste(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            var data = PasteDataForm.Edit();
            // A null from the paste form returns an empty string without running Perform.
            return data == null ? string.Empty : Perform(data).ToString();
        }
    }
}
