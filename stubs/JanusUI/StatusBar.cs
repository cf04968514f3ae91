// Stand-in for the Janus status bar (Janus.Windows.UI.StatusBar): UIStatusBar is a StatusStrip whose panels are
// labels, or progress bars for ProgressBarWithPercentage panels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.StatusBar
{
    public enum StatusBarPanelType { Text, ProgressBar, ProgressBarWithPercentage, Control }

    public class UIStatusBarPanel : Component
    {
        private readonly ToolStripStatusLabel _label = new ToolStripStatusLabel();
        private readonly ToolStripProgressBar _progress = new ToolStripProgressBar();
        private StatusBarPanelType _type;
        private bool _visible = true;

        public UIStatusBarPanel() { _label.TextAlign = ContentAlignment.MiddleLeft; }

        public string Key { get; set; }
        public Color BorderColor { get; set; }
        public bool DrawBorder { get; set; }
        public int MinWidth { get; set; }
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();

        internal ToolStripItem Item => _type == StatusBarPanelType.Text ? (ToolStripItem)_label : _progress;

        public StatusBarPanelType PanelType
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Text
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public string ToolTipText
        {
            get { return _label.ToolTipText; }
            set { _label.ToolTipText = value; _progress.ToolTipText = value; }
        }

        public int Width
        {
            get { return Item.Width; }
            set { _label.AutoSize = false; _label.Width = value; _progress.Width = value; }
        }

        public StatusBarPanelAutoSize AutoSize
        {
            get { return _label.Spring ? StatusBarPanelAutoSize.Spring : StatusBarPanelAutoSize.None; }
            set { _label.Spring = value == StatusBarPanelAutoSize.Spring; _label.AutoSize = value == StatusBarPanelAutoSize.Contents; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; _label.Visible = value; _progress.Visible = value; }
        }

        public int ProgressBarValue
        {
            get { return _progress.Value; }
            set { _progress.Value = Math.Max(_progress.Minimum, Math.Min(_progress.Maximum, value)); _progress.ToolTipText = _progress.Value + "%"; }
        }

        internal void Refresh()
        {
            if (!FormatStyle.ForeColor.IsEmpty) _label.ForeColor = FormatStyle.ForeColor;
        }
    }

    public class UIStatusBarPanelCollection : IEnumerable<UIStatusBarPanel>
    {
        private readonly List<UIStatusBarPanel> _list = new List<UIStatusBarPanel>();
        private readonly UIStatusBar _bar;

        internal UIStatusBarPanelCollection(UIStatusBar bar) { _bar = bar; }

        public int Count => _list.Count;
        public UIStatusBarPanel this[int index] => _list[index];
        public UIStatusBarPanel this[string key] => _list.Find(p => p.Key == key);

        public void Add(UIStatusBarPanel panel) { AddRange(new[] { panel }); }

        public void AddRange(UIStatusBarPanel[] panels)
        {
            foreach (UIStatusBarPanel p in panels)
            {
                _list.Add(p);
                _bar.Items.Add(p.Item);
            }
        }

        public IEnumerator<UIStatusBarPanel> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class UIStatusBar : StatusStrip
    {
        public UIStatusBar() { Panels = new UIStatusBarPanelCollection(this); SizingGrip = false; }

        public UIStatusBarPanelCollection Panels { get; }
        public Color PanelsBorderColor { get; set; }
        public bool UseThemes { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (UIStatusBarPanel p in Panels) p.Refresh();
            base.OnPaint(e);
        }
    }
}
