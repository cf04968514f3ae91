/*
 * Cuts a substring out of the input between two delimiters, each described by a StringLocator.
 * Perform unpacks the Start and End locators into plain values for FindSubstring. FindSubstring
 * finds the start offset in the whole text with FindDelimiter, searches for the end delimiter only
 * in the text after that offset, and returns the inclusive range between the two, trimmed if Trim
 * is set. Delimiters are stored with tokens such as {space} or {9}; these are decoded and turned
 * into a regex before searching. MyExpandableObjectConverter lists each locator's three editable
 * settings in a fixed order.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;


namespace RenneVo.Core.StringTransformer
{
    public class TransformerSubstringDelimiter : Transformer
    {
        /// <summary>
        /// The Style passed in marks each locator as the start or end side, which matches how
        /// Perform hands them to FindSubstring.
        /// </summary>
        private StringLocator _beginCopyingAt = new StringLocator(StringLocator.Style.Start);
        private StringLocator _endCopyingAt = new StringLocator(StringLocator.Style.End);

        private bool _trim = true;

        public TransformerSubstringDelimiter()
        {
        }

        public override string Caption
        {
            get
            {
                return "Substring using Delimiters";
            }
        }

        public override string Description
        {
            get
            {
                return "This process provides a UI to locate and return a substring from within the the value.";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Extract substring starting at \"{0}\" and ending at \"{1}\"", StartCopyingAt, EndCopyingAt);
            }
        }

        public override bool Valid()
        {
            return true;
        }

        public override string Perform(string data)
        {
            // The delimiters go in decoded form, together with their counted length, because
            // FindDelimiter builds its regex from the decoded text and positions its offsets with
            // that length.
            string result = TransformerSubstringDelimiter.StringLocator.FindSubstring(data.ToString(), StartCopyingAt.Occurrence, StartCopyingAt.DelimiterUnencoded, StartCopyingAt.DelimiterActualLength, StartCopyingAt.IncludeDelimiter, EndCopyingAt.Occurrence, EndCopyingAt.DelimiterUnencoded, EndCopyingAt.DelimiterActualLength, EndCopyingAt.IncludeDelimiter);
            // Trimming happens after the cut, so whitespace kept next to an excluded delimiter is
            // removed here.
            return _trim ? result.Trim() : result;
        }

        [Browsable(true), Description("The starting point of the Substring as defined by a delimiter.")]
        public StringLocator StartCopyingAt
        {
            get
            {
                return _beginCopyingAt;
            }

            set
            {
                _beginCopyingAt = value;
            }
        }

        [Browsable(true), Description("The ending point of the Substring as defined by a delimiter.")]
        public StringLocator EndCopyingAt
        {
            get
            {
                return _endCopyingAt;
            }

            set
            {
                _endCopyingAt = value;
            }
        }

        [Browsable(true), Description("Trims leading and trailing whitespace."), DefaultValue(true)]
        public bool Trim
        {
            get
            {
                return _trim;
            }

            set
            {
                _trim = value;
            }
        }

        [TypeConverter(typeof(MyExpandableObjectConverter))]
        public class StringLocator
        {
public enum Style
    {
        Start,
        End
    }
            protected Style _style;
            private bool _includeDelimiter;
            private int _occurrence = 1;
            private string _delimiter = string.Empty;
            public StringLocator()
            {
            }

            public StringLocator(Style style)
            {
                _style = style;
            }

            /// <summary>
            /// Zero is rejected because 1 already means the first match from the left and -1 the
            /// first from the right.
            /// </summary>
            [DefaultValue(1), Browsable(true), Description("The occurrence (first, second, last, etc...) of Delimiter to seek.  Positive numbers scan left to right. Negative numbers scan right to left.  For example:  3 would return the third occurrence and -1 would return the last occurrence.")]
            public virtual int Occurrence
            {
                get
                {
                    return _occurrence;
                }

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
            /// Worked example: data "Name: Bob;", start ":" and end ";", neither included. ":" is
            /// at 4, so startPoint is 5. The remainder " Bob;" has ";" at 4, which gives 3, and
            /// endPoint becomes 8. The result is Substring(5, 4), " Bob", and Trim makes it "Bob".
            /// </summary>
            public static string FindSubstring(string data, int startOccurrence, string startDelimiterUnencoded, int startDelimiterActualLength, bool startIncludeDelimiter, int endOccurrence, string endDelimiterUnencoded, int endDelimiterActualLength, bool endIncludeDelimiter)
            {
                int startPoint;
                int endPoint;
                startPoint = FindDelimiter(TransformerSubstringDelimiter.StringLocator.Style.Start, data, startOccurrence, startDelimiterUnencoded, startDelimiterActualLength, startIncludeDelimiter);
                if (startPoint == -1)
                {
                    return string.Empty;
                }
                // The end search runs on the remainder, so its occurrence is counted from the
                // start point and {start} anchors there. The offset it returns is relative, which
                // is why startPoint is added back afterwards.
                endPoint = FindDelimiter(TransformerSubstringDelimiter.StringLocator.Style.End, data.Substring(startPoint), endOccurrence, endDelimiterUnencoded, endDelimiterActualLength, endIncludeDelimiter);
                // An excluded end delimiter found right at the remainder's first character yields
                // -1, which reads as not found. The result is then empty, as the range between the
                // two would be.
                if (endPoint == -1)
                {
                    return string.Empty;
                }
                endPoint += startPoint;
                // The length adds one because FindDelimiter reports an end point at the
                // last character to keep.
                return data.Substring(startPoint, (endPoint - startPoint) + 1);
            }

            public static int FindDelimiter(Style style, string data, int occurrence, string delimiterUnencoded, int delimiterActualLength, bool includeDelimiter)
            {
                string regExPattern;
                MatchCollection matches;
                int index;
                int strip;
                int at;
                // Tokens become angle-bracket placeholders before Regex.Escape, because Escape
                // would escape the braces but leaves "<" and ">" alone. The placeholders are then
                // swapped for regex syntax. Example: "ID:{9}" becomes "ID:<9>", then "ID:[0-9]".
                regExPattern = delimiterUnencoded;
                regExPattern = regExPattern.Replace("{A}", "<A>");
                regExPattern = regExPattern.Replace("{?}", "<ANYCHARACTER>");
                regExPattern = regExPattern.Replace("{9}", "<9>");
                regExPattern = regExPattern.Replace("{start}", "<start>");
                regExPattern = regExPattern.Replace("{end}", "<end>");
                regExPattern = Regex.Escape(regExPattern);
                regExPattern = regExPattern.Replace("<start>", "^");
                regExPattern = regExPattern.Replace("<end>", "$");
                regExPattern = regExPattern.Replace("<A>", "[a-zA-Z]");
                regExPattern = regExPattern.Replace("<ANYCHARACTER>", ".");
                regExPattern = regExPattern.Replace("<9>", "[0-9]");
                // An empty delimiter gives an empty pattern, which matches at every position,
                // including just past the end.
                matches = Regex.Matches(data, regExPattern);
                if (matches.Count == 0)
                {
                    return -1;
                }
                // Example with 3 matches: occurrence -1 gives index 2 (the last match), and 3 also
                // gives 2. An occurrence of 4 or -4 falls outside the range and returns -1.
                if (occurrence < 0)
                {
                    at = matches.Count + occurrence;
                }
                else
                {
                    at = occurrence - 1;
                }
                if (at >= matches.Count || at < 0)
                {
                    return -1;
                }
                // Example with ":" (length 1) at index 4: Start excluded gives 5, Start included
                // 4, End included 4, End excluded 3.
                index = matches[at].Index;
                // For a start locator the offset either points at the delimiter or just past it;
                // for an end locator it is set to the last kept character.
                if (includeDelimiter)
                {
                    if (style == StringLocator.Style.Start)
                    {
                        strip = 0;
                    }
                    else
                    {
                        strip = delimiterActualLength - 1;
                    }
                }
                else
                {
                    if (style == StringLocator.Style.Start)
                    {
                        strip = delimiterActualLength;
                    }
                    else
                    {
                        // A zero-length {end} delimiter matches at the text's length, so End
                        // excluded lands on the last character. End included also lands there,
                        // because its strip is 0 - 1.
                        strip = -1;
                    }
                }
                return index + strip;
            }

            [Browsable(false)]
            public string DelimiterUnencoded
            {
                get
                {
                    // Turns the stored whitespace tokens back into real characters. Wildcard and
                    // anchor tokens are left for FindDelimiter to translate.
                    return Delimiter.Replace("{space}", " ").Replace("{tab}", "\t").Replace("{cr}", "\r").Replace("{lf}", "\n");
                }
            }

            [Description("Enter a delimiting string.  Whitespace is represented as {space}, {tab}, {cr} or {lf}.  Start of string is {start} and the end is {end}.  Wildcards are {A}, {9} or {?}, which represent any alpha, any numeric, and any character - respectively."), DefaultValue("")]
            public string Delimiter
            {
                get
                {
                    return _delimiter;
                }

                set
                {
                    if (value == null)
                    {
                        _delimiter = value;
                    }
                    else
                    {
                        // Literal spaces are stored as {space}, so Delimiter always holds the
                        // token form, and DelimiterUnencoded turns it back into a space.
                        _delimiter = value.Replace(" ", "{space}");
                    }
                }
            }
            public int DelimiterActualLength
            {
                get
                {
                    string regExPattern;
                    regExPattern = Delimiter;
                    // Anchor tokens match no character and count as 0; other tokens in braces are
                    // collapsed to one character each, since each stands for one matched character.
                    regExPattern = Regex.Replace(regExPattern, @"\{(start|end)\}", "");
                    // Examples: "{9}{9}-" becomes "$$-", which gives 3; "{start}ID" becomes "ID",
                    // which gives 2; "a{space}b" counts 3.
                    regExPattern = Regex.Replace(regExPattern, @"\{[^}]*\}", "$");
                    return regExPattern.Length;
                }
            }

            [DefaultValue(false), Browsable(true), Description("True will use the position of the first character of the Delimiter.  False will use the position of the first character after the delimiter.")]
            public bool IncludeDelimiter
            {
                get
                {
                    return _includeDelimiter;
                }

                set
                {
                    _includeDelimiter = value;
                }
            }
        }

        public class MyExpandableObjectConverter : ExpandableObjectConverter
        {
        
            public MyExpandableObjectConverter()
            {   
            }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties((object)value, attributes);
                // Only these three descriptors are returned, in this order. Other public members
                // such as DelimiterActualLength therefore do not appear when a locator is
                // expanded.
                PropertyDescriptorCollection pdcSorted = new PropertyDescriptorCollection(new PropertyDescriptor[] { pdc["Occurrence"], pdc["Delimiter"], pdc["IncludeDelimiter"] });
                return pdcSorted;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
            {
                return sourceType == typeof(string);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    // The collapsed locator row shows this fixed text instead of a value. The
                    // settings themselves are edited in the expanded rows.
                    return "(See below)";
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
        }
    }
}
