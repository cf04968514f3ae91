/*
 * Copies the text between a start delimiter and an end delimiter, each described by a
 * StringLocator that holds the delimiter, which occurrence to use and whether the delimiter itself
 * is kept. Perform hands both locators' decoded delimiters and lengths to
 * StringLocator.FindSubstring, which searches for the end only in the text after the start point,
 * then trims the result if Trim is set. GetCode writes the same call as C# source with the
 * delimiters escaped for quoted literals. The extract and paste subclasses differ only in where
 * Test gets its input.
 */
#region

using System.ComponentModel;

#endregion

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Returns a substring found within the data delimited by specific strings.
    /// </summary>
    public abstract class ProcessSubstringDelimiter : Process
    {
        /// <summary>
        /// Each locator starts with StringLocator's defaults of occurrence 1, an empty delimiter
        /// and IncludeDelimiter false.
        /// </summary>
        private StringLocator _beginCopyingAt = new StringLocator(StringLocator.Style.Start);
        private StringLocator _endCopyingAt = new StringLocator(StringLocator.Style.End);
        private bool _trim = true;

        public ProcessSubstringDelimiter()
        {
        }

        public ProcessSubstringDelimiter(ICWizManager manager) : base(manager)
        {
        }
         public override string Caption
        {
            get { return "Substring using Delimiters"; }
        }


        /// <summary>
        /// Returns a description about this method.
        /// </summary>
        public override string Description
        {
            get
            {
                return "This process provides a UI to locate and return a substring from within the the value.";
            }
        }

        public override string Perform(string data)
        {
            // The Trim setting is applied to the located substring.
            var result = StringLocator.FindSubstring(data.ToString(),
                StartCopyingAt.Occurrence,
                StartCopyingAt.DelimiterUnencoded,
                StartCopyingAt.DelimiterActualLength,
                StartCopyingAt.IncludeDelimiter,
                EndCopyingAt.Occurrence,
                EndCopyingAt.DelimiterUnencoded,
                EndCopyingAt.DelimiterActualLength,
                EndCopyingAt.IncludeDelimiter
                );
            // Example: for "Name: Bob;" with start ":" and end ";", both excluded and both at
            // occurrence 1, the start point is 5 and the end point is 8, giving " Bob", which Trim
            // turns into "Bob". When either delimiter is not found, FindSubstring returns an empty
            // string, and the null check leaves any null result untouched.
            return Trim && result != null ? result.Trim() : result;
        }

        public override string GetCode()
        {
            // Delimiters are escaped for use in ordinary quoted literals. Booleans are
            // lowered so that they read as C# true and false. The Trim setting trims the result.
            return string.Format(@"data = FindSubstring(data,{0},""{1}"",{2},{3},{4},""{5}"",{6},{7});",
            this.StartCopyingAt.Occurrence
            , EscapeLiteral(this.StartCopyingAt.DelimiterUnencoded)
            , this.StartCopyingAt.DelimiterActualLength
            , this.StartCopyingAt.IncludeDelimiter.ToString().ToLower()
            , this.EndCopyingAt.Occurrence
            , EscapeLiteral(this.EndCopyingAt.DelimiterUnencoded)
            , this.EndCopyingAt.DelimiterActualLength
            , this.EndCopyingAt.IncludeDelimiter.ToString().ToLower()) + (Trim ? " data = data.Trim();" : "");
        }

        /// <summary>
        /// The backslash is doubled first so that the backslashes added by the later replacements
        /// are not doubled again. Example: a tab delimiter becomes the two characters \t. Null
        /// passes through unchanged, and string.Format then writes it as an empty literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r")
                .Replace("\n", "\\n").Replace("\t", "\\t").Replace("\0", "\\0")
                .Replace("\u0085", "\\u0085").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }

        public override string GetSupportingMethods()
        {
            // The FindSubstring called by the emitted statement is defined in this embedded
            // template, not in this class.
            return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessSubstringDelimiter.code");
        }

        public override string[] GetUsings()
        {
            return new string[] { "using System.Text.RegularExpressions;" };
        }

        /// <summary>
        /// The starting point of the Substring as defined by a delimiter.
        /// </summary>
        [DescriptionAttribute(@"The starting point of the Substring as defined by a delimiter.")]
        [BrowsableAttribute(true)]
        public StringLocator StartCopyingAt
        {
            get { return _beginCopyingAt; }
            set { _beginCopyingAt = value; }
        }

        /// <summary>
        /// The ending point of the Substring as defined by a delimiter.
        /// </summary>
        [DescriptionAttribute(@"The ending point of the Substring as defined by a delimiter.")]
        [BrowsableAttribute(true)]
        public StringLocator EndCopyingAt
        {
            get { return _endCopyingAt; }
            set { _endCopyingAt = value; }
        }

        /// <summary>
        /// The default is true, matching the field initializer, so a property grid shows the
        /// default value as unmodified.
        /// </summary>
        [DescriptionAttribute(@"Trims leading and trailing whitespace.")]
        [DefaultValueAttribute(true)]
        [BrowsableAttribute(true)]
        public bool Trim
        {
            get { return _trim; }
            set { _trim = value; }
        }
    }

    public class ProcessSubstringDelimiterExtract : ProcessSubstringDelimiter, IProcessExtract
    {
        public ProcessSubstringDelimiterExtract() { }

        public ProcessSubstringDelimiterExtract(ICWizManager manager) : base(manager) { }


        public override string Test()
        {
            return Perform(Manager.ExtractStrategy.Extract()).ToString();
        }
    }


    public class ProcessSubstringDelimiterPaste : ProcessSubstringDelimiter, IProcessPaste
    {
        public ProcessSubstringDelimiterPaste() { }

        public ProcessSubstringDelimiterPaste(ICWizManager manager) : base(manager) { }

        public override string Test()
        {
            var data = PasteDataForm.Edit();
            return data == null ? string.Empty : Perform(data).ToString();
        }
    }
}
