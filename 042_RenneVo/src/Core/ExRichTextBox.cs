using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// The colours ExRichTextBox writes text in.
    /// </summary>
    public enum RtfColor
    {
        Black,
        Blue,
        White
    }

    /// <summary>
    /// A RichTextBox that appends text in a given font and colour, on the HiglightColor background (TextParsingForm).
    /// </summary>
    public class ExRichTextBox : RichTextBox
    {
        public ExRichTextBox()
        {
            TextColor = RtfColor.Black;
            HiglightColor = RtfColor.White;
        }

        /// <summary>
        /// The default colour of text.
        /// </summary>
        public RtfColor TextColor { get; set; }

        /// <summary>
        /// The background of appended text.
        /// </summary>
        public RtfColor HiglightColor { get; set; }

        /// <summary>
        /// Mono scrolls the box to its caret when it gets its handle; see TextParsingForm.XlibLock.
        /// </summary>
        protected override void CreateHandle()
        {
            lock (TextParsingForm.XlibLock)
                base.CreateHandle();
        }

        private bool _formatting;

        /// <summary>
        /// The text AppendTextAsRtf selects to format it is no selection of the user's.
        /// </summary>
        protected override void OnSelectionChanged(System.EventArgs e)
        {
            if (!_formatting)
                base.OnSelectionChanged(e);
        }

        public void AppendTextAsRtf(string text, Font font, RtfColor textColor)
        {
            // Mono gives inserted text the format of the text before it, not the one set on an empty selection: text first.
            Select(TextLength, 0);
            SelectedText = text;
            _formatting = true;
            Select(TextLength - text.Length, text.Length);
            SelectionFont = font;
            SelectionColor = ToColor(textColor);
            SelectionBackColor = ToColor(HiglightColor);
            _formatting = false;
            Select(TextLength, 0);
        }

        private static Color ToColor(RtfColor color)
        {
            switch (color)
            {
                case RtfColor.Blue:
                    return Color.Blue;
                case RtfColor.White:
                    return Color.White;
                default:
                    return Color.Black;
            }
        }
    }
}
