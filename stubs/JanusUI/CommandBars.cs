// Stand-in for the Janus command bars (Janus.Windows.UI.CommandBars): UICommandManager holds the commands,
// UICommandBar is a ToolStrip showing command instances (menus as drop-downs), UIRebar a Panel stacking the bars,
// UIContextMenu a ContextMenuStrip. An instance command (for example CommandSave1 on a bar) takes its text, state
// and sub-commands from the manager's command with the same Key; clicks raise the command's Click and the menu's and
// manager's CommandClick with that command, opening a sub-menu raises Popup/CommandPopup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace Janus.Windows.UI.CommandBars
{
    public enum CommandBarType { ToolBar, Menu, MainMenu, MenuBar }
    public enum CommandStyle { Default, Image, ImageOnly, Text, TextImage }
    public enum CommandType { Command, Separator, Control, Header, ToggleButton }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command) { Command = command; }
        public UICommand Command { get; }
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class UICommand : Component
    {
        private string _text;
        private bool _enabled = true, _visible = true, _checked;
        private Control _control;
        private readonly List<ToolStripItem> _items = new List<ToolStripItem>();
        internal object Owner;

        public UICommand() : this("") { }
        public UICommand(string key) : this(key, null) { }

        public UICommand(string key, string text)
        {
            Key = key;
            _text = text;
            Commands = new UICommandCollection(this);
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public CommandType CommandType { get; set; }
        public CommandStyle CommandStyle { get; set; }
        public Shortcut Shortcut { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public int ControlWidth { get; set; } = 100;
        public InheritableBoolean IsEditableControl { get; set; }
        public InheritableBoolean AllowCustomizeCommands { get; set; }
        public UICommandCollection Commands { get; }

        public event CommandEventHandler Click;
        public event CommandEventHandler Popup;

        public string Text
        {
            get { return _text; }
            set { _text = value; Changed(); }
        }

        public string ToolTipText
        {
            get { return _toolTip; }
            set { _toolTip = value; Changed(); }
        }
        private string _toolTip;

        public bool IsEnabled
        {
            get { return _enabled; }
            set { _enabled = value; Changed(); }
        }

        public InheritableBoolean Enabled
        {
            get { return _enabled ? InheritableBoolean.True : InheritableBoolean.False; }
            set { IsEnabled = value != InheritableBoolean.False; }
        }

        public bool IsVisible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        public InheritableBoolean Visible
        {
            get { return _visible ? InheritableBoolean.True : InheritableBoolean.False; }
            set { IsVisible = value != InheritableBoolean.False; }
        }

        public bool IsChecked
        {
            get { return _checked; }
            set { _checked = value; Changed(); }
        }

        /// <summary>The control of a Control-type command (a combo box), shared by all its instances.</summary>
        public Control Control
        {
            get
            {
                UICommand master = Master;
                if (master != this) return master.Control;
                if (_control == null && CommandType == CommandType.Control)
                    _control = new UIComboBox { Width = ControlWidth };
                return _control;
            }
        }

        internal UICommandManager Manager
        {
            get
            {
                object owner = Owner;
                for (int depth = 0; owner != null && depth < 20; depth++)
                {
                    if (owner is UICommandManager m) return m;
                    if (owner is UICommandBar bar) return bar.CommandManager;
                    if (owner is UIContextMenu menu) return menu.CommandManager;
                    owner = (owner as UICommand)?.Owner;
                }
                return null;
            }
        }

        /// <summary>The manager's command with this Key, or this command when the manager has none.</summary>
        internal UICommand Master
        {
            get
            {
                UICommandManager manager = Manager;
                UICommand master = manager == null || Owner == manager ? null : manager.Commands[Key];
                return master ?? this;
            }
        }

        internal string ShownText => string.IsNullOrEmpty(_text) ? Master._text ?? "" : _text;
        internal bool ShownEnabled => _enabled && Master._enabled;
        internal bool ShownVisible => _visible && Master._visible;
        internal bool ShownChecked => _checked || Master._checked;
        internal UICommandCollection ShownCommands => Commands.Count > 0 ? Commands : Master.Commands;

        internal void Track(ToolStripItem item) { _items.Add(item); }

        private void Changed()
        {
            _items.RemoveAll(i => i.IsDisposed || (i.Owner == null && i.OwnerItem == null));
            foreach (ToolStripItem item in _items.ToArray())
                CommandItems.Update(item);
        }

        internal void Execute(UIContextMenu menu)
        {
            UICommand master = Master;
            CommandEventArgs e = new CommandEventArgs(master);
            if (master != this) Click?.Invoke(this, e);
            master.Click?.Invoke(master, e);
            menu?.OnCommandClick(e);
            (menu?.CommandManager ?? Manager)?.OnCommandClick(e);
        }

        internal void RaisePopup(UIContextMenu menu)
        {
            UICommand master = Master;
            CommandEventArgs e = new CommandEventArgs(master);
            if (master != this) Popup?.Invoke(this, e);
            master.Popup?.Invoke(master, e);
            menu?.OnCommandPopup(e);
            (menu?.CommandManager ?? Manager)?.OnCommandPopup(e);
        }

        public override string ToString() { return Key; }
    }

    public class UICommandCollection : IEnumerable<UICommand>
    {
        private readonly List<UICommand> _list = new List<UICommand>();
        private readonly object _owner;

        internal UICommandCollection(object owner) { _owner = owner; }

        public int Count => _list.Count;
        public UICommand this[int index] => _list[index];
        public UICommand this[string key] => _list.Find(c => c.Key == key);

        public void Add(UICommand command) { command.Owner = _owner; _list.Add(command); Changed(); }
        public void AddRange(UICommand[] commands) { foreach (UICommand c in commands) { c.Owner = _owner; _list.Add(c); } Changed(); }
        public void Insert(int index, UICommand command) { command.Owner = _owner; _list.Insert(index, command); Changed(); }
        public void Remove(UICommand command) { _list.Remove(command); Changed(); }
        public void Clear() { _list.Clear(); Changed(); }
        public bool Contains(UICommand command) { return _list.Contains(command); }
        public IEnumerator<UICommand> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }

        private void Changed()
        {
            (_owner as UICommandBar)?.Rebuild();
            (_owner as UIContextMenu)?.Rebuild();
        }
    }

    /// <summary>Builds the ToolStrip items that show commands, and keeps them in step with the commands' state.</summary>
    internal static class CommandItems
    {
        internal static ToolStripItem Make(UICommand command, UIContextMenu menu, bool onToolBar)
        {
            UICommand master = command.Master;
            CommandType type = command.CommandType != CommandType.Command ? command.CommandType : master.CommandType;
            if (type == CommandType.Separator)
                return new ToolStripSeparator();
            ToolStripItem item;
            if (type == CommandType.Control && master.Control != null)
                item = new ToolStripControlHost(master.Control) { Width = master.ControlWidth, AutoSize = false };
            else if (command.ShownCommands.Count > 0)
            {
                ToolStripDropDownItem dropDown = onToolBar ? new ToolStripDropDownButton { ShowDropDownArrow = true } : (ToolStripDropDownItem)new ToolStripMenuItem();
                Fill(dropDown.DropDownItems, command.ShownCommands, menu);
                dropDown.DropDownOpening += (s, e) =>
                {
                    command.RaisePopup(menu);
                    Fill(dropDown.DropDownItems, command.ShownCommands, menu);
                };
                item = dropDown;
            }
            else
            {
                item = onToolBar ? new ToolStripButton() : (ToolStripItem)new ToolStripMenuItem();
                item.Click += (s, e) => command.Execute(menu);
            }
            if (type == CommandType.Header)
                item.Font = new Font(item.Font, FontStyle.Bold);
            item.Tag = command;
            Update(item);
            command.Track(item);
            if (master != command) master.Track(item);
            return item;
        }

        internal static void Fill(ToolStripItemCollection items, UICommandCollection commands, UIContextMenu menu)
        {
            items.Clear();
            foreach (UICommand c in commands)
                items.Add(Make(c, menu, false));
        }

        internal static void Update(ToolStripItem item)
        {
            if (!(item.Tag is UICommand command)) return;
            UICommand master = command.Master;
            item.Text = command.ShownText;
            item.ToolTipText = command.ToolTipText ?? master.ToolTipText;
            item.Enabled = command.ShownEnabled && master.CommandType != CommandType.Header;
            item.Available = command.ShownVisible;
            int imageIndex = command.ImageIndex >= 0 ? command.ImageIndex : master.ImageIndex;
            ImageList images = command.Manager?.ImageList;
            if (images != null && imageIndex >= 0 && imageIndex < images.Images.Count)
                item.Image = images.Images[imageIndex];
            CommandStyle style = command.CommandStyle != CommandStyle.Default ? command.CommandStyle : master.CommandStyle;
            item.DisplayStyle = style == CommandStyle.ImageOnly && item.Image != null ? ToolStripItemDisplayStyle.Image
                : item is ToolStripMenuItem || style == CommandStyle.TextImage ? ToolStripItemDisplayStyle.ImageAndText
                : item.Image != null && style != CommandStyle.Text ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            if (item is ToolStripMenuItem mi)
            {
                mi.Checked = command.ShownChecked;
                Shortcut shortcut = command.Shortcut != Shortcut.None ? command.Shortcut : master.Shortcut;
                if (shortcut != Shortcut.None)
                    try { mi.ShortcutKeys = (Keys)shortcut; } catch (InvalidEnumArgumentException) { }
            }
            else if (item is ToolStripButton b)
                b.Checked = command.ShownChecked;
        }
    }

    public class UICommandManager : Component, ISupportInitialize
    {
        public UICommandManager()
        {
            Commands = new UICommandCollection(this);
            CommandBars = new UICommandBarCollection(this);
            ContextMenus = new UIContextMenuCollection(this);
            EditContextMenu = new UIContextMenu { CommandManager = this };
        }

        public UICommandManager(IContainer container) : this() { container?.Add(this); }

        private static readonly List<WeakReference<UICommandManager>> Managers = new List<WeakReference<UICommandManager>>();
        private Control _container;

        public UICommandCollection Commands { get; }
        public UICommandBarCollection CommandBars { get; }
        public UIContextMenuCollection ContextMenus { get; }

        public Control ContainerControl
        {
            get { return _container; }
            set
            {
                _container = value;
                lock (Managers)
                {
                    Managers.RemoveAll(w => !w.TryGetTarget(out _));
                    Managers.Add(new WeakReference<UICommandManager>(this));
                }
            }
        }

        /// <summary>The manager whose container holds the control.</summary>
        internal static UICommandManager FindFor(Control control)
        {
            lock (Managers)
                for (Control c = control; c != null; c = c.Parent)
                    foreach (WeakReference<UICommandManager> w in Managers)
                        if (w.TryGetTarget(out UICommandManager m) && m._container == c) return m;
            return null;
        }
        public UIContextMenu EditContextMenu { get; }
        public Guid Id { get; set; }
        public UIRebar TopRebar { get; set; }
        public UIRebar BottomRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public ImageList ImageList { get; set; }
        public bool UseThemes { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public bool AlwaysShowFullMenus { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }
        public bool ShowQuickCustomizeMenu { get; set; }
        public bool LockCommandBars { get; set; }
        public UIFormatStyle CommandBarsFormatStyle { get; } = new UIFormatStyle();

        public event CommandEventHandler CommandClick;
        public event CommandEventHandler CommandPopup;

        internal void OnCommandClick(CommandEventArgs e) { CommandClick?.Invoke(this, e); }
        internal void OnCommandPopup(CommandEventArgs e) { CommandPopup?.Invoke(this, e); }

        /// <summary>Makes the context menu the control's right-click menu.</summary>
        public void SetContextMenu(Control control, UIContextMenu menu)
        {
            if (menu != null && menu.CommandManager == null) menu.CommandManager = this;
            control.ContextMenuStrip = menu?.Strip;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UICommandBarCollection : IEnumerable<UICommandBar>
    {
        private readonly List<UICommandBar> _list = new List<UICommandBar>();
        private readonly object _owner;

        internal UICommandBarCollection(object owner) { _owner = owner; }

        public int Count => _list.Count;
        public UICommandBar this[int index] => _list[index];
        public UICommandBar this[string key] => _list.Find(b => b.Key == key);

        public void Add(UICommandBar bar) { AddRange(new[] { bar }); }

        public void AddRange(UICommandBar[] bars)
        {
            foreach (UICommandBar bar in bars)
            {
                _list.Add(bar);
                if (_owner is UICommandManager manager && bar.CommandManager == null) bar.CommandManager = manager;
                if (_owner is UIRebar rebar && bar.Parent != rebar) rebar.Controls.Add(bar);
            }
        }

        public IEnumerator<UICommandBar> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class UICommandsStateStyles
    {
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();
    }

    /// <summary>A tool bar or menu bar of command instances.</summary>
    public class UICommandBar : ToolStrip, ISupportInitialize
    {
        private UICommandManager _manager;
        private bool _initializing;

        public UICommandBar()
        {
            Commands = new UICommandCollection(this);
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.None;
            AutoSize = false;
        }

        public UICommandCollection Commands { get; }
        public string Key { get; set; }
        public int RowIndex { get; set; }
        public CommandBarType CommandBarType { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public InheritableBoolean UseThemes { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public new InheritableBoolean AllowMerge { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }
        public InheritableBoolean Wrappable { get; set; }
        public bool FullRow { get; set; }
        public CommandStyle CommandsStyle { get; set; }
        public Size FloatingSize { get; set; }
        public ImageList LargeImageList { get; set; }
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();
        public UICommandsStateStyles CommandsStateStyles { get; } = new UICommandsStateStyles();

        public InheritableBoolean ShowToolTips
        {
            get { return ShowItemToolTips ? InheritableBoolean.True : InheritableBoolean.False; }
            set { ShowItemToolTips = value != InheritableBoolean.False; }
        }

        public UICommandManager CommandManager
        {
            get { return _manager; }
            set { _manager = value; Rebuild(); }
        }

        private bool IsMenu => CommandBarType != CommandBarType.ToolBar;

        protected override void OnPaint(PaintEventArgs e)
        {
            // Mono leaves the items hidden when a hidden form is shown again: lay them out again when the bar shows.
            foreach (ToolStripItem item in Items)
                if (item.Available && item.Placement == ToolStripItemPlacement.Main && !item.Visible) { PerformLayout(); break; }
            base.OnPaint(e);
        }

        internal void Rebuild()
        {
            if (_initializing) return;
            Items.Clear();
            foreach (UICommand c in Commands)
                Items.Add(CommandItems.Make(c, null, !IsMenu));
            if (!FormatStyle.BackColor.IsEmpty) BackColor = FormatStyle.BackColor;
            Parent?.PerformLayout();
        }

        /// <summary>Built again once shown, so that commands completed after the bar got them show fully.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        public void BeginInit() { _initializing = true; }
        public void EndInit() { _initializing = false; Rebuild(); }
    }

    /// <summary>The strip along one side of the form that stacks its command bars in RowIndex order.</summary>
    public class UIRebar : Panel, ISupportInitialize
    {
        public UIRebar() { CommandBars = new UICommandBarCollection(this); }

        public UICommandManager CommandManager { get; set; }
        public UICommandBarCollection CommandBars { get; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // While the form is hidden every bar reads as invisible: keep the last layout until it shows again.
            if (!Visible && IsHandleCreated) { base.OnLayout(levent); return; }
            List<UICommandBar> bars = new List<UICommandBar>();
            foreach (Control c in Controls)
                if (c is UICommandBar bar && bar.Visible) bars.Add(bar);
            bars.Sort((a, b) => a.RowIndex.CompareTo(b.RowIndex));
            bool horizontal = Dock != DockStyle.Left && Dock != DockStyle.Right;
            int offset = 0;
            foreach (UICommandBar bar in bars)
            {
                if (horizontal)
                {
                    int h = Math.Max(bar.GetPreferredSize(Size.Empty).Height, 25);
                    bar.SetBounds(0, offset, ClientSize.Width, h);
                    offset += h;
                }
                else
                {
                    int w = Math.Max(bar.GetPreferredSize(Size.Empty).Width, 25);
                    bar.SetBounds(offset, 0, w, ClientSize.Height);
                    offset += w;
                }
            }
            if (horizontal && Height != offset) Height = offset;
            else if (!horizontal && Width != offset) Width = offset;
            base.OnLayout(levent);
        }

        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }
    }

    public class UIContextMenuCollection : IEnumerable<UIContextMenu>
    {
        private readonly List<UIContextMenu> _list = new List<UIContextMenu>();
        private readonly UICommandManager _manager;

        internal UIContextMenuCollection(UICommandManager manager) { _manager = manager; }

        public int Count => _list.Count;
        public UIContextMenu this[int index] => _list[index];

        public void AddRange(UIContextMenu[] menus)
        {
            foreach (UIContextMenu m in menus)
            {
                _list.Add(m);
                if (m.CommandManager == null) m.CommandManager = _manager;
            }
        }

        public IEnumerator<UIContextMenu> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>A right-click menu of commands on a ContextMenuStrip; Popup is raised before it opens.</summary>
    public class UIContextMenu : Component, ISupportInitialize
    {
        internal readonly ContextMenuStrip Strip = new ContextMenuStrip();
        private bool _dirty = true;

        public UIContextMenu()
        {
            Commands = new UICommandCollection(this);
            Strip.Opening += (s, e) =>
            {
                Popup?.Invoke(this, EventArgs.Empty);
                Build();
                e.Cancel = Strip.Items.Count == 0;
            };
            Strip.Closed += (s, e) => Closed?.Invoke(this, EventArgs.Empty);
        }

        public UICommandCollection Commands { get; }
        public string Key { get; set; }
        public UICommandManager CommandManager { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public InheritableBoolean UseThemes { get; set; }
        public Control SourceControl => Strip.SourceControl;

        public event EventHandler Popup;
        public event EventHandler Closed;
        public event CommandEventHandler CommandClick;
        public event CommandEventHandler CommandPopup;

        internal void OnCommandClick(CommandEventArgs e) { CommandClick?.Invoke(this, e); }
        internal void OnCommandPopup(CommandEventArgs e) { CommandPopup?.Invoke(this, e); }

        internal void Rebuild() { _dirty = true; }

        private void Build()
        {
            CommandItems.Fill(Strip.Items, Commands, this);
            _dirty = false;
        }

        /// <summary>Opens the menu at the mouse pointer.</summary>
        public void Show() { Show(Cursor.Position); }

        /// <summary>Opens the menu at a point on the screen.</summary>
        public void Show(Point screenPoint)
        {
            if (_dirty) Build();
            Strip.Show(screenPoint);
        }

        public void Close() { Strip.Close(); }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Strip.Dispose();
            base.Dispose(disposing);
        }
    }
}
