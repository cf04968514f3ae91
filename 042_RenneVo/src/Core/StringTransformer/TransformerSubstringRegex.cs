/*
 * Returns the first part of the input that a user-supplied regular expression matches. Perform
 * runs the pattern once and returns the whole match, not a capture group. If nothing matches, it
 * returns the input unchanged.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RenneVo.Core.StringTransformer
{
    public class TransformerSubstringRegex : Transformer
    {
        private string _regex = "";
        public override string Caption
        {
            get
            {
                return "Substring using Regex";
            }
        }
        public override string Description
        {
            get
            {
                return "Uses a regular expression (Regex) to define a substring within the raw extracted value.  For example: the regex value \".*(?=@)\" will return \"user\" from the raw extract value \"user@example.com\"";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Extract a substring using the pattern '{0}'", Regex);
            }
        }

        public override bool Valid()
        {
            // An empty pattern matches the empty string at position 0, so Perform would return "".
            // Requiring a non-empty pattern prevents that.
            return !string.IsNullOrEmpty(Regex);
        }

        public override string Perform(string data)
        {
            Match m;

            // Only the first match is used. For example, "\d+" on "abc123def456" returns "123". A
            // malformed pattern raises the Regex library's ArgumentException here, at Perform
            // time.
            m = System.Text.RegularExpressions.Regex.Match(data.ToString(), _regex);
            if (m.Success)
            {
                return m.Value;
            }
            else
            {
                // With no match, the input passes through unchanged rather than being emptied.
                return data;
            }
        }

        [Browsable(true), Description("A regular expression used to define the substring.  For example: the regex value \".*(?=@)\" will match \"user\" within \"user@example.com\""), PropertyOrder(2)]
        public string Regex
        {
            get
            {
                return _regex;
            }

            set
            {
                _regex = value;
            }
        }
    }
}
