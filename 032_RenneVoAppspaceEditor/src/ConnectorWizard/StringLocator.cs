using System;
using System.Windows.Forms;
using System.ComponentModel;
using MyExpandableObjectConverter = RenneVo.Core.StringTransformer.TransformerSubstringDelimiter.MyExpandableObjectConverter;
using System.Text.RegularExpressions;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// A delimiter-finding algorithm that can be used to determine a starting 
    /// or ending point within data.
    /// </summary>
    // use our own custom type converter to add a "expandable" UI
    [TypeConverter(typeof(MyExpandableObjectConverter))]
    public class StringLocator
    {
        protected Style _style;
        private int _occurrence = 1;
        private string _delimiter = string.Empty;
        private bool _includeDelimiter = false;

        public enum Style
        {
            Start,
            End
        }

        public StringLocator()
        { }

        public StringLocator(Style style)
        {
            _style = style;
        }

        /// <summary>
        /// The occurrence (first, second, last, etc...) of Delimiter to seek.  Positive numbers scan left to right. Negative numbers scan right to left.
        /// For example:  3 would return the third occurrence and -1 would return the last occurrence.
        /// </summary>
        [DefaultValue(1)]
        [DescriptionAttribute(@"The occurrence (first, second, last, etc...) of Delimiter to seek.  Positive numbers scan left to right. Negative numbers scan right to left.  For example:  3 would return the third occurrence and -1 would return the last occurrence.")]
        [BrowsableAttribute(true)]
        public virtual int Occurrence
        {
            get { return _occurrence; }
            set
            {
                if (value == 0)
                {
                    throw new ApplicationException("Occurrence cannot be zero");
                }
                _occurrence = value;
            }
        }

        /// <summary>
        /// Find a substring given a start and an end delimiter.
        /// </summary>
        /// <param name="data">Data to scan</param>
        /// <param name="startOccurrence">Which occurrence of the start delimiter.</param>
        /// <param name="endOccurrence">Which occurrence of the end delimiter.</param>
        /// <returns></returns>
        public static string FindSubstring(string data, int startOccurrence, string startDelimiterUnencoded, int startDelimiterActualLength, bool startIncludeDelimiter, int endOccurrence, string endDelimiterUnencoded, int endDelimiterActualLength, bool endIncludeDelimiter)
        {
            int startSearch = FindDelimiter(StringLocator.Style.Start, data, startOccurrence, startDelimiterUnencoded, startDelimiterActualLength, startIncludeDelimiter);
            if (startSearch == -1)
            {
                return string.Empty;
            }

            // The end delimiter is searched only in the text after the start point. Its index is
            // therefore relative, and the next step makes it absolute.
            int endSearch = FindDelimiter(StringLocator.Style.End, data.Substring(startSearch), endOccurrence, endDelimiterUnencoded, endDelimiterActualLength, endIncludeDelimiter);
            if (endSearch == -1)
            {
                return string.Empty;
            }

            endSearch = endSearch + startSearch;

            // endSearch points at the last character to copy, which is inclusive. Example: start
            // 2, end 5 gives length 5 - 2 + 1 = 4, so the characters at 2 through 5 are copied.
            return data.Substring(startSearch, endSearch - startSearch + 1);
        }

        public static int FindDelimiter(Style style,string data,int occurrence, string delimiterUnencoded, int delimiterActualLength, bool includeDelimiter)
        {
            string regexString = delimiterUnencoded;
            // Tokens become angle-bracket markers before escaping, because Regex.Escape would
            // escape the braces. Escape leaves < and > alone, so the markers survive and can be
            // turned into regex syntax afterwards.
            regexString = regexString.Replace("{A}", "<A>");
            regexString = regexString.Replace("{?}", "<ANYCHARACTER>");
            regexString = regexString.Replace("{9}", "<9>");
            regexString = regexString.Replace("{start}", "<start>");
            regexString = regexString.Replace("{end}", "<end>");
            regexString = Regex.Escape(regexString);
            regexString = regexString.Replace("<start>", "^");
            regexString = regexString.Replace("<end>", "$");
            regexString = regexString.Replace("<A>", "[a-zA-Z]");
            regexString = regexString.Replace("<ANYCHARACTER>", ".");
            regexString = regexString.Replace("<9>", @"[0-9]");

            // Matches do not overlap, so a delimiter like "aa" in "aaa" counts once.
            MatchCollection matches = Regex.Matches(data, regexString);
            if (matches.Count == 0)
            {
                return -1;
            }

            //adjust occurrence if it is negative minus one
            //example -1 === last occurrence
            //if we counted up in reverse from zero we would come up with negative 1
            int occ = occurrence < 0 ? matches.Count + occurrence : (occurrence - 1);
            if (occ >= matches.Count || occ < 0)
            {
                return -1;
            }
            int offset = matches[occ].Index;

            if (includeDelimiter)
            {
                if (style == Style.Start)
                {
                    return offset;
                }
                else
                {
                    // With IncludeDelimiter, the end point is the delimiter's last character.
                    // Without it, the end point is the character just before the delimiter.
                    return offset + delimiterActualLength - 1;
                }
            }

            if (style == Style.Start)
            {
                return offset + matches[occ].Length;
            }
            else
            {
                return offset - 1;
            }
        }

        /// <summary>
        /// Returns a delimiter property with the encoded strings exchanged for their actual values.
        /// </summary>
        [Browsable(false)]
        public string DelimiterUnencoded
        {
            get
            {
                // These replacements put in the actual space, tab, CR or LF character.
                return Delimiter.Replace("{space}", " ").Replace("{tab}", "\t").Replace("{cr}", "\r").Replace("{lf}", "\n");
            }
        }


        /// <summary>
        /// Enter a delimiting string.  Whitespace is represented as {space}, {tab}, {cr} or {lf}.  
        /// Start of string is {start} and the end is {end}.
        /// Wildcards are {A}, {9} or {?}, which represent any alpha, any numeric, and any character
        /// - respectively.
        /// </summary>
        [DescriptionAttribute(@"Enter a delimiting string.  Whitespace is represented as {space}, {tab}, {cr} or {lf}.  Start of string is {start} and the end is {end}.  Wildcards are {A}, {9} or {?}, which represent any alpha, any numeric, and any character - respectively.")]
        [DefaultValueAttribute("")]
        public string Delimiter
        {
            get { return _delimiter; }
            set
            {
                if (value == null)
                {
                    // A null value is stored as is, so the Replace calls in DelimiterUnencoded and
                    // DelimiterActualLength would throw on it.
                    _delimiter = value;
                }
                else
                {
                    //encode white space
                    _delimiter = value.Replace(" ", "{space}");
                }
            }
        }

        /// <summary>
        /// Returns the length of the actual text representation of the delimiter string
        /// (taking into account that it may contain encoded characters like {tab} which
        /// are actually longer or shorter than their encoded lengths).
        /// </summary>
        public int DelimiterActualLength
        {
            get
            {
                // Each encoded token collapses to one character. "a{space}b" counts 3, and
                // "{space}x{tab}" counts 3.
                return Regex.Replace(Delimiter, @"\{[^}]*\}", "$").Length;
            }
        }

        /// <summary>
        /// True will use the position of the first character of the Delimiter.  False will use the position of the first character after the delimiter.
        /// </summary>
        [DefaultValueAttribute(false)]
        [DescriptionAttribute(@"True will use the position of the first character of the Delimiter.  False will use the position of the first character after the delimiter.")]
        [BrowsableAttribute(true)]
        public bool IncludeDelimiter
        {
            get { return _includeDelimiter; }
            set { _includeDelimiter = value; }
        }
    }
}
