/*
 * Holds the settings for a script text display: the text, heading and description, layout flags,
 * size, and three PromptButtons. It only stores values, and nothing here checks them against each
 * other.
 */
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    public class ShowTextDefinition
    {
        private string _text;
        private string _header;
        private string _description;
        private bool _parkingPause;
        private bool _screenCurtainPause;
        /// <summary>
        /// Word wrap, description, multi-line text and the vertical scroll bar start on, while
        /// auto-properties such as TopMost, AllowEdit and AutoSize start off.
        /// </summary>
        private bool _wordWrap = true;
        private bool _showDescription = true;
        private bool _multiLine = true;
        private bool _scrollBarVertical = true;

        /// <summary>
        /// The default overall size is 300 by 100, and the setters accept any int, including zero
        /// or negative values.
        /// </summary>
        private int _overallWidth = 300;
        private int _overallHeight = 100;

        /// <summary>
        /// Only the first button has text by default; the other two are created blank.
        /// </summary>
        private readonly PromptButton _button1 = new PromptButton("Continue");
        private readonly PromptButton _button2 = new PromptButton();
        private readonly PromptButton _button3 = new PromptButton();

        public ShowTextDefinition(string text)
        {
            Text = text;
        }

        public bool WordWrap
        {
            get { return _wordWrap; }
            set { _wordWrap = value; }
        }

        public string Text
        {
            get { return _text ?? ""; /*Don't pass back nulls according to the great interface gods!*/ }
            set { _text = value; }
        }

        public bool TopMost { get; set; }

        public bool AllowEdit { get; set; }

        public bool AutoSize { get; set; }

        public bool ShowDescription
        {
            get { return _showDescription; }
            set { _showDescription = value; }
        }

        public bool TextCentered { get; set; }

        public bool ScrollBarHorizontal { get; set; }

        public bool ShowTextAsLabel { get; set; }

        public bool MultiLine
        {
            get { return _multiLine; }
            set { _multiLine = value; }
        }

        public bool ScrollBarVertical
        {
            get { return _scrollBarVertical; }
            set { _scrollBarVertical = value; }
        }


        public string Heading
        {
            get { return _header; }
            set { _header = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool ParkingPause
        {
            get { return _parkingPause; }
            set { _parkingPause = value; }
        }


        public bool ScreenCurtainPause
        {
            get { return _screenCurtainPause; }
            set { _screenCurtainPause = value; }
        }

        public int OverallWidth
        {
            get { return _overallWidth; }
            set { _overallWidth = value; }
        }

        public int OverallHeight
        {
            get { return _overallHeight; }
            set { _overallHeight = value; }
        }

        /// <summary>
        /// The button objects are fixed, but their public fields can be changed through these
        /// getters to set the text, condition and auto-select flag.
        /// </summary>
        public PromptButton Button1
        {
            get { return _button1; }
        }

        public PromptButton Button2
        {
            get { return _button2; }
        }

        public PromptButton Button3
        {
            get { return _button3; }
        }

    }

    /// <summary>
    /// A button of the text display with public fields for its text, an optional TestCondition and
    /// an AutoSelect flag. The constructors are internal, so code outside this assembly cannot
    /// create buttons itself.
    /// </summary>
    public class PromptButton
    {
        internal PromptButton()
        {
        }

        internal PromptButton(string text)
        {
            Text = text;
        }

        internal PromptButton(string text, TestCondition condition, bool autoSelect)
        {
            Text = text;
            Condition = condition;
            AutoSelect = autoSelect;
        }

        public string Text;
        public TestCondition Condition;
        public bool AutoSelect;
    }
}
