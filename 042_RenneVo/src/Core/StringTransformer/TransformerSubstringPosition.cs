/*
 * Cuts a substring by position and length, counted from either end of the input. Perform passes
 * StartPosition, Length and Direction to the static Substring. For RightToLeft, Substring turns
 * the right-based start into a left-based one and then makes the same Substring call as
 * LeftToRight. Length 0 means "to the end", and any out-of-range position yields an empty string
 * instead of an exception.
 */
using System;
using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
    public class TransformerSubstringPosition : Transformer
    {
        public enum DirectionEnum
        {
            LeftToRight,
            RightToLeft
        }

        private DirectionEnum _direction;
        private int _length;
        private int _startPosition;


        public override string Caption
        {
            get
            {
                return "Substring using Position";
            }
        }

        [Browsable(true), Description("LeftToRight (default) assumes position zero is the leftmost character and counts left-to-right.  RightToLeft considers the rightmost character position zero and counts back right-to-left."), DefaultValue(DirectionEnum.LeftToRight)]
        public DirectionEnum Direction
        {
            get
            {
                return _direction;
            }

            set
            {
                _direction = value;
            }
        }

        public override string Description
        {
            get
            {
                return "This process will allow the entry of a starting position and a length and will return the substring found within.";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Extract a substring starting at position {0} of the length {1}", StartPosition, Length);
            }
        }

        public override bool Valid()
        {
            return true;
        }

        /// <summary>
        /// LeftToRight examples on "ABCDEFG": start 2, length 3 gives "CDE"; start 2, length 0
        /// gives "CDEFG"; start 9 gives "".
        /// </summary>
        public static string Substring(string data, int start, int length, DirectionEnum direction)
        {
            if (direction == DirectionEnum.RightToLeft)
            {
                if (length == 0)
                {
                    try
                    {
                        // With no length, RightToLeft drops start characters from the right.
                        // "ABCDEFG" with start 2 gives "ABCDE".
                        return data.Substring(0, data.Length - start);
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }

                // Converts a right-based start into a left-based one. "ABCDEFG" with start 1 and
                // length 3 gives 7 - 1 - 3 = 3, so Substring(3, 3) returns "DEF".
                start = data.Length - start - length;
            }

            try
            {
                if (length == 0)
                {
                    return data.Substring(start);
                }
                else
                {
                    return data.Substring(start, length);
                }
            }
            catch
            {
                // Every exception from the Substring calls, including a range past either end, is
                // turned into an empty result.
                return string.Empty;
            }
        }
        public override string Perform(string data)
        {
            return Substring(data.ToString(), StartPosition, Length, Direction);
        }

        [Browsable(true), DefaultValue(0), Description("The number of characters to copy.  The value 0 copies to the end of the string.")]
        public int Length
        {
            get
            {
                return _length;
            }

            // Negative values are rejected, which leaves 0 as the only "copy to the end" value
            // that Substring checks for.
            set
            {
                if (value < 0)
                {
                    throw new ApplicationException("Valid length ranges from -1 to " + int.MaxValue);
                }

                _length = value;
            }
        }

        [Browsable(true), DefaultValue(0), Description("The starting position (offset from 0) from which to begin copying.")]
        public int StartPosition
        {
            get
            {
                return _startPosition;
            }

            set
            {
                if (value < 0)
                {
                    throw new ApplicationException("Valid length ranges from 0 to " + int.MaxValue);
                }

                _startPosition = value;
            }
        }
    }
}
