/*
 * Narrows a value to the first substring that a user-supplied regular expression matches. Perform
 * runs the match directly. GetCode emits two source lines that do the same match in generated
 * code, and those lines need the regular expressions using that GetUsings returns. The extract and
 * paste subclasses supply Test input from the manager's extractor or from PasteDataForm, and each
 * words its Description for its own source.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Finds the captured substring using a regular expression.
    /// </summary>
    public abstract class ProcessSubstringRegex : Process
    {
        /// <summary>
        /// With the empty default every input matches at index 0 with an empty value, so Perform
        /// returns an empty string.
        /// </summary>
        string _regex = "";

        public ProcessSubstringRegex()
        { }

        public ProcessSubstringRegex(ICWizManager manager) : base (manager)
        { }

        public override string Caption
        {
            get { return "Substring using Regex"; }
        }

        public override string Perform(string data)
        {
            Match m = System.Text.RegularExpressions.Regex.Match(data.ToString(), this.Regex);
            if (m.Success)
            {
                // Only the first match is returned; for the pattern \d+ and the input "order 42 of
                // 7" the result is "42".
                return m.Value;
            }
            // No match returns the input unchanged.
            return data;
        }

        public override string GetCode()
        {
            StringBuilder methodCode = new StringBuilder();
            // The pattern goes into a verbatim literal, so backslashes in it reach the generated
            // Regex call as typed.
            methodCode.Append(string.Format(@"Match match = Regex.Match(data, @""{0}"");", this.Regex));
            methodCode.Append(Environment.NewLine);
            methodCode.Append(string.Format(@"data = match.Value;"));
            return methodCode.ToString();
        }

        public override string[] GetUsings()
        {
            return new string[] { "using System.Text.RegularExpressions;" };
        }

        [BrowsableAttribute(true)]
        [DescriptionAttribute(@"A regular expression used to define the substring.  For example: the regex value "".*(?=@)"" will match ""jdoe"" within ""jdoe@gmail.com""")]
        [PropertyOrderAttribute(2)]
        public string Regex
        {
            get { return _regex; }
            set { _regex = value; }
        }

    }

    public class ProcessSubstringRegexExtract : ProcessSubstringRegex, IProcessExtract
    {
        public ProcessSubstringRegexExtract() { }

        public ProcessSubstringRegexExtract(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            // Tests against the value the manager's extract strategy currently returns.
            return Perform(Manager.ExtractStrategy.Extract()).ToString();
        }

        public override string Description
        {
            get
            {
                return @"Uses a regular expression (Regex) to define a substring within the raw extracted value.  For example: the regex value "".*(?=@)"" will return ""jdoe"" from the raw extract value ""jdoe@gmail.com""";
            }
        }
    
    }

    public class ProcessSubstringRegexPaste : ProcessSubstringRegex, IProcessPaste
    {
        public ProcessSubstringRegexPaste() { }

        public ProcessSubstringRegexPaste(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            var data = PasteDataForm.Edit();
            // A null from the paste form gives an empty string, and Perform is not called.
            return data == null ? string.Empty : Perform(data).ToString();
        }

        public override string Description
        {
            get
            {
                return @"Uses a regular expression (Regex) to define a substring within the raw pasted value.  For example: the regex value "".*(?=@)"" will paste ""jdoe"" from the raw pasted value ""jdoe@gmail.com""";
            }
        }
    }
}
