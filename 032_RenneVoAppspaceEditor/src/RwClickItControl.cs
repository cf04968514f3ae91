/*
 * Lets the user edit a RegWin's ClickIt list in a data-bound GridEX grid. Once RegWin is set, the
 * grid shows a wrapper over RegWin.ClickIts. Every add, edit, remove, reorder or path change works
 * on that list and then raises MadeDirty so the host can mark unsaved work. Editing and path
 * comparison start the RegWin scanner before the editor call and stop it afterwards. New and
 * edited items get a distinct ID from ChangeNameIfDuplicate before they are stored. RegWin must be
 * assigned before any command runs, and several commands also need a selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.AccessibleObject;
using RenneVo.Core;
using RenneVo.Core.Hilighting;

namespace RenneVo.AppspaceEditor
{
    public partial class RwClickItControl : UserControl, IRwEditorControl
    {
        private RegWin _regWin;
        /// <summary>
        /// A single highlighter per control, reused by every HilightSelected call.
        /// </summary>
        private readonly HilightManager _hilightManager = new HilightManager();

        public RwClickItControl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The designer wires the drag and formatting events; double-click and selection change
            // are wired here.
            Grid.RowDoubleClick += Grid_RowDoubleClick;
            Grid.SelectionChanged += Grid_SelectionChanged;
        }

        public bool IsRowSelected => Grid.SelectedItems.Count > 0;
        /// <summary>
        /// These use the grid's current row, whereas CanMoveUp and CanMoveDown below use the first
        /// selected item's position.
        /// </summary>
        public bool IsMoveUpPossible => IsRowSelected && Grid.GetRow().Position > 0;
        public bool IsMoveDownPossible => IsRowSelected && Grid.GetRow().Position < Grid.RowCount - 1;

        [Browsable(false)]
        public RegWin RegWin
        {
            set
            {
                _regWin = value;
                if (_regWin != null)
                {
                    // Each non-null assignment rebinds the grid to a fresh wrapper over ClickIts;
                    // assigning null leaves the previous binding in place.
                    Grid.SetDataBinding(new BindableClickItWrapper(_regWin.ClickIts).BindableList, null);
                }
            }
            get { return _regWin; }
        }

        #region IRwEditorControl Members

        public void Clear()
        {
        }
        public event EventHandler MadeDirty;
        public event EventHandler SelectedClickItChanged;

        public void CopySelectedPathToClipboard()
        {
            // With nothing selected the clipboard is left untouched.
            if (Grid.SelectedItems.Count == 0) return;
            Clipboard.SetDataObject(((ClickIt) Grid.SelectedItems[0].GetRow().DataRow).Path);
        }

        public void Add()
        {
            // The scanner runs only while the editor is open; a null result from Edit means the
            // user produced nothing and the list is left as it was.
            RegWin.Scanner.Start(RegWin);
            // The blank item is handed to the editor bound to the collection and is also the item
            // the duplicate check ignores; since it is not in the list, every existing ID counts
            // as a clash.
            var oldClickIt = new ClickIt {BoundToCollection = RegWin.ClickIts};
            var newClickIt = ClickItEditor.Edit(RegWin, oldClickIt);
            RegWin.Scanner.Stop();
            if (newClickIt != null)
            {
                ChangeNameIfDuplicate(newClickIt, oldClickIt);
                newClickIt.BoundToCollection = null;
                RegWin.ClickIts.Add(newClickIt);
                // The appended item is the last row, so it becomes the current row.
                Grid.Row = Grid.RowCount - 1;
                if (MadeDirty != null) MadeDirty(this, EventArgs.Empty);
            }
        }

        private void Grid_FormattingRow(object sender, RowLoadEventArgs e)
        {
        }

        public void EditSelected()
        {
            if (Grid.SelectedItems.Count == 0) return;
            RegWin.Scanner.Start(RegWin);
            var oldClickIt = Grid.SelectedItems[0].GetRow().DataRow as ClickIt;
            var newClickIt = ClickItEditor.Edit(RegWin, oldClickIt);
            RegWin.Scanner.Stop();
            if (newClickIt != null)
            {
                // The edited item itself is ignored so its unchanged ID does not clash with
                // itself; the new values are then copied into the existing instance, so the grid
                // keeps the same bound object, and Refetch reloads it.
                ChangeNameIfDuplicate(newClickIt, oldClickIt);
                oldClickIt.CopyFrom(newClickIt);
                Grid.Refetch();
                if (MadeDirty != null) MadeDirty(this, EventArgs.Empty);
            }
        }

        public void SwitchToPathView()
        {
            Grid.SuspendLayout();
            foreach (GridEXColumn column in Grid.RootTable.Columns)
            {
                // Path view shows only Path and ID, with ID narrowed to 40; the default view below
                // shows every column except Path.
                if (column.Caption == "Path" || column.Caption == "ID") column.Visible = true;
                else column.Visible = false;
            }
            Grid.RootTable.Columns["ID"].Width = 40;
            Grid.ResumeLayout();
        }

        public void SwitchToDefaultView()
        {
            Grid.SuspendLayout();
            foreach (GridEXColumn column in Grid.RootTable.Columns)
            {
                column.Visible = column.Caption != "Path";
            }
            Grid.ResumeLayout();
        }

        public void RemoveSelected()
        {
            if (Grid.SelectedItems.Count == 0) return;
            var clickIt = Grid.SelectedItems[0].GetRow().DataRow as ClickIt;
            RegWin.ClickIts.Remove(clickIt);
            if (MadeDirty != null) MadeDirty(this, EventArgs.Empty);
        }

        public void SelectLastClickIt()
        {
            Grid.Row = Grid.RowCount - 1;
        }

        public bool CanMoveUp => Grid.SelectedItems.Count > 0 && Grid.SelectedItems[0].Position > 0;
        public bool CanMoveDown => Grid.SelectedItems.Count > 0 && Grid.SelectedItems[0].Position < Grid.RowCount - 1;

        public void MoveSelectedUp()
        {
            MoveSelected(MoveDirection.Up);
        }

        public void MoveSelectedDown()
        {
            MoveSelected(MoveDirection.Down);
        }

        /// <summary>
        /// The values are the index offset MoveSelected adds when reinserting.
        /// </summary>
        private enum MoveDirection
        {
            Up = -1,
            Down = 1
        }

        private void MoveSelected(MoveDirection direction)
        {
            // SelectedItems[0] is read without a count check, so a row must be selected.
            var clickIt = Grid.SelectedItems[0].GetRow().DataRow as ClickIt;
            var index = RegWin.ClickIts.IndexOf(clickIt);
            if (direction == MoveDirection.Up && index == 0) return;
            if (direction == MoveDirection.Down && index == RegWin.ClickIts.Count - 1) return;
            RegWin.ClickIts.Remove(clickIt);
            // Example: moving up from index 3 removes the item and reinserts it at 2; moving down
            // from 3 removes it and reinserts it at 4, after the item that slid down to 3, so the
            // two swap places.
            RegWin.ClickIts.Insert(index + (int) direction, clickIt);
            Grid.Refetch();
            // After Refetch the selection is cleared and the moved item's row is found by its data
            // object, made current and scrolled into view.
            Grid.SelectedItems.Clear();
            var gridEXRow = Grid.GetRow(clickIt);
            Grid.Row = gridEXRow.Position;
            Grid.EnsureVisible(gridEXRow.Position);
        }

        private void Grid_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            if (Grid.SelectedItems.Count > 0) EditSelected();
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectedClickItChanged != null) SelectedClickItChanged(this, EventArgs.Empty);
        }

        public void ComparePathSelected()
        {
            // Scan refreshes IsAvailable; when the window is unavailable the user is told and no
            // scanner is started.
            RegWin.Scan();
            if (!RegWin.IsAvailable)
            {
                SlideUpMessageBox.ShowMessageRight("RegWin is not available - Compare cancelled.");
                return;
            }
            RegWin.Scanner.Start(RegWin);
            // The finally block stops the scanner even when the comparison throws.
            try
            {
                var clickIt = Grid.SelectedItems[0].GetRow().DataRow as ClickIt;
                if (clickIt != null)
                {
                    // A null result leaves the path unchanged; the caption passed is "ClickIt->"
                    // followed by the ID.
                    var newPath = PathCompareEditor.Compare(RegWin, clickIt.Path, "ClickIt->" + clickIt.ID, true);
                    if (newPath != null)
                    {
                        clickIt.Path = newPath;
                        Grid.Refresh();
                        if (MadeDirty != null) MadeDirty(this, EventArgs.Empty);
                    }
                }
            }
            finally
            {
                RegWin.Scanner.Stop();
            }
        }

        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetType() == typeof (int) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void Grid_RowDrag(object sender, RowDragEventArgs e)
        {
            // Starts a move drag whose data is the integer 1.
            DoDragDrop(1, DragDropEffects.Move);
        }

        private void ChangeNameIfDuplicate(PathProvider clickIt, ClickIt ignoreClickIt)
        {
            ChangeNameIfDuplicate(clickIt, ignoreClickIt, 2);
        }

        /// <summary>
        /// Example: with "Button1" in the list, a new "Button1" at index 2 loses its trailing "1"
        /// and becomes "Button2"; if "Button2" also exists, the recursive call with 3 strips "2"
        /// and yields "Button3". An ID without the expected trailing number just has the number
        /// appended, so "Button" becomes "Button2".
        /// </summary>
        private void ChangeNameIfDuplicate(PathProvider clickIt, ClickIt ignoreClickIt, int startingIndex)
        {
            // An empty list can hold no clash.
            if (RegWin.ClickIts.Count == 0) return;
            foreach (ClickIt existingClickIt in RegWin.ClickIts)
            {
                if (clickIt.ID == existingClickIt.ID && existingClickIt != ignoreClickIt)
                {
                    // ID is gonna coincide with another ID. Let's change it.
                    string lastDigit = (startingIndex - 1).ToString();
                    string part = clickIt.ID;
                    if (clickIt.ID.EndsWith(lastDigit))
                        part = clickIt.ID.Substring(0, clickIt.ID.Length - lastDigit.Length);
                    clickIt.ID = string.Format("{0}{1}", part, startingIndex);
                    ChangeNameIfDuplicate(clickIt, ignoreClickIt, startingIndex + 1);
                }
            }
        }

        public void HilightSelected()
        {
            RegWin.Scan();
            if (!RegWin.IsAvailable)
            {
                SlideUpMessageBox.ShowMessageRight("RegWin is not available - Hilight cancelled.");
                return;
            }
            // The window comes to the front before the selected item's rectangle is highlighted;
            // SelectedItems[0] is read unchecked, so a row must be selected.
            RegWin.BringToFront();
            var clickIt = Grid.SelectedItems[0].GetRow().DataRow as ClickIt;
            if (clickIt != null) _hilightManager.Hilight(clickIt.GetRectangle());
        }
        #endregion
    }
}
