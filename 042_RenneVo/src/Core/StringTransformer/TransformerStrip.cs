/*
 * Removes every occurrence of each character listed in Chars from the input. Perform passes the
 * input and Chars to StripChars, which deletes one listed character per pass with String.Replace.
 * Each pass removes all copies of its character, so the order of Chars does not change the result.
 */
using System;
using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
    [TypeConverter(typeof(PropertySorter))]
    public class TransformerStrip : Transformer
    {
        private string _chars = "$,./()-";
        public override string Caption
        {
            get
            {
                return "Strip Characters";
            }
        }

        public override string Description
        {
            get
            {
                return "This process strips (removes) characters from the incoming data.";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Strip any of these characters from the string: \"{0}\"", Chars);
            }
        }


        public override bool Valid()
        {
            // An empty set would leave the input unchanged, so it is reported as invalid.
            return Chars.Length > 0;
        }

        public override string Perform(string pasteData)
        {
            return StripChars(pasteData, Chars);
        }


        /// <summary>
        /// Example with the default set: "$1,234.50" loses "$", "," and "." in turn and becomes
        /// "123450". A character listed twice only costs an extra pass that finds nothing.
        /// </summary>
        public string StripChars(string data, string chars)
        {
            int intLen;
            intLen = chars.Length;
            for (int intCnt = 0; intCnt <= intLen - 1; intCnt++)
            {
                string testStr;
                string replaceStr;
                testStr = chars.Substring(intCnt, 1);
                replaceStr = string.Empty;
                
                data = data.Replace(testStr, replaceStr);
            }
            return data;
        }

        [Browsable(true), Description("The specific characters to remove from data, if found."), DefaultValue("$,./()-"), PropertyOrder(0)]
        public string Chars
        {
            get
            {
                return _chars;
            }

            set
            {
                _chars = value;
            }
        }
    }
}
