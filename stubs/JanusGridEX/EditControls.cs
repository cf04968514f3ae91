// Stand-in for the Janus GridEX edit controls (Janus.Windows.GridEX.EditControls): EditBox is a TextBox and
// IntegerUpDown a NumericUpDown; the look settings the code makes are kept, the disabled colours are applied.
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBox : TextBox
    {
        private Color _disabledBackColor = Color.Empty;
        private Color _disabledForeColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;

        public VisualStyle VisualStyle { get; set; }
        public ControlThemedAreas ControlThemedAreas { get; set; }
        public Color FlatBorderColor { get; set; }
        public Size AutoScrollMargin { get; set; }
        public Size AutoScrollMinSize { get; set; }

        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.Flat; }
            set { base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public TextAlignment TextAlignment
        {
            get { return TextAlign == HorizontalAlignment.Center ? TextAlignment.Center : TextAlign == HorizontalAlignment.Right ? TextAlignment.Far : TextAlignment.Near; }
            set { TextAlign = value == TextAlignment.Center ? HorizontalAlignment.Center : value == TextAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left; }
        }

        /// <summary>The background shown while the box is disabled.</summary>
        public Color DisabledBackColor
        {
            get { return _disabledBackColor; }
            set { _disabledBackColor = value; ApplyColors(); }
        }

        /// <summary>The text colour shown while the box is disabled.</summary>
        public Color DisabledForeColor
        {
            get { return _disabledForeColor; }
            set { _disabledForeColor = value; ApplyColors(); }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { _backColor = value; ApplyColors(); }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { _foreColor = value; ApplyColors(); }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            ApplyColors();
            base.OnEnabledChanged(e);
        }

        private void ApplyColors()
        {
            Color back = !Enabled && !_disabledBackColor.IsEmpty ? _disabledBackColor : _backColor;
            Color fore = !Enabled && !_disabledForeColor.IsEmpty ? _disabledForeColor : _foreColor;
            base.BackColor = back;
            base.ForeColor = fore;
        }
    }

    public class IntegerUpDown : NumericUpDown
    {
        public VisualStyle VisualStyle { get; set; }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        public new int Maximum
        {
            get { return (int)base.Maximum; }
            set { base.Maximum = value; }
        }

        public new int Minimum
        {
            get { return (int)base.Minimum; }
            set { base.Minimum = value; }
        }
    }
}
