// Stand-in for the Janus docking panels (Janus.Windows.UI.Dock): UIPanelManager places the panels of its
// ContainerControl by the dock information the designer code gives it; UIPanel is a Panel with a caption (and a close
// button) around its inner container; UIPanelGroup shows one of its panels at a time behind a strip of tabs.
// Closed hides a panel and raises PanelClosedChanged; Activate brings it forward. Floating information is not used.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }
    public enum PanelGroupStyle { Default, Tab, Group, OutlookNavigator }
    public enum PanelVisualStyle { Standard, Office2003, Office2007, VS2005 }

    public class PanelActionEventArgs : EventArgs
    {
        public PanelActionEventArgs(UIPanelBase panel) { Panel = panel; }
        public UIPanelBase Panel { get; }
    }

    public delegate void PanelActionEventHandler(object sender, PanelActionEventArgs e);

    public class PanelPadding
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class PanelSettings
    {
        public bool CaptionVisible { get; set; } = true;
    }

    public class UIPanelCollection : IEnumerable<UIPanelBase>
    {
        private readonly List<UIPanelBase> _list = new List<UIPanelBase>();
        private readonly UIPanelGroup _group;
        private readonly UIPanelManager _manager;

        internal UIPanelCollection(UIPanelGroup group, UIPanelManager manager) { _group = group; _manager = manager; }

        public int Count => _list.Count;
        public UIPanelBase this[int index] => _list[index];

        public void Add(UIPanelBase panel)
        {
            _list.Add(panel);
            if (_manager != null) panel.Manager = _manager;
            _group?.Attach(panel);
        }

        internal UIPanelBase Find(Guid id)
        {
            foreach (UIPanelBase p in _list)
            {
                if (p.Id == id) return p;
                if (p is UIPanelGroup g && g.Panels.Find(id) is UIPanelBase inner) return inner;
            }
            return null;
        }

        public IEnumerator<UIPanelBase> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class UIPanelBase : Panel, ISupportInitialize
    {
        private bool _closed;
        private PanelDockStyle _dockStyle = PanelDockStyle.Left;
        private UIPanelManager _manager;
        internal UIPanelGroup Group;

        internal UIPanelManager Manager
        {
            get { return _manager ?? Group?.Manager; }
            set { _manager = value; }
        }

        public Guid Id { get; set; }
        public InheritableBoolean CloseButtonVisible { get; set; }
        public InheritableBoolean AutoHideButtonVisible { get; set; }

        public PanelDockStyle DockStyle
        {
            get { return _dockStyle; }
            set
            {
                _dockStyle = value;
                if (Group != null) return;
                Dock = value == PanelDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                    : value == PanelDockStyle.Right ? System.Windows.Forms.DockStyle.Right
                    : value == PanelDockStyle.Top ? System.Windows.Forms.DockStyle.Top
                    : value == PanelDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                    : System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary>
        /// True hides the panel; a change raises the manager's PanelClosedChanged. The docked panels share the client area of
        /// their container as it is, laid out once the changes are done: showing one never makes the container grow.
        /// </summary>
        public bool Closed
        {
            get { return _closed; }
            set
            {
                if (_closed == value) return;
                _closed = value;
                if (Group != null) Group.PanelClosedChanged(this);
                else if (Parent == null) Visible = !value;
                else
                {
                    Control container = Parent;
                    container.SuspendLayout();
                    Visible = !value;
                    container.ResumeLayout(false);
                    if (container.IsHandleCreated)
                        container.BeginInvoke((MethodInvoker)(() => container.LayoutEngine.Layout(container, new LayoutEventArgs(this, "Visible"))));
                }
                Manager?.OnPanelClosedChanged(this);
            }
        }

        public bool IsActive => Manager != null && Manager.ActivePanel == this;

        /// <summary>Shows the panel (selecting it in its group) and makes it the active one.</summary>
        public void Activate()
        {
            Closed = false;
            if (Group != null) Group.SelectedPanel = this;
            else BringToFront();
            if (Manager != null) Manager.ActivePanel = this;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIPanelInnerContainer : Panel { }

    public class UIPanel : UIPanelBase
    {
        private readonly Label _caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button _close = new Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 20, Text = "x", FlatStyle = FlatStyle.Flat };
        private UIPanelInnerContainer _inner;

        public UIPanel()
        {
            _close.FlatAppearance.BorderSize = 0;
            _close.Click += (s, e) => Closed = true;
            _caption.Controls.Add(_close);
            Controls.Add(_caption);
        }

        public InheritableBoolean BorderPanel { get; set; }
        public UIFormatStyle InnerContainerFormatStyle { get; } = new UIFormatStyle();

        public UIPanelInnerContainer InnerContainer
        {
            get { return _inner; }
            set
            {
                if (_inner != null) Controls.Remove(_inner);
                _inner = value;
                if (value == null) return;
                value.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(value);
                value.BringToFront();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _caption.Text = value; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            _caption.Visible = Group == null && (Manager == null || Manager.DefaultPanelSettings.CaptionVisible);
            _close.Visible = CloseButtonVisible != InheritableBoolean.False;
            base.OnLayout(levent);
        }
    }

    /// <summary>Panels shown one at a time, chosen on a strip of tabs.</summary>
    public class UIPanelGroup : UIPanelBase
    {
        private readonly ToolStrip _tabs = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private UIPanelBase _selected;

        public UIPanelGroup()
        {
            Panels = new UIPanelCollection(this, null);
            Controls.Add(_tabs);
        }

        public UIPanelCollection Panels { get; }
        public PanelGroupStyle GroupStyle { get; set; }
        public bool StaticGroup { get; set; }

        public event PanelActionEventHandler SelectedPanelChanged;

        public UIPanelBase SelectedPanel
        {
            get { return _selected; }
            set
            {
                if (value == _selected || (value != null && value.Group != this)) return;
                _selected = value;
                foreach (UIPanelBase p in Panels) p.Visible = p == value;
                value?.BringToFront();
                foreach (ToolStripItem item in _tabs.Items)
                    ((ToolStripButton)item).Checked = item.Tag == value;
                if (value != null) SelectedPanelChanged?.Invoke(this, new PanelActionEventArgs(value));
            }
        }

        internal void Attach(UIPanelBase panel)
        {
            panel.Group = this;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Visible = _selected == null;
            Controls.Add(panel);
            panel.BringToFront();
            ToolStripButton tab = new ToolStripButton(panel.Text) { Tag = panel };
            panel.TextChanged += (s, e) => tab.Text = panel.Text;
            tab.Click += (s, e) => SelectedPanel = panel;
            _tabs.Items.Add(tab);
            if (_selected == null) SelectedPanel = panel;
        }

        internal void PanelClosedChanged(UIPanelBase panel)
        {
            foreach (ToolStripItem item in _tabs.Items)
                if (item.Tag == panel) item.Visible = !panel.Closed;
            if (panel.Closed && _selected == panel)
                foreach (UIPanelBase p in Panels)
                    if (!p.Closed) { SelectedPanel = p; break; }
        }
    }

    public class UIPanelManager : Component, ISupportInitialize
    {
        public UIPanelManager() { Panels = new UIPanelCollection(null, this); }
        public UIPanelManager(IContainer container) : this() { container?.Add(this); }

        public UIPanelCollection Panels { get; }
        public Control ContainerControl { get; set; }
        public PanelPadding PanelPadding { get; } = new PanelPadding();
        public PanelSettings DefaultPanelSettings { get; } = new PanelSettings();
        public Color BackColorGradientAutoHideStrip { get; set; }
        public bool UseThemes { get; set; }
        public bool AllowPanelDrag { get; set; }
        public bool AllowPanelDrop { get; set; }
        public UIPanelBase ActivePanel { get; internal set; }

        public event PanelActionEventHandler PanelClosedChanged;

        internal void OnPanelClosedChanged(UIPanelBase panel) { PanelClosedChanged?.Invoke(this, new PanelActionEventArgs(panel)); }

        public void BeginPanelInfo() { }

        public void AddDockPanelInfo(Guid id, PanelDockStyle dockStyle, Size size, bool visible)
        {
            UIPanelBase panel = Panels.Find(id);
            if (panel == null) return;
            panel.DockStyle = dockStyle;
            if (size.Width > 0 && size.Height > 0) panel.Size = size;
        }

        public void AddDockPanelInfo(Guid id, PanelGroupStyle groupStyle, PanelDockStyle dockStyle, bool visible, Size size, bool groupVisible)
        {
            AddDockPanelInfo(id, dockStyle, size, visible);
        }

        /// <summary>A panel inside a group: the group already holds it.</summary>
        public void AddDockPanelInfo(Guid id, Guid groupId, int size, bool visible) { }

        public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool visible) { }

        public void AddFloatingPanelInfo(Guid id, PanelGroupStyle groupStyle, bool visible, Point location, Size size, bool groupVisible) { }

        public void EndPanelInfo() { }

        public void BeginInit() { }

        /// <summary>Puts the panels that the designer code did not add onto the container, behind its own controls.</summary>
        public void EndInit()
        {
            foreach (UIPanelBase panel in Panels)
                if (panel.Parent == null && ContainerControl != null)
                {
                    ContainerControl.Controls.Add(panel);
                    panel.SendToBack();
                }
        }
    }
}
