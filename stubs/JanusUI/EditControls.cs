// Stand-in for the Janus edit controls (Janus.Windows.EditControls): each derives from its WinForms counterpart and
// keeps the look settings the code makes. UIComboBox holds UIComboBoxItems (text and value): SelectedValue reads and
// selects by the item's value. UIButton runs its AssociatedUICommand; a SplitButton opens DropDownContextMenu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;

namespace Janus.Windows.EditControls
{
    public enum BackgroundStyle { Default, Panel, ControlLight, MediumGradient }
    public enum ButtonStyle { Normal, SplitButton, DropDownButton }
    public enum ComboStyle { Combo, DropDown, DropDownList }
    public enum FrameStyle { Default, None, Top, Bottom, LeftRightBottom, NoBorders }
    public enum TextAlignment { Near, Center, Far }

    public class UIButton : Button
    {
        public bool UseThemes { get; set; }
        public bool HighlightActiveButton { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public Janus.Windows.UI.Appearance Appearance { get; set; }
        public ButtonStyle ButtonStyle { get; set; }
        public UIContextMenu DropDownContextMenu { get; set; }
        /// <summary>The Key of the command that a click runs, taken from the command manager of the button's form.</summary>
        public string AssociatedUICommand { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (ButtonStyle != ButtonStyle.Normal && DropDownContextMenu != null && PointToClient(Cursor.Position).X > Width - 16)
            {
                DropDownContextMenu.Show(PointToScreen(new Point(0, Height)));
                return;
            }
            base.OnClick(e);
            if (!string.IsNullOrEmpty(AssociatedUICommand))
                UICommandManager.FindFor(this)?.Commands[AssociatedUICommand]?.Execute(null);
        }
    }

    public class UICheckBox : CheckBox
    {
        public bool UseThemes { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public bool ShowFocusRectangle { get; set; }

        public TextAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleRight ? TextAlignment.Far : TextAlign == ContentAlignment.MiddleCenter ? TextAlignment.Center : TextAlignment.Near; }
            set { TextAlign = value == TextAlignment.Far ? ContentAlignment.MiddleRight : value == TextAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
        }
    }

    public class UIRadioButton : RadioButton
    {
        public bool UseThemes { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public bool ShowFocusRectangle { get; set; }
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public bool UseThemes { get; set; }
        public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }
        public FrameStyle FrameStyle { get; set; }
        public BackgroundStyle BackgroundStyle { get; set; }
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();

        /// <summary>Janus's box has no padding of its own (GroupBox's is 3).</summary>
        protected override Padding DefaultPadding => Padding.Empty;

        /// <summary>Where Janus docks the children: 3 px inside the frame and 8 px from its top (16 under a caption), the
        /// whole box without a frame (None, LeftRightBottom); then within Padding. Mono's GroupBox starts a font height down.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                int side = FrameStyle == FrameStyle.None || FrameStyle == FrameStyle.LeftRightBottom ? 0 : 3;
                int top = side == 0 ? 0 : string.IsNullOrEmpty(Text) ? 8 : 16;
                return new Rectangle(side + Padding.Left, top + Padding.Top, Width - 2 * side - Padding.Horizontal, Height - top - side - Padding.Vertical);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIProgressBar : ProgressBar
    {
        public bool UseThemes { get; set; }
        public Janus.Windows.UI.BorderStyle BorderStyle { get; set; }
        public UIFormatStyle ProgressFormatStyle { get; } = new UIFormatStyle();
    }

    public class UIComboBoxItem
    {
        public UIComboBoxItem() { }

        public UIComboBoxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }
        public bool IsSeparator { get; set; }
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();

        /// <summary>The object the item stands for (its value).</summary>
        public object DataRow => Value;

        public override string ToString() { return Text ?? Convert.ToString(Value); }
    }

    public class UIComboBoxItemCollection : IEnumerable
    {
        private readonly ComboBox.ObjectCollection _items;

        internal UIComboBoxItemCollection(ComboBox.ObjectCollection items) { _items = items; }

        public int Count => _items.Count;
        public UIComboBoxItem this[int index] => (UIComboBoxItem)_items[index];

        /// <summary>Adds an item; a plain object becomes an item with its text and itself as value.</summary>
        public int Add(object item)
        {
            return _items.Add(item as UIComboBoxItem ?? new UIComboBoxItem(Convert.ToString(item), item));
        }

        public int Add(string text, object value) { return _items.Add(new UIComboBoxItem(text, value)); }
        public void AddRange(UIComboBoxItem[] items) { _items.AddRange(items); }
        public void Clear() { _items.Clear(); }
        public bool Contains(UIComboBoxItem item) { return _items.Contains(item); }

        /// <summary>True when an item is, or has as its value, the object.</summary>
        public bool Contains(object value)
        {
            foreach (UIComboBoxItem item in _items)
                if (item == value || Equals(item.Value, value)) return true;
            return false;
        }
        public void Remove(UIComboBoxItem item) { _items.Remove(item); }
        public int IndexOf(UIComboBoxItem item) { return _items.IndexOf(item); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class UIComboBox : ComboBox
    {
        private ComboStyle _style = ComboStyle.DropDown;

        public UIComboBox()
        {
            Items = new UIComboBoxItemCollection(base.Items);
        }

        public new UIComboBoxItemCollection Items { get; }
        public bool UseThemes { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public Janus.Windows.UI.BorderStyle BorderStyle { get; set; }
        public Color FlatBorderColor { get; set; }

        /// <summary>True keeps the selection from being changed by the user.</summary>
        public bool ReadOnly { get; set; }

        public ComboStyle ComboStyle
        {
            get { return _style; }
            set { _style = value; DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>The selected item's value; setting it selects the first item with an equal value (or none).</summary>
        public new object SelectedValue
        {
            get { return (SelectedItem as UIComboBoxItem)?.Value; }
            set
            {
                for (int i = 0; i < base.Items.Count; i++)
                    if (Equals(((UIComboBoxItem)base.Items[i]).Value, value)) { SelectedIndex = i; return; }
                SelectedIndex = -1;
            }
        }

        /// <summary>Setting an item that is not in the list selects the listed item with the same value.</summary>
        public new UIComboBoxItem SelectedItem
        {
            get { return (UIComboBoxItem)base.SelectedItem; }
            set
            {
                if (value != null && !base.Items.Contains(value)) SelectedValue = value.Value;
                else base.SelectedItem = value;
            }
        }

        public new event EventHandler SelectedValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedValueChanged?.Invoke(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (ReadOnly) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (ReadOnly) BeginInvoke(new Action(() => DroppedDown = false));
        }
    }
}
