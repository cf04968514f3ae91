// Stand-in for the Janus GridEX grid control (Janus.Windows.GridEX.GridEX): a user control hosting a DataGridView
// (so that focus and ActiveControl are the grid's). It shows
// the rows of the object bound with SetDataBinding/DataSource (any list, DataTable/DataView or IListSource), in the
// columns of its DesignTimeLayout (see GridEXLayout) or, without one, a column per public property; it raises the
// loading, selection, double-click, check, drag, link/button, drop-down and edit events the suite's code handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEX : UserControl, ISupportInitialize
    {
        private const string CheckColumnName = "__checked";
        private readonly DataGridView _view;
        private object _dataSource;
        private IBindingList _watched;
        private string _dataMember;
        private GridEXLayout _layout;
        private bool _autoColumns;
        private bool _filling;
        private bool _quiet;
        private int _pendingRow = -1;
        private List<GridEXRow> _rows = new List<GridEXRow>();
        private PropertyDescriptorCollection _properties;
        private InheritableBoolean _columnHeaders = InheritableBoolean.True;
        private GridLines _gridLines = GridLines.Both;
        private BorderStyle _borderStyle = BorderStyle.Default;
        private Point _dragStart;
        private GridEXRow _dragRow;

        public GridEX()
        {
            RootTable = new GridEXTable(this);
            SelectedItems = new GridEXSelectedItemCollection(this);
            _view = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AllowUserToOrderColumns = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                BackgroundColor = SystemColors.Window,
                BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle,
                ShowCellToolTips = true,
            };
            Controls.Add(_view);
            _view.SelectionChanged += (s, e) => { if (!_filling && !_quiet) OnSelectionChanged(EventArgs.Empty); };
            _view.CellDoubleClick += View_CellDoubleClick;
            _view.CellContentClick += View_CellContentClick;
            _view.CellBeginEdit += View_CellBeginEdit;
            _view.CellValueChanged += View_CellValueChanged;
            _view.CellPainting += View_CellPainting;
            _view.DataError += (s, e) => e.ThrowException = false;
            _view.Scroll += (s, e) => Scroll?.Invoke(this, EventArgs.Empty);
            _view.Click += (s, e) => OnClick(e);
            _view.DoubleClick += (s, e) => OnDoubleClick(e);
            _view.MouseDown += View_MouseDown;
            _view.MouseMove += View_MouseMove;
            _view.MouseUp += (s, e) => OnMouseUp(e);
            _view.MouseClick += (s, e) => OnMouseClick(e);
            _view.MouseLeave += (s, e) => OnMouseLeave(e);
            _view.KeyDown += (s, e) => OnKeyDown(e);
            _view.KeyUp += (s, e) => OnKeyUp(e);
            _view.KeyPress += (s, e) => OnKeyPress(e);
            _view.DragEnter += (s, e) => OnDragEnter(e);
            _view.DragOver += (s, e) => OnDragOver(e);
            _view.DragDrop += (s, e) => OnDragDrop(e);
            _view.DragLeave += (s, e) => OnDragLeave(e);
        }

        #region events

        public event EventHandler SelectionChanged;
        public event RowLoadEventHandler LoadingRow;
        public event RowLoadEventHandler FormattingRow;
        public event RowActionEventHandler RowDoubleClick;
        public event RowDragEventHandler RowDrag;
        public event RowCheckStateChangeEventHandler RowCheckStateChanged;
        public event RowCheckStateChangingEventHandler RowCheckStateChanging;
        public event ColumnActionEventHandler ColumnButtonClick;
        public event ColumnActionEventHandler LinkClicked;
        public event ColumnActionEventHandler DropDown;
        public event EventHandler LayoutLoad;
        public event EventHandler RecordUpdated;
        public event EventHandler RowCountChanged;
        public new event EventHandler Scroll;

        protected virtual void OnSelectionChanged(EventArgs e) { SelectionChanged?.Invoke(this, e); }

        #endregion

        #region settings the code makes (look only, unless said)

        public VisualStyle VisualStyle { get; set; }
        public ThemedArea ThemedAreas { get; set; }
        public bool GroupByBoxVisible { get; set; }
        public HideSelection HideSelection { get; set; }
        public CellToolTip CellToolTip { get; set; }
        public FocusStyle FocusStyle { get; set; }
        public bool AllowColumnDrag { get; set; }
        public bool AutomaticSort { get; set; }
        public InheritableBoolean AllowDelete { get; set; }
        public InheritableBoolean ColumnSetHeaders { get; set; }
        public InheritableBoolean ExpandableGroups { get; set; }
        public bool EmptyRows { get; set; }
        public GroupRowVisualStyle GroupRowVisualStyle { get; set; }
        public int GroupIndent { get; set; }
        public int Indent { get; set; }
        public bool Hierarchical { get; set; }
        public Color FlatBorderColor { get; set; }
        public Color BlendColor { get; set; }
        public EnterKeyBehavior EnterKeyBehavior { get; set; }
        public TabKeyBehavior TabKeyBehavior { get; set; }
        public GridEXFormatStyle RowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle SelectedFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle SelectedInactiveFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle GroupRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle GroupByBoxFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXEditorsStyle EditorsControlStyle { get; } = new GridEXEditorsStyle();
        public GridEXVisualStyleAreas VisualStyleAreas { get; } = new GridEXVisualStyleAreas();

        /// <summary>True: the columns share the grid's width.</summary>
        public bool ColumnAutoResize
        {
            get { return _view.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; }
            set { _view.AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        public InheritableBoolean ColumnHeaders
        {
            get { return _columnHeaders; }
            set { _columnHeaders = value; _view.ColumnHeadersVisible = value != InheritableBoolean.False; }
        }

        public GridLines GridLines
        {
            get { return _gridLines; }
            set
            {
                _gridLines = value;
                _view.CellBorderStyle = value == GridLines.None ? DataGridViewCellBorderStyle.None
                    : value == GridLines.Horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                    : value == GridLines.Vertical ? DataGridViewCellBorderStyle.SingleVertical
                    : DataGridViewCellBorderStyle.Single;
            }
        }

        public Color GridLineColor
        {
            get { return _view.GridColor; }
            set { _view.GridColor = value; }
        }

        public new BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; _view.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; _view.BackgroundColor = value; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; _view.AllowDrop = value; }
        }

        /// <summary>EditOn starts editing the current cell (when its column is editable).</summary>
        public EditMode EditMode
        {
            get { return _view.IsCurrentCellInEditMode ? EditMode.EditOn : EditMode.EditOff; }
            set
            {
                if (value == EditMode.EditOn) _view.BeginEdit(true);
                else _view.EndEdit();
            }
        }

        internal int RowTemplateHeight
        {
            get { return _view.RowTemplate.Height; }
            set { _view.RowTemplate.Height = value; foreach (DataGridViewRow r in _view.Rows) r.Height = value; }
        }

        #endregion

        #region layout and binding

        public GridEXTable RootTable { get; }

        public GridEXLayout DesignTimeLayout
        {
            get { return _layout; }
            set
            {
                _layout = value;
                _layout?.ApplyTo(RootTable);
                _autoColumns = false;
                LayoutLoad?.Invoke(this, EventArgs.Empty);
                if (_dataSource != null) Refetch();
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { SetDataBinding(value, _dataMember); }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { SetDataBinding(_dataSource, value); }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            _dataSource = dataSource;
            _dataMember = dataMember ?? "";
            _pendingRow = -1;
            if (_watched != null) _watched.ListChanged -= Source_ListChanged;
            _watched = BoundList() as IBindingList;
            if (_watched != null) _watched.ListChanged += Source_ListChanged;
            Refetch();
        }

        /// <summary>Reads the rows again from the bound source and shows them.</summary>
        public void Refetch()
        {
            if (_filling) return;
            int oldCount = _rows.Count;
            int oldPosition = Row;
            Dictionary<object, bool> wasChecked = new Dictionary<object, bool>();
            foreach (GridEXRow r in _rows)
                if (r.IsChecked && r.DataRow != null && !wasChecked.ContainsKey(r.DataRow)) wasChecked[r.DataRow] = true;

            _filling = true;
            try
            {
                IEnumerable list = null;
                _properties = null;
                if (_dataSource != null)
                {
                    list = BoundList() as IEnumerable;
                    _properties = ItemProperties(list);
                }
                if (RootTable.Columns.Count == 0 || _autoColumns)
                    MakeColumnsFromProperties();
                BuildViewColumns();

                List<GridEXRow> rows = new List<GridEXRow>();
                if (list != null)
                    foreach (object item in list)
                    {
                        GridEXRow row = new GridEXRow(this, item, rows.Count);
                        foreach (GridEXColumn column in RootTable.Columns)
                            row.Cells.Cells.Add(new GridEXCell(row, column, ValueOf(item, column)));
                        if (Passes(row)) rows.Add(row);
                    }
                SortRows(rows);
                for (int i = 0; i < rows.Count; i++)
                {
                    rows[i].Position = rows[i].RowIndex = i;
                    rows[i].StoreChecked(rows[i].DataRow != null && wasChecked.ContainsKey(rows[i].DataRow));
                }
                _rows = rows;

                _view.Rows.Clear();
                ApplyGridStyles();
                foreach (GridEXRow row in rows)
                {
                    LoadingRow?.Invoke(this, new RowLoadEventArgs(row));
                    FormattingRow?.Invoke(this, new RowLoadEventArgs(row));
                    int index = _view.Rows.Add();
                    ShowRow(_view.Rows[index], row);
                }
            }
            finally
            {
                _filling = false;
            }

            int target = _pendingRow >= 0 ? _pendingRow : Math.Min(oldPosition, _rows.Count - 1);
            _pendingRow = -1;
            if (oldCount != _rows.Count) RowCountChanged?.Invoke(this, EventArgs.Empty);
            MoveTo(target);
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>The list the grid shows: the source (or its IListSource list), or its DataMember property.</summary>
        private object BoundList()
        {
            object source = _dataSource is IListSource ls ? ls.GetList() : _dataSource;
            if (!string.IsNullOrEmpty(_dataMember) && source != null)
            {
                PropertyDescriptor member = ItemProperties(source as IEnumerable)?.Find(_dataMember, true) ?? TypeDescriptor.GetProperties(source).Find(_dataMember, true);
                object owner = member != null && member.ComponentType.IsInstanceOfType(source) ? source : (source as IList)?.Count > 0 ? ((IList)source)[0] : source;
                source = member?.GetValue(owner);
                if (source is IListSource inner) source = inner.GetList();
            }
            return source;
        }

        private static PropertyDescriptorCollection ItemProperties(IEnumerable list)
        {
            if (list == null) return null;
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            Type itemType = null;
            foreach (Type i in list.GetType().GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)) { itemType = i.GetGenericArguments()[0]; break; }
            if (itemType == null || itemType == typeof(object))
                foreach (System.Reflection.PropertyInfo p in list.GetType().GetProperties())
                    if (p.Name == "Item" && p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType == typeof(int) && p.PropertyType != typeof(object))
                        itemType = p.PropertyType;
            if (itemType == null || itemType == typeof(object))
                foreach (object item in list) { if (item != null) itemType = item.GetType(); break; }
            return itemType == null ? null : TypeDescriptor.GetProperties(itemType);
        }

        /// <summary>A bound IBindingList that changes is shown again.</summary>
        private void Source_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (_filling || e.ListChangedType == ListChangedType.ItemChanged) return;
            if (InvokeRequired) BeginInvoke(new Action(Refetch));
            else Refetch();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _view.Focus();
        }

        private void MakeColumnsFromProperties()
        {
            RootTable.Columns.Clear();
            _autoColumns = true;
            if (_properties == null) return;
            foreach (PropertyDescriptor p in _properties)
                if (p.IsBrowsable && !typeof(IList).IsAssignableFrom(p.PropertyType))
                    RootTable.Columns.Add(new GridEXColumn(p.Name) { Caption = p.DisplayName, Editable = false });
        }

        private void BuildViewColumns()
        {
            _view.Columns.Clear();
            if (RootTable.CheckBoxes)
                _view.Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumnName, HeaderText = "", Width = 24, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            foreach (GridEXColumn column in RootTable.Columns)
            {
                if (!column.Visible) continue;
                DataGridViewColumn c;
                switch (column.ColumnType)
                {
                    case "Link": c = new DataGridViewLinkColumn(); break;
                    case "Button": c = new DataGridViewButtonColumn(); break;
                    case "CheckBox": c = new DataGridViewCheckBoxColumn(); break;
                    case "DropDown": c = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing }; break;
                    default: c = new DataGridViewTextBoxColumn(); break;
                }
                c.Name = column.Key;
                c.HeaderText = column.Caption;
                c.Width = column.Width;
                c.FillWeight = Math.Max(1, column.Width);
                c.Tag = column;
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.ReadOnly = !column.Editable;
                _view.Columns.Add(c);
            }
        }

        internal void SetColumnWidth(GridEXColumn column)
        {
            if (_view.Columns.Contains(column.Key)) _view.Columns[column.Key].Width = column.Width;
        }

        private object ValueOf(object item, GridEXColumn column)
        {
            PropertyDescriptor p = _properties?.Find(column.DataMember ?? column.Key, true);
            if (p == null || item == null) return null;
            try { return p.GetValue(item); }
            catch (Exception) { return null; }
        }

        private bool Passes(GridEXRow row)
        {
            GridEXFilterCondition filter = RootTable.Filter;
            if (filter == null) return true;
            GridEXCell cell = row.Cells[filter.ColumnKey];
            return cell != null && string.Equals(Convert.ToString(cell.Value), Convert.ToString(filter.Value), StringComparison.OrdinalIgnoreCase);
        }

        private void SortRows(List<GridEXRow> rows)
        {
            List<string> keys = RootTable.SortKeys.Keys;
            if (keys.Count == 0) return;
            List<GridEXRow> sorted = new List<GridEXRow>(rows);
            Comparison<GridEXRow> compare = (a, b) =>
            {
                foreach (string key in keys)
                {
                    object x = a.Cells[key]?.Value, y = b.Cells[key]?.Value;
                    int c = x is string || y is string
                        ? string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCultureIgnoreCase)
                        : Comparer.Default.Compare(x, y);
                    if (c != 0) return c;
                }
                return a.RowIndex.CompareTo(b.RowIndex);
            };
            sorted.Sort(compare);
            rows.Clear();
            rows.AddRange(sorted);
        }

        private void ApplyGridStyles()
        {
            DataGridViewCellStyle style = _view.DefaultCellStyle;
            if (!RowFormatStyle.BackColor.IsEmpty) style.BackColor = RowFormatStyle.BackColor;
            if (!RowFormatStyle.ForeColor.IsEmpty) style.ForeColor = RowFormatStyle.ForeColor;
            if (!SelectedFormatStyle.BackColor.IsEmpty) style.SelectionBackColor = SelectedFormatStyle.BackColor;
            if (!SelectedFormatStyle.ForeColor.IsEmpty) style.SelectionForeColor = SelectedFormatStyle.ForeColor;
        }

        private void ShowRow(DataGridViewRow viewRow, GridEXRow row)
        {
            viewRow.Tag = row;
            foreach (DataGridViewColumn c in _view.Columns)
            {
                DataGridViewCell viewCell = viewRow.Cells[c.Index];
                if (c.Name == CheckColumnName) { viewCell.Value = row.IsChecked; continue; }
                GridEXCell cell = row.Cells[c.Name];
                if (c is DataGridViewCheckBoxColumn) viewCell.Value = cell.Value is bool b && b;
                else if (c is DataGridViewComboBoxColumn combo)
                {
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)viewCell;
                    comboCell.Items.Clear();
                    comboCell.Items.Add(cell.Text);
                    viewCell.Value = cell.Text;
                }
                else viewCell.Value = cell.Text;
                viewCell.ToolTipText = cell.ToolTipText ?? "";
            }
            GridEXFormatStyle rs = row.RowStyle;
            if (rs != null)
            {
                if (!rs.BackColor.IsEmpty) viewRow.DefaultCellStyle.BackColor = rs.BackColor;
                if (!rs.ForeColor.IsEmpty) viewRow.DefaultCellStyle.ForeColor = rs.ForeColor;
                if (rs.FontBold == TriState.True) viewRow.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            }
        }

        #endregion

        #region rows

        public int RowCount => _rows.Count;
        public int RecordCount => _rows.Count;

        public GridEXSelectedItemCollection SelectedItems { get; }

        /// <summary>The position of the current row; -1 when there is none. Set during loading, it is applied once all
        /// rows are loaded.</summary>
        public int Row
        {
            get { return _filling ? _pendingRow : (_view.CurrentCell == null ? -1 : _view.CurrentCell.RowIndex); }
            set
            {
                if (_filling) { _pendingRow = value; return; }
                if (MoveTo(value)) OnSelectionChanged(EventArgs.Empty);
            }
        }

        /// <summary>Makes the row current and the only one selected; true when that changed anything.</summary>
        private bool MoveTo(int value)
        {
            if (value < 0 || value >= _view.Rows.Count || _view.Columns.Count == 0) return false;
            if (_view.CurrentCell != null && _view.CurrentCell.RowIndex == value && _view.SelectedRows.Count == 1 && _view.Rows[value].Selected) return false;
            int column = _view.CurrentCell != null ? _view.CurrentCell.ColumnIndex : FirstVisibleColumn();
            _quiet = true;
            try
            {
                _view.CurrentCell = _view.Rows[value].Cells[column];
                _view.ClearSelection();
                _view.Rows[value].Selected = true;
            }
            finally { _quiet = false; }
            return true;
        }

        /// <summary>The current column, counted among the shown columns. A move within the row raises no SelectionChanged,
        /// which Janus raises for a change of the selected rows.</summary>
        public int Col
        {
            get { return _view.CurrentCell == null ? -1 : _view.CurrentCell.ColumnIndex; }
            set
            {
                if (_view.CurrentCell == null || value < 0 || value >= _view.Columns.Count) return;
                _quiet = true;
                try { _view.CurrentCell = _view.Rows[_view.CurrentCell.RowIndex].Cells[value]; }
                finally { _quiet = false; }
            }
        }

        private int FirstVisibleColumn()
        {
            foreach (DataGridViewColumn c in _view.Columns)
                if (c.Visible) return c.Index;
            return 0;
        }

        public GridEXRow GetRow()
        {
            int row = Row;
            return row >= 0 && row < _rows.Count ? _rows[row] : null;
        }

        public GridEXRow GetRow(int position)
        {
            return position >= 0 && position < _rows.Count ? _rows[position] : null;
        }

        /// <summary>The row showing this bound object, or null.</summary>
        public GridEXRow GetRow(object dataRow)
        {
            return _rows.Find(r => Equals(r.DataRow, dataRow));
        }

        public GridEXRow[] GetRows() { return _rows.ToArray(); }

        public GridEXRow[] GetCheckedRows() { return _rows.FindAll(r => r.IsChecked).ToArray(); }

        internal List<GridEXRow> SelectedRows()
        {
            List<GridEXRow> rows = new List<GridEXRow>();
            foreach (DataGridViewRow r in _view.Rows)
                if (r.Selected && r.Tag is GridEXRow row) rows.Add(row);
            return rows;
        }

        internal void ClearSelection() { _view.ClearSelection(); }

        internal void SetChecked(GridEXRow row, bool value, bool byUser)
        {
            if (byUser)
            {
                RowCheckStateChangingEventArgs changing = new RowCheckStateChangingEventArgs(row);
                RowCheckStateChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
            }
            row.StoreChecked(value);
            if (RootTable.CheckBoxes && row.Position < _view.Rows.Count && _view.Rows[row.Position].Tag == row)
                _view.Rows[row.Position].Cells[CheckColumnName].Value = value;
            if (byUser) RowCheckStateChanged?.Invoke(this, new RowCheckStateChangeEventArgs(row));
        }

        /// <summary>Removes the selected rows' objects from the bound list (when deleting is allowed).</summary>
        public void Delete()
        {
            if (AllowDelete == InheritableBoolean.False) return;
            IList list = BoundList() as IList;
            if (list == null || list.IsReadOnly || list.IsFixedSize) return;
            List<GridEXRow> rows = SelectedRows();
            if (rows.Count == 0 && GetRow() != null) rows.Add(GetRow());
            foreach (GridEXRow row in rows) list.Remove(row.DataRow);
            Refetch();
        }

        public void CancelCurrentEdit() { _view.CancelEdit(); _view.EndEdit(); }

        public void CollapseRecords() { foreach (GridEXRow r in _rows) r.Expanded = false; }

        public void AutoSizeColumns()
        {
            if (!ColumnAutoResize) _view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public void EnsureVisible(int position)
        {
            if (position < 0 || position >= _view.Rows.Count) return;
            if (!_view.Rows[position].Displayed) _view.FirstDisplayedScrollingRowIndex = position;
        }

        public GridArea HitTest() { Point p = PointToClient(Cursor.Position); return HitTest(p.X, p.Y); }

        public GridArea HitTest(int x, int y)
        {
            DataGridView.HitTestInfo hit = _view.HitTest(x, y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell: return GridArea.Row;
                case DataGridViewHitTestType.ColumnHeader: return GridArea.ColumnHeader;
                case DataGridViewHitTestType.RowHeader: return GridArea.RecordHeader;
                default: return GridArea.Nowhere;
            }
        }

        public int RowPositionFromPoint() { Point p = PointToClient(Cursor.Position); return RowPositionFromPoint(p.X, p.Y); }

        public int RowPositionFromPoint(int x, int y) { return _view.HitTest(x, y).RowIndex; }

        #endregion

        #region view events

        private GridEXRow RowAt(int index)
        {
            return index >= 0 && index < _view.Rows.Count ? _view.Rows[index].Tag as GridEXRow : null;
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            GridEXRow row = RowAt(e.RowIndex);
            if (row != null) RowDoubleClick?.Invoke(this, new RowActionEventArgs(row));
        }

        private void View_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            GridEXRow row = RowAt(e.RowIndex);
            if (row == null || e.ColumnIndex < 0) return;
            DataGridViewColumn c = _view.Columns[e.ColumnIndex];
            if (c.Name == CheckColumnName) { SetChecked(row, !row.IsChecked, true); return; }
            if (c is DataGridViewLinkColumn) LinkClicked?.Invoke(this, new ColumnActionEventArgs((GridEXColumn)c.Tag));
            else if (c is DataGridViewButtonColumn) ColumnButtonClick?.Invoke(this, new ColumnActionEventArgs((GridEXColumn)c.Tag));
        }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewColumn c = _view.Columns[e.ColumnIndex];
            if (!(c is DataGridViewComboBoxColumn)) return;
            GridEXColumn column = (GridEXColumn)c.Tag;
            DropDown?.Invoke(this, new ColumnActionEventArgs(column));
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)_view.Rows[e.RowIndex].Cells[e.ColumnIndex];
            object current = cell.Value;
            cell.Items.Clear();
            foreach (GridEXValueListItem item in column.ValueList) cell.Items.Add(item.Text);
            if (current != null && !cell.Items.Contains(current)) cell.Items.Add(current);
        }

        /// <summary>Writes an edited cell back to the bound object's property and raises RecordUpdated, when its value changed
        /// (Mono's grid reports one at the end of every edit, for an equal value too).</summary>
        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling) return;
            GridEXRow row = RowAt(e.RowIndex);
            if (row == null || e.ColumnIndex < 0 || !(_view.Columns[e.ColumnIndex].Tag is GridEXColumn column)) return;
            object shown = _view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            object value = shown;
            foreach (GridEXValueListItem item in column.ValueList)
                if (item.Text == Convert.ToString(shown)) { value = item.Value; break; }
            PropertyDescriptor p = _properties?.Find(column.DataMember ?? column.Key, true);
            if (p != null && !p.IsReadOnly)
            {
                if (value != null && !p.PropertyType.IsInstanceOfType(value) && p.Converter.CanConvertFrom(value.GetType()))
                    value = p.Converter.ConvertFrom(value);
                if (Equals(p.GetValue(row.DataRow), value)) return;
                p.SetValue(row.DataRow, value);
            }
            GridEXCell cell = row.Cells[column.Key];
            cell.Value = value;
            cell.Text = null;
            RecordUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridEXRow row = RowAt(e.RowIndex);
            if (row == null || e.ColumnIndex < 0) return;
            GridEXCell cell = row.Cells[_view.Columns[e.ColumnIndex].Name];
            if (cell?.Image == null) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            Image image = cell.Image;
            int size = Math.Min(image.Height, e.CellBounds.Height - 2);
            e.Graphics.DrawImage(image, e.CellBounds.X + 2, e.CellBounds.Y + (e.CellBounds.Height - size) / 2, size, size);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            Rectangle text = new Rectangle(e.CellBounds.X + size + 4, e.CellBounds.Y, e.CellBounds.Width - size - 4, e.CellBounds.Height);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, text,
                selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            _dragRow = RowAt(_view.HitTest(e.X, e.Y).RowIndex);
            _dragStart = e.Location;
            OnMouseDown(e);
        }

        /// <summary>Raises RowDrag once the pointer leaves the drag rectangle with the left button held on a row.</summary>
        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragRow != null && e.Button == MouseButtons.Left)
            {
                Size d = SystemInformation.DragSize;
                if (Math.Abs(e.X - _dragStart.X) > d.Width / 2 || Math.Abs(e.Y - _dragStart.Y) > d.Height / 2)
                {
                    GridEXRow row = _dragRow;
                    _dragRow = null;
                    RowDrag?.Invoke(this, new RowDragEventArgs(row));
                }
            }
            OnMouseMove(e);
        }

        #endregion

        public void BeginInit() { }
        public void EndInit() { }
    }
}
