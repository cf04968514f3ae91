using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Returns a substring of a string finding its starting position and length from whereever it falls within the string.
    /// </summary>
    public abstract class ProcessSubstringPosition : Process
    {
        public override string Caption
        {
            get { return "Substring using Position"; }
        }


        public enum DirectionEnum
        {
            /// <summary>
            /// Starts counting the left-most character as item zero.
            /// </summary>
            LeftToRight,
            /// <summary>
            /// Starts counting the right-most character as item zero.
            /// </summary>
            RightToLeft
        }

        DirectionEnum _direction;
        int _startPosition;
        int _length = -1;

        public ProcessSubstringPosition()
        { 
        }

        public ProcessSubstringPosition(ICWizManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// LeftToRight (default) assumes position zero is the leftmost character and counts left-to-right.  RightToLeft considers the rightmost character position zero and counts back right-to-left.
        /// </summary>
        [DescriptionAttribute(@"LeftToRight (default) assumes position zero is the leftmost character and counts left-to-right.  RightToLeft considers the rightmost character position zero and counts back right-to-left.")]
        [DefaultValueAttribute(DirectionEnum.LeftToRight)]
        [BrowsableAttribute(true)]
        public DirectionEnum Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }


        /// <summary>
        /// Returns a description about this method.
        /// </summary>
        public override string Description
        {
            get { return @"This process will allow the entry of a starting position and a length and will return the substring found within."; }
        }

        public static string Substring(string data, int start, int length, DirectionEnum direction)
        {
            if (direction == DirectionEnum.RightToLeft)
            {
                // RightToLeft turns the start into a left-based index. For data of length 10,
                // start 2 and length 3 give a start of 5, which copies characters 5 to 7. With
                // length -1 the copy runs from the start position back to the first character.
                if (length < 0)
                    length = Math.Max(0, data.Length - start);
                start = data.Length - start - length;
            }

            try
            {
                //-1 indiciates end of string
                if (length < 0)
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
                return string.Empty;
            }
        }

        public override string Perform(string data)
        {
            return Substring(data.ToString(), StartPosition, Length, Direction);
        }

        /// <summary>
        /// The number of characters to copy.  The value -1 copies to the end of the string.
        /// </summary>
        [DescriptionAttribute(@"The number of characters to copy.  The value -1 copies to the end of the string.")]
        [DefaultValueAttribute((int)-1)]
        [BrowsableAttribute(true)]
        public int Length
        {
            get { return _length; }
            set
            {
                if (value < -1)
                {
                    // The setter throws before storing, so values below -1 never reach SetValid.
                    throw new ApplicationException("Valid length ranges from -1 to " + int.MaxValue.ToString());
                }
                _length = value;
                SetValid();
            }
        }

        private void SetValid()
        {
            // The setters already reject these values, so this check always yields true.
            IsValid = !(Length < -1 || StartPosition < 0);
        }

        /// <summary>
        /// The starting position (offset from 0) from which to begin copying.
        /// </summary>
        [DescriptionAttribute(@"The starting position (offset from 0) from which to begin copying.")]
        [DefaultValueAttribute(0)]
        [BrowsableAttribute(true)]
        public int StartPosition
        {
            get { return _startPosition; }
            set
            {
                if (value < 0)
                {
                    // The message speaks of length, but this setter checks the start position.
                    throw new ApplicationException("Valid length ranges from 0 to " + int.MaxValue.ToString());
                }
                _startPosition = value;
                SetValid();
            }
        }

        public override string GetCode()
        {
            return string.Format(@"data = Substring(data, {0}, {1}, {2});",
                this.StartPosition,
                this.Length,
                "DirectionEnum." + this.Direction.ToString()
                );
        }

        public override string GetSupportingMethods()
        {
            return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessSubstringPosition.code");
        }
    }

    public class ProcessSubstringPositionExtract : ProcessSubstringPosition, IProcessExtract
    {
        public ProcessSubstringPositionExtract() { }

        public ProcessSubstringPositionExtract(ICWizManager manager) : base(manager) { }

        public override string Test()
        {
            return Perform(Manager.ExtractStrategy.Extract()).ToString();
        }
    }

    public class ProcessSubstringPositionPaste : ProcessSubstringPosition, IProcessPaste
    {
        public ProcessSubstringPositionPaste() { }

        public ProcessSubstringPositionPaste(ICWizManager manager) : base(manager) { }

        public override string Test()
        {
            var data = PasteDataForm.Edit();
            return data == null ? string.Empty : Perform(data).ToString();
        }
    }

}
