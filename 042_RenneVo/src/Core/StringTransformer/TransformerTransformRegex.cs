/*
 * Rebuilds the input from a user regex and an output template. Perform hands both to Transform,
 * which matches the regex once and replaces each braced number in the template with the text of
 * that capture group. No match yields an empty string. Valid requires both settings to be
 * non-empty.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RenneVo.Core.StringTransformer
{
    public class TransformerTransformRegex : Transformer
    {
        private string _outputTemplate = string.Empty;
        public string _regex = "";
        public override string Caption
        {
            get
            {
                return "Transform using Regex";
            }
        }

        public override string Description
        {
            get
            {
                return "This process will allow the entry of a regular expression (Regex) which be used to transform the value.";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Transform string using pattern \"{0}'", Regex);
            }
        }



        public override bool Valid()
        {
            return !string.IsNullOrEmpty(OutputTemplate) && !string.IsNullOrEmpty(Regex);
        }

        public override string Perform(string data)
        {
            return Transform(data.ToString(), OutputTemplate, Regex);
        }

        private static string Transform(string data, string outputTemplate, string groupingPattern)
        {

            // This function uses the matched contents of a Regular expression to
            // transform a string


            string outStr = outputTemplate;
            // Only the first match is used. Later matches in the data never reach the template.
            Match match = System.Text.RegularExpressions.Regex.Match(data, groupingPattern);
            if (!match.Success)
            {
                return "";
            }

            // Finds the digits between braces, one or two digits long, using lookarounds so that
            // the braces are not part of the match. For example, "ABC{1}-{12}" gives "1" and "12".
            var matches = System.Text.RegularExpressions.Regex.Matches(outputTemplate, @"(?<=\{)\d{1,2}(?=\})");
            foreach (Match matchGroup in matches)
            {
                int matchVal = int.Parse(matchGroup.Value);
                // Example: regex "(\d{3})-(\d{4})", template "{2}/{1}", data "555-1234" gives
                // "1234/555", and {0} would insert the whole match. A number beyond the pattern's
                // groups gets a group with an empty value, so its placeholder is erased. Replace
                // covers every copy of a number at once, so repeats in the template need no second
                // pass.
                outStr = outStr.Replace("{" + matchVal.ToString() + "}", match.Groups[matchVal].Value);
            }

            return outStr;
        }

        [Browsable(true), Description("The output template applied to the match groups of the regex. Both literals and braced numbers ({1},{2},{3}, etc...) are accepted. Ex: \"ABC{1}XYZ\" would output \"ABC123XYZ\" if the first match group was \"123\"."), DefaultValue("")]
        public string OutputTemplate
        {
            get
            {
                return _outputTemplate;
            }

            set
            {
                _outputTemplate = value;
            }
        }

        [Browsable(true), Description("A regular expression that will be used to create match groups made available to the output template."), PropertyOrder(2)]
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
