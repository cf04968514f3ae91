/*
 * Returns one line, chosen by a 1-based number, from multiline text. Perform passes LineNo and the
 * separator derived from NewLineMarker to GetLine, which splits the text and indexes into the
 * pieces. PropertySorter is the type converter, so the PropertyOrder values list LineNo (1) before
 * NewLineMarker (2) when the properties are shown.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RenneVo.Core.StringTransformer
{
    [TypeConverter(typeof(PropertySorter))]
    public class TransformerMultiLineExtract : Transformer
    {
        /// <summary>
        /// Starts at 1 so a new instance already satisfies the setter's lower bound.
        /// </summary>
        private int _lineNo = 1;
        private NewLineMarkers _newLineMarker;
        public override string Caption
        {
            get
            {
                return "Multiline Text";
            }
        }

        public override string Description
        {
            get
            {
                return "This process will isolate individual lines of a multiline string.";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Extract line number {0} from multiline text", LineNo);
            }
        }

        public override bool Valid()
        {
            return true;
        }

        [Browsable(true), Description("The targeted line number within the multiline string"), DefaultValue(1), PropertyOrder(1)]
        public int LineNo
        {
            get
            {
                return _lineNo;
            }

            // Rejecting values below 1 keeps the lineNo - 1 index in GetLine from going negative.
            set
            {
                if (value < 1)
                {
                    throw new Exception("Line numbers must be 1 or greater");
                }

                _lineNo = value;
            }
        }


        public override string Perform(string data)
        {
            return GetLine(data, LineNo, NewLineMarkerChars);
        }

        private static string GetLine(string target, int lineNo, string newLineMarkerChars)
        {
            if (target == null || target == "")
            {
                return "";
            }

            string[] resultArray;
            resultArray = Regex.Split(target, newLineMarkerChars);
            if (resultArray.Length < lineNo)
            {
                return "";
            }
            else
            {
                return resultArray[lineNo - 1];
            }
        }

        /// <summary>
        /// Same mapping as in the other transformers. An unlisted value throws, and the exception
        /// comes out of Perform.
        /// </summary>
        private string NewLineMarkerChars
        {
            get
            {
                switch (NewLineMarker)
                {
                    case NewLineMarkers.CrLf:
                        {
                            return "\r\n";
                        }

                    case NewLineMarkers.Cr:
                        {
                            return "\r";
                        }

                    case NewLineMarkers.Lf:
                        {
                            return "\n";
                        }

                    default:
                        {
                            throw new NotImplementedException();
                        }
                }
            }
        }

        [DefaultValue(NewLineMarkers.CrLf)]
        [Description("The character(s) that are used to seperate new lines, such as Carriage Return (Cr) or Carriage Return / Line Feed (CrLf).")]
        [PropertyOrder(2)]
        [Browsable(true)]
        public NewLineMarkers NewLineMarker
        {
            get
            {
                return _newLineMarker;
            }

            set
            {
                _newLineMarker = value;
            }
        }
    }
}
