/*
 * Holds the text, the display settings and the named parts for a prompt in which a user splits one
 * string into captioned segments. Prompt hands the whole definition to TextParsingForm.Prompt.
 * Parts live in a BindingList, and Add and Update keep them from overlapping: placing a part
 * undefines every other part that covers any of its positions. Captions identify parts, and
 * lookups take the first part with a matching caption. The remaining options are plain properties
 * with defaults.
 */
using System;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Scripting.Actions;
using System.ComponentModel;
using System.Diagnostics;

namespace RenneVo.Scripting.Actions
{
    public class TextParsingDefinition
    {
        private string _text;
        
        public string TitlebarText
        {
            get { return _titlebarText; }
            set { _titlebarText = value; }
        }
        private string _titlebarText = "Use mouse select to parse out each component below";

        /// <summary>
        /// A BindingList raises list-change notifications, so anything bound to it sees parts as
        /// they are added.
        /// </summary>
        private readonly BindingList<TextPart> _parts = new BindingList<TextPart>();

        private bool _parkingPause = false;
        private bool _screenCurtainPause = false;

        private string[] _wordBoundaries = new string[] { " ", ",", "-", ".", "/", @"\", ";", ":" };
        private int _selectorLines = 1;
        /// <summary>
        /// Starts at 0, but the OverallWidth setter only accepts 360 or more, so 0 remains until a
        /// valid width is assigned.
        /// </summary>
        private int _overallWidth = 0;
        private int _textPartLines = 0;
        private int _captionWidth = 0;
        private bool _autoWordSelect = true;
        private string _button1Text = "Continue";
        private string _button2Text = null;
        private string _button3Text = null;
        private bool _wordWrap = true;

        public TextParsingDefinition(string text)
        {
            // Null or empty text is rejected, so Text is never blank.
            if (string.IsNullOrEmpty(text)) { throw new Exception("Text Parser requires a non blank text value"); }
            _text = text;
        }

        /// <summary>
        /// Throws when no part has the caption. GetPartAtPosition instead returns null when no part
        /// covers x.
        /// </summary>
        internal TextPart GetPartByCaption(string caption)
        {
            foreach (TextPart t in Parts)
            {
                if (t.Caption == caption) { return t;}
            }
            throw new Exception("Part not found - " + caption);            
        }

        internal TextPart GetPartAtPosition(int x)
        {
            foreach (TextPart t in Parts)
            {
                if (t.IsPositionInBounds(x)) { return t; }
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive caption match; the first part found supplies the value, and an
        /// unknown caption throws.
        /// </summary>
        public string GetValue(string partCaption)
        {
            foreach (TextPart p in Parts)
            {
                if (p.Caption == partCaption) return p.Value;
            }
            throw new Exception("No such text part exists: " + partCaption);
        }

        internal void Prompt(ActionEngine engine)
        {
            TextParsingForm.Prompt(engine, this);
        }

        public string Text { get { return _text; } }

        internal BindingList<TextPart> Parts { get { return _parts; } }

        /// <summary>
        /// An unknown caption is silently ignored. A matching part is repositioned and then clears
        /// any parts it now overlaps.
        /// </summary>
        public void Update(string caption, int start, int length)
        {
            foreach (TextPart p in _parts)
            {
                if (p.Caption == caption)
                {
                    p.SetPosition(start, length);
                    MakeRoomFor(p);
                }
            }
        }

        /// <summary>
        /// Undefines every other part that covers any index from part.Start to part.End. For
        /// example, if part A covers 0 to 5 and part B is moved to cover 3 to 8, A is undefined
        /// because position 3 falls within A.
        /// </summary>
        private void MakeRoomFor(TextPart part)
        {
            foreach (TextPart op in _parts)
            {
                if (op != part)
                {
                    for (int i = part.Start; i <= part.End; i++)
                    {
                        if (op.IsPositionInBounds(i))
                        {
                            op.Undefine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Negative start or length throws, while a zero length is accepted. When the caption
        /// already exists, the validator argument is ignored and the existing part keeps its
        /// validator.
        /// </summary>
        public void Add(string caption, int start, int length, TextPartValidationDelegate validator)
        {
            if (start < 0 || length < 0) { throw new Exception("TextParsingDefinition requires a non-negative values for start and length"); }
            foreach (TextPart p in _parts)
            {
                // An existing part with the same caption is updated, and no new part with that
                // caption is added.
                if (p.Caption == caption)
                {
                    this.Update(caption, start, length);
                    return;
                }
            }
            TextPart part = new TextPart(caption, start, length, validator, this);
            _parts.Add(part);
            this.MakeRoomFor(part);
        }

        public bool ParkingPause { get { return _parkingPause; } set { _parkingPause = value; } }
        public bool ScreenCurtainPause { get { return _screenCurtainPause; } set { _screenCurtainPause = value; } }
        /// <summary>
        /// Values below 360 throw, leaving the previous width in place.
        /// </summary>
        public int OverallWidth { get { return _overallWidth; } set { if (value < 360) { throw new Exception("Overall width has a minimum value of 360"); }; _overallWidth = value; } }
        public string[] WordBoundaries { get { return _wordBoundaries; } set { _wordBoundaries = value; } }
        public int SelectorLines { get { return _selectorLines; } set { _selectorLines = value; } }
        public int TextPartLines { get { return _textPartLines; } set { _textPartLines = value; } }
        public bool AutoWordSelect { get { return _autoWordSelect; } set { _autoWordSelect = value; } }
        public int CaptionWidth { get { return _captionWidth; } set { _captionWidth = value; } }
        public string Button1Text { get { return _button1Text; } set { _button1Text = value; } }
        public string Button2Text { get { return _button2Text; } set { _button2Text = value; } }
        public string Button3Text { get { return _button3Text; } set { _button3Text = value; } }
        public bool WordWrap { get { return _wordWrap; } set { _wordWrap = value; } }

    }
}
