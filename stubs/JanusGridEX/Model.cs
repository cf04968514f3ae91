// Stand-in for the Janus GridEX object model (Janus.Windows.GridEX): layout, table, columns, rows, cells, format
// styles, selection, sort keys, stored filters and the grid's events, written from what the suite's code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// The column layout of a grid. LayoutString is this stand-in's own XML form, which the parts that own the grids
    /// ship in their resources:
    /// &lt;Layout CheckBoxes="false" RowHeight="20" SortKey="Caption"&gt;
    ///   &lt;Column Key="Caption" DataMember="Caption" Caption="Name" Width="120" Visible="true" Editable="false"
    ///           ColumnType="Text|Link|Button|CheckBox|DropDown" /&gt;
    ///   &lt;Filter Name="NonVerboseOnly" Column="Verbose" Value="False" /&gt;
    /// &lt;/Layout&gt;
    /// Without a layout (or with one that lists no column) the grid shows one column per public property of the rows.
    /// </summary>
    public class GridEXLayout : Component
    {
        public string LayoutString { get; set; }

        internal void ApplyTo(GridEXTable table)
        {
            table.Columns.Clear();
            table.StoredFilters.Clear();
            if (string.IsNullOrEmpty(LayoutString))
                return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(LayoutString);
            XmlElement root = doc.DocumentElement;
            table.CheckBoxes = Bool(root, "CheckBoxes", false);
            if (root.HasAttribute("RowHeight"))
                table.RowHeight = int.Parse(root.GetAttribute("RowHeight"));
            if (root.HasAttribute("SortKey"))
                table.SortKeys.Add(root.GetAttribute("SortKey"));
            foreach (XmlElement e in root.GetElementsByTagName("Column"))
            {
                string key = e.GetAttribute("Key");
                GridEXColumn column = new GridEXColumn(key)
                {
                    DataMember = e.HasAttribute("DataMember") ? e.GetAttribute("DataMember") : key,
                    Caption = e.HasAttribute("Caption") ? e.GetAttribute("Caption") : key,
                    Visible = Bool(e, "Visible", true),
                    Editable = Bool(e, "Editable", false),
                    ColumnType = e.HasAttribute("ColumnType") ? e.GetAttribute("ColumnType") : "Text",
                };
                if (e.HasAttribute("Width"))
                    column.Width = int.Parse(e.GetAttribute("Width"));
                table.Columns.Add(column);
            }
            foreach (XmlElement e in root.GetElementsByTagName("Filter"))
                table.StoredFilters.Add(new GridEXStoredFilter(e.GetAttribute("Name"),
                    new GridEXFilterCondition(e.GetAttribute("Column"), e.GetAttribute("Value"))));
        }

        private static bool Bool(XmlElement e, string name, bool dflt)
        {
            return e.HasAttribute(name) ? bool.Parse(e.GetAttribute(name)) : dflt;
        }
    }

    public class GridEXTable
    {
        private readonly GridEX _grid;
        internal bool CheckBoxes;
        internal GridEXFilterCondition Filter;

        internal GridEXTable(GridEX grid)
        {
            _grid = grid;
            Columns = new GridEXColumnCollection(this);
            SortKeys = new GridEXSortKeyCollection(this);
            StoredFilters = new GridEXStoredFilterCollection();
        }

        public GridEXColumnCollection Columns { get; }
        public GridEXSortKeyCollection SortKeys { get; }
        public GridEXStoredFilterCollection StoredFilters { get; }
        public InheritableBoolean DynamicFiltering { get; set; }

        public int RowHeight
        {
            get { return _grid.RowTemplateHeight; }
            set { _grid.RowTemplateHeight = value; }
        }

        /// <summary>Shows only the rows whose column value matches the condition; null shows all rows.</summary>
        public void ApplyFilter(GridEXFilterCondition condition)
        {
            Filter = condition;
            _grid.Refetch();
        }

        public void RemoveFilter()
        {
            ApplyFilter(null);
        }

        internal void Changed()
        {
            _grid.Refetch();
        }

        internal void WidthChanged(GridEXColumn column)
        {
            _grid.SetColumnWidth(column);
        }
    }

    public class GridEXColumn
    {
        private int _width = 100;
        private bool _visible = true;
        internal GridEXTable Table;

        public GridEXColumn(string key)
        {
            Key = key;
            DataMember = key;
            Caption = key;
            ValueList = new GridEXValueListItemCollection();
        }

        public string Key { get; set; }
        public string DataMember { get; set; }
        public string Caption { get; set; }
        internal bool Editable { get; set; }
        internal string ColumnType { get; set; } = "Text";
        public GridEXValueListItemCollection ValueList { get; }

        public int Width
        {
            get { return _width; }
            set { _width = value; Table?.WidthChanged(this); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Table?.Changed(); }
        }

        public override string ToString() { return Key; }
    }

    public class GridEXColumnCollection : IEnumerable
    {
        private readonly List<GridEXColumn> _columns = new List<GridEXColumn>();
        private readonly GridEXTable _table;

        internal GridEXColumnCollection(GridEXTable table) { _table = table; }

        public int Count => _columns.Count;
        public GridEXColumn this[int index] => _columns[index];
        public GridEXColumn this[string key] => _columns.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));

        internal void Add(GridEXColumn column) { column.Table = _table; _columns.Add(column); }
        internal void Clear() { _columns.Clear(); }
        public IEnumerator GetEnumerator() { return _columns.GetEnumerator(); }
    }

    public class GridEXValueListItem
    {
        public GridEXValueListItem(object value, string text) { Value = value; Text = text; }
        public object Value { get; }
        public string Text { get; }
        public override string ToString() { return Text; }
    }

    public class GridEXValueListItemCollection : IEnumerable
    {
        internal readonly List<GridEXValueListItem> Items = new List<GridEXValueListItem>();
        public int Count => Items.Count;
        public void Add(object value, string text) { Items.Add(new GridEXValueListItem(value, text)); }
        public void Clear() { Items.Clear(); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        internal string TextOf(object value)
        {
            GridEXValueListItem item = Items.Find(i => Equals(i.Value, value));
            return item?.Text;
        }
    }

    public class GridEXSortKeyCollection
    {
        internal readonly List<string> Keys = new List<string>();
        private readonly GridEXTable _table;

        internal GridEXSortKeyCollection(GridEXTable table) { _table = table; }

        public int Count => Keys.Count;

        /// <summary>Sorts the rows ascending on the column with this key.</summary>
        public void Add(string columnKey) { Keys.Add(columnKey); _table.Changed(); }
        public void Clear() { Keys.Clear(); }
    }

    public class GridEXFilterCondition
    {
        public GridEXFilterCondition(string columnKey, object value) { ColumnKey = columnKey; Value = value; }
        public string ColumnKey { get; }
        public object Value { get; }
    }

    public class GridEXStoredFilter
    {
        public GridEXStoredFilter(string name, GridEXFilterCondition condition) { Name = name; FilterCondition = condition; }
        public string Name { get; }
        public GridEXFilterCondition FilterCondition { get; }
    }

    public class GridEXStoredFilterCollection
    {
        private readonly List<GridEXStoredFilter> _filters = new List<GridEXStoredFilter>();
        public int Count => _filters.Count;
        public GridEXStoredFilter this[int index] => _filters[index];
        public GridEXStoredFilter this[string name] => _filters.Find(f => f.Name == name);
        internal void Add(GridEXStoredFilter filter) { _filters.Add(filter); }
        internal void Clear() { _filters.Clear(); }
    }

    public class GridEXFormatStyle
    {
        public GridEXFormatStyle() { }

        public GridEXFormatStyle(GridEXFormatStyle source)
        {
            if (source == null) return;
            BackColor = source.BackColor;
            ForeColor = source.ForeColor;
            BackColorGradient = source.BackColorGradient;
            BackgroundGradientMode = source.BackgroundGradientMode;
            Appearance = source.Appearance;
            FontBold = source.FontBold;
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColorGradient { get; set; }
        public BackgroundGradientMode BackgroundGradientMode { get; set; }
        public Appearance Appearance { get; set; }
        public TriState FontBold { get; set; }
    }

    public class GridEXEditorsStyle
    {
        public ButtonAppearance ButtonAppearance { get; set; }
    }

    public class GridEXVisualStyleAreas
    {
        public VisualStyle GroupRowsStyle { get; set; }
    }

    public class GridEXCell
    {
        private readonly GridEXRow _row;
        private string _text;

        internal GridEXCell(GridEXRow row, GridEXColumn column, object value)
        {
            _row = row;
            Column = column;
            Value = value;
        }

        public GridEXColumn Column { get; }
        public object Value { get; internal set; }
        public Image Image { get; set; }
        public string ToolTipText { get; set; }

        /// <summary>The shown text: set by the code, else the value list's text for the value, else the value.</summary>
        public string Text
        {
            get
            {
                if (_text != null) return _text;
                string listed = Column.ValueList.TextOf(Value);
                return listed ?? (Value == null ? "" : Convert.ToString(Value));
            }
            set { _text = value; }
        }

        internal bool HasText => _text != null;
    }

    public class GridEXCellCollection : IEnumerable
    {
        internal readonly List<GridEXCell> Cells = new List<GridEXCell>();
        public int Count => Cells.Count;
        public GridEXCell this[int index] => Cells[index];
        public GridEXCell this[string key] => Cells.Find(c => string.Equals(c.Column.Key, key, StringComparison.OrdinalIgnoreCase));
        public IEnumerator GetEnumerator() { return Cells.GetEnumerator(); }
    }

    public class GridEXRow
    {
        private readonly GridEX _grid;
        private bool _checked;

        internal GridEXRow(GridEX grid, object dataRow, int rowIndex)
        {
            _grid = grid;
            DataRow = dataRow;
            RowIndex = rowIndex;
            Cells = new GridEXCellCollection();
        }

        /// <summary>The bound object of this row.</summary>
        public object DataRow { get; }

        /// <summary>The position of the row among the rows shown.</summary>
        public int Position { get; internal set; }

        /// <summary>The index of the row among the rows shown (same as Position: the grid has no group rows).</summary>
        public int RowIndex { get; internal set; }

        public GridEXCellCollection Cells { get; }
        public GridEXTable Table => _grid.RootTable;
        public GridEXRow Parent => null;
        public RowType RowType => RowType.Record;
        public bool Expanded { get; set; }
        public GridEXFormatStyle RowStyle { get; set; }

        public bool IsChecked
        {
            get { return _checked; }
            set { _grid.SetChecked(this, value, false); }
        }

        internal void StoreChecked(bool value) { _checked = value; }
    }

    public class GridEXSelectedItem
    {
        private readonly GridEXRow _row;
        internal GridEXSelectedItem(GridEXRow row) { _row = row; }
        public int Position => _row.Position;
        public GridEXRow GetRow() { return _row; }
    }

    public class GridEXSelectedItemCollection : IEnumerable
    {
        private readonly GridEX _grid;
        internal GridEXSelectedItemCollection(GridEX grid) { _grid = grid; }

        private List<GridEXSelectedItem> Items()
        {
            List<GridEXSelectedItem> items = new List<GridEXSelectedItem>();
            foreach (GridEXRow row in _grid.SelectedRows())
                items.Add(new GridEXSelectedItem(row));
            return items;
        }

        public int Count => _grid.SelectedRows().Count;
        public GridEXSelectedItem this[int index] => Items()[index];
        public void Clear() { _grid.ClearSelection(); }
        public IEnumerator GetEnumerator() { return Items().GetEnumerator(); }
    }

    public class RowActionEventArgs : EventArgs
    {
        public RowActionEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
        public GridEXColumn Column { get; }
    }

    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);

    public class RowCheckStateChangeEventArgs : EventArgs
    {
        public RowCheckStateChangeEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public delegate void RowCheckStateChangeEventHandler(object sender, RowCheckStateChangeEventArgs e);

    public class RowCheckStateChangingEventArgs : CancelEventArgs
    {
        public RowCheckStateChangingEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public delegate void RowCheckStateChangingEventHandler(object sender, RowCheckStateChangingEventArgs e);

    public class RowDragEventArgs : EventArgs
    {
        public RowDragEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public delegate void RowDragEventHandler(object sender, RowDragEventArgs e);
}
