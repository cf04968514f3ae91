// Stand-in for the Janus tab control (Janus.Windows.UI.Tab): UITab is a TabControl and UITabPage a TabPage.
// SelectedTabChanged carries the page; a page's Image joins the tab's image list; TabVisible and ShowTabs hide tabs.
// With TabDisplay other than Text the tabs are drawn here (Mono's TabControl draws no images on a left or right strip):
// each tab's image, and its text when the display includes text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
    public enum PageBorder { None, Top, ThemedDocument, All }
    public enum TabDisplay { Text, Image, ImageOnly, ImageAndText }
    public enum TabStripAlignment { Top, Bottom, Left, Right }
    public enum TabVisualStyle { Standard, Office2003, Office2007, VS2005, Wizard }

    public class TabEventArgs : EventArgs
    {
        public TabEventArgs(UITabPage page) { Page = page; }
        public UITabPage Page { get; }
    }

    public delegate void TabEventHandler(object sender, TabEventArgs e);

    public class UITab : TabControl, ISupportInitialize
    {
        private bool _showTabs = true;
        private readonly List<UITabPage> _hidden = new List<UITabPage>();

        public TabVisualStyle VisualStyle { get; set; }
        public PageBorder PageBorder { get; set; }
        public bool UseThemes { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public Color FlatBorderColor { get; set; }
        private TabDisplay _tabDisplay;

        // A tab shows its page's ToolTipText, as Janus does.
        public UITab() { ShowToolTips = true; }

        public TabDisplay TabDisplay
        {
            get { return _tabDisplay; }
            set { _tabDisplay = value; DrawMode = value == TabDisplay.Text ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed; }
        }
        public int TabStripOffset { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public Color OfficeCustomColor { get; set; }
        public UIFormatStyle PanelFormatStyle { get; } = new UIFormatStyle();

        public event TabEventHandler SelectedTabChanged;

        public Size ImageSize
        {
            get { return ImageList?.ImageSize ?? Size.Empty; }
            set { if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit }; ImageList.ImageSize = value; }
        }

        public TabStripAlignment TabStripAlignment
        {
            get { return (TabStripAlignment)(int)Alignment; }
            set { Alignment = (TabAlignment)(int)value; }
        }

        /// <summary>False hides the strip of tabs; pages are then chosen by code.</summary>
        public bool ShowTabs
        {
            get { return _showTabs; }
            set
            {
                _showTabs = value;
                if (value) { Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; ItemSize = new Size(0, 18); }
                else { Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
            }
        }

        internal void SetTabVisible(UITabPage page, bool visible)
        {
            if (!visible && TabPages.Contains(page)) { TabPages.Remove(page); _hidden.Add(page); }
            else if (visible && _hidden.Remove(page)) TabPages.Add(page);
        }

        internal int ImageIndexOf(Image image)
        {
            if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            ImageList.Images.Add(image);
            return ImageList.Images.Count - 1;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedTab is UITabPage page) SelectedTabChanged?.Invoke(this, new TabEventArgs(page));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            var page = e.Index >= 0 && e.Index < TabPages.Count ? TabPages[e.Index] as UITabPage : null;
            if (page == null) return;
            var bounds = e.Bounds;
            bool withText = TabDisplay != TabDisplay.ImageOnly && !string.IsNullOrEmpty(page.Text);
            if (page.Image != null)
            {
                int size = Math.Min(ImageList?.ImageSize.Width ?? 16, Math.Min(bounds.Width, bounds.Height) - 4);
                int top = withText ? bounds.Top + 4 : bounds.Top + (bounds.Height - size) / 2;
                e.Graphics.DrawImage(page.Image, bounds.Left + (bounds.Width - size) / 2, top, size, size);
                bounds = Rectangle.FromLTRB(bounds.Left, top + size, bounds.Right, bounds.Bottom);
            }
            if (withText)
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    if (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right) format.FormatFlags = StringFormatFlags.DirectionVertical;
                    using (var brush = new SolidBrush(ForeColor)) e.Graphics.DrawString(page.Text, Font, brush, bounds, format);
                }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            (e.Control as UITabPage)?.Attached(this);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UITabPage : TabPage
    {
        private Image _image;
        private bool _tabVisible = true;
        private UITab _tab;

        public bool Selected
        {
            get { return Tab != null && Tab.SelectedTab == this; }
            set { if (value && Tab != null) Tab.SelectedTab = this; }
        }

        private UITab Tab => Parent as UITab ?? _tab;

        public Image Image
        {
            get { return _image; }
            set { _image = value; if (Tab != null && value != null) ImageIndex = Tab.ImageIndexOf(value); }
        }

        public bool TabVisible
        {
            get { return _tabVisible; }
            set { _tabVisible = value; Tab?.SetTabVisible(this, value); }
        }

        internal void Attached(UITab tab)
        {
            _tab = tab;
            if (_image != null && ImageIndex < 0) ImageIndex = tab.ImageIndexOf(_image);
            if (!_tabVisible) tab.BeginInvokeIfCreated(() => tab.SetTabVisible(this, false));
        }
    }

    internal static class ControlExtensions
    {
        internal static void BeginInvokeIfCreated(this Control control, Action action)
        {
            if (control.IsHandleCreated) control.BeginInvoke(action);
            else control.HandleCreated += (s, e) => control.BeginInvoke(action);
        }
    }
}
