using System;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Defines a transformation using a regex pattern with grouping.
    /// </summary>
    public abstract class ProcessTransformRegex : Process
    {
        string _outputTemplate = string.Empty;

        /// <summary>
        /// A regex for grouping items. Grouping is defined as a pattern of numbers surrounded by parenthesis.
        /// </summary>
        public string _regex = "";
        
        public override string Caption
        {
            get { return "Transform using Regex"; }
        }
        public override string Description
        {
            get { return @"This process will allow the entry of a regular expression (Regex) which be used to transform the value."; }
        }
        public ProcessTransformRegex()
        {
        }

        public ProcessTransformRegex(ICWizManager manager)
            : base(manager)
        {
        }


        public override string Perform(string data)
        {
            return Transform(data.ToString(),OutputTemplate,Regex);
        }

        public override string GetCode()
        {
            // Both values go into verbatim literals, so any double quote in them must be doubled
            // to stay intact.
            return string.Format("data = Transform(data, @\"{0}\", @\"{1}\");", this.OutputTemplate, this.Regex);
        }

        /// <summary>
        /// Transforms a datavalue using a regex pattern with grouping.  The group numbers can be referenced in braces
        /// in the outputTemplate to establish a new value from the data value.
        /// </summary>
        /// <param name="data">The data value to transform</param>
        /// <param name="outputTemplate">The format string of the new value.  Braced group numbers such as {1} and {2} are replaced by the matching groups.</param>
        /// <param name="groupingPattern">A regex pattern suitable for grouping.  For example @"\d+" or @"(\d\d)(\d\d)(\d\d\d\d)".</param>
        /// <returns></returns>
        static string Transform(string data, string outputTemplate, string groupingPattern)
        {
            string result = outputTemplate;
            Match match = System.Text.RegularExpressions.Regex.Match(data, groupingPattern);
            if (!match.Success)
            {
                // No match gives an empty string, not the original data.
                return "";
            }
            // Only one- or two-digit braced numbers are recognised, so {123} stays literal text.
            foreach (Match m in System.Text.RegularExpressions.Regex.Matches(outputTemplate, @"(?<=\{)\d{1,2}(?=\})"))
            {
                int group = Int32.Parse(m.Value);
                // Groups are read from the first match only. A group number past the pattern's
                // groups yields an empty string, because Groups returns an unsuccessful group
                // whose value is empty. {0} inserts the whole match.
                result = result.Replace("{" + group.ToString() + "}", match.Groups[group].Value);
            }
            return result;
        }

        /// <summary>
        /// The output template applied to the match groups of the regex. Both literals and braced numbers
        /// ({1},{2},{3}, etc...) are accepted. Ex: "ABC{1}XYZ" would output "ABC123XYZ" if the first match group was "123".
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute(@"The output template applied to the match groups of the regex. Both literals and braced numbers ({1},{2},{3}, etc...) are accepted. Ex: ""ABC{1}XYZ"" would output ""ABC123XYZ"" if the first match group was ""123"".")]
        [DefaultValueAttribute("")]
        public string OutputTemplate
        {
            get { return _outputTemplate; }
            set { _outputTemplate = value; }
        }

        public override string[] GetUsings()
        {
            return new string[] { "using System.Text.RegularExpressions;" };
        }

        public override string GetSupportingMethods()
        {
            return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessTransformRegex.code");
        }

        /// <summary>
        /// A regular expression that will be used to create match groups made available to the output template.
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute(@"A regular expression that will be used to create match groups made available to the output template.")]
        [PropertyOrderAttribute(2)]
        public string Regex
        {
            get { return _regex; }
            set { _regex = value; }
        }
    }

    public class ProcessTransformRegexExtract : ProcessTransformRegex, IProcessExtract
    {
        public ProcessTransformRegexExtract() { }

        public ProcessTransformRegexExtract(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            return Perform(Manager.ExtractStrategy.Extract()).ToString();
        }
    }

    public class ProcessTransformRegexPaste : ProcessTransformRegex, IProcessPaste
    {
        public ProcessTransformRegexPaste() { }

        public ProcessTransformRegexPaste(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            var data = PasteDataForm.Edit();
            return data == null ? string.Empty : Perform(data).ToString();
        }
    }
}
