using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// A field of a simulated screen: a text box over the capture, or with EditStyle None the
    /// capture itself, holding a value. Colours and the font are saved through string surrogates,
    /// since XmlSerializer cannot write Color or Font.
    /// </summary>
    public class ScreenItemField : ScreenItem
    {
        private string _value = "";
        private EditStyle _editStyle = EditStyle.TextBox;
        private Font _textboxFont = new Font("Microsoft Sans Serif", 8.25f);
        private Color _textboxColorBack = Color.White;
        private Color _textboxColorText = Color.Black;
        private bool _textboxMultiline;
        private bool _textboxWordWrap;

        public ScreenItemField() : base(AccessibleRole.Text)
        {
        }

        [Category("Field")]
        [Description("The text the field holds when the simulation starts.")]
        public string Value
        {
            get { return _value; }
            set { _value = value; FirePropertyChanged("Value"); }
        }

        [Browsable(true)]
        [Category("Field")]
        [Description("TextBox: the user can type in the field. None: the screen capture shows through.")]
        public override EditStyle EditStyle
        {
            get { return _editStyle; }
            set { _editStyle = value; FirePropertyChanged("EditStyle"); }
        }

        [XmlIgnore]
        [Category("Textbox")]
        public Font TextboxFont
        {
            get { return _textboxFont; }
            set { _textboxFont = value; FirePropertyChanged("TextboxFont"); }
        }

        [XmlIgnore]
        [Category("Textbox")]
        public Color TextboxColorBack
        {
            get { return _textboxColorBack; }
            set { _textboxColorBack = value; FirePropertyChanged("TextboxColorBack"); }
        }

        [XmlIgnore]
        [Category("Textbox")]
        public Color TextboxColorText
        {
            get { return _textboxColorText; }
            set { _textboxColorText = value; FirePropertyChanged("TextboxColorText"); }
        }

        [Category("Textbox")]
        public bool TextboxMultiline
        {
            get { return _textboxMultiline; }
            set { _textboxMultiline = value; FirePropertyChanged("TextboxMultiline"); }
        }

        [Category("Textbox")]
        public bool TextboxWordWrap
        {
            get { return _textboxWordWrap; }
            set { _textboxWordWrap = value; FirePropertyChanged("TextboxWordWrap"); }
        }

        /// <summary>
        /// Back and text colour together, picked from the colours of the capture under the field.
        /// </summary>
        [XmlIgnore]
        [Category("Textbox")]
        [Description("Pick the back and text colour from the colours of the screen capture under the field.")]
        public FieldColors FieldColors
        {
            get { return new FieldColors(this); }
            set
            {
                TextboxColorBack = value.BackColor;
                TextboxColorText = value.TextColor;
            }
        }

        [Browsable(false)]
        [XmlElement("TextboxFont")]
        public string TextboxFontText
        {
            get { return new FontConverter().ConvertToInvariantString(_textboxFont); }
            set { _textboxFont = (Font)new FontConverter().ConvertFromInvariantString(value); }
        }

        [Browsable(false)]
        [XmlElement("TextboxColorBack")]
        public string TextboxColorBackText
        {
            get { return ColorToText(_textboxColorBack); }
            set { _textboxColorBack = ColorFromText(value); }
        }

        [Browsable(false)]
        [XmlElement("TextboxColorText")]
        public string TextboxColorTextText
        {
            get { return ColorToText(_textboxColorText); }
            set { _textboxColorText = ColorFromText(value); }
        }

        static string ColorToText(Color c)
        {
            return c.ToArgb().ToString("X8");
        }

        static Color ColorFromText(string s)
        {
            return Color.FromArgb(int.Parse(s, NumberStyles.HexNumber));
        }

        [XmlIgnore]
        [Browsable(false)]
        public override Color Color
        {
            get { return Color.Blue; }
        }

        /// <summary>
        /// The part of the screen capture that the field covers.
        /// </summary>
        public Bitmap GetBitmapUnderField()
        {
            return BoundToScreen.GetImageUnderUITarget(this);
        }
    }
}
