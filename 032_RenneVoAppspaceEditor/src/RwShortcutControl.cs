/*
 * Gives the user a grid editor for a RegWin's Shortcuts list, shown through a GridEX grid bound to
 * a wrapper over RegWin.Shortcuts. Creating, editing, deleting, reordering and path comparison all
 * change that list and then raise MadeDirty. Around each editor call the RegWin scanner is started
 * first and stopped after. ChangeNameIfDuplicate gives each new or edited shortcut a distinct ID
 * before it is stored. RegWin has to be set before any command is used, and the commands that act
 * on the selection read its first item.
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
    public partial class RwShortcutControl : UserControl, IRwEditorControl
    {
        private RegWin _regWin;
        /// <summary>
        /// Kept for the life of the control and used by each HilightSelected call.
        /// </summary>
        private readonly HilightManager _hilightManager = new HilightManager();

        public RwShortcutControl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Grid.RowDoubleClick += Grid_RowDoubleClick;
            // Drag and formatting handlers come from the designer; these two events are subscribed
            // here.
            Grid.SelectionChanged += Grid_SelectionChanged;
        }

        public bool IsRowSelected => Grid.SelectedItems.Count > 0;
        /// <summary>
        /// Current-row based; CanMoveUp and CanMoveDown further down test the first selected item
        /// instead.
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
                    // A fresh wrapper is bound on every non-null assignment; a null value leaves
                    // the grid on its old binding.
                    Grid.SetDataBinding(new BindableRwEventWrapper(_regWin.Shortcuts).BindableList, null);
                }
            }
            get { return _regWin; }
        }

        #region IRwEditorControl Members

        public void Clear()
        {
        }

        public event EventHandler MadeDirty;
        public event EventHandler SelectedShortcutChanged;

        public void CopySelectedPathToClipboard()
        {
            // Does nothing when no row is selected.
            if (Grid.SelectedItems.Count == 0) return;
            Clipboard.SetDataObject(((RwEventShortcut) Grid.SelectedItems[0].GetRow().DataRow).Path);
        }

        public void New()
        {
            // The scanner is active only while ShortcutEditor is open; when Edit returns null
            // nothing is added.
            RegWin.Scanner.Start(RegWin);
            // This blank shortcut is given to the editor with the collection attached and is the
            // item the duplicate check skips; as it is not in the list, no existing entry is
            // skipped.
            var oldShortcut = new RwEventShortcut {BoundToCollection = RegWin.Shortcuts};
            var newShortcut = ShortcutEditor.Edit(RegWin, oldShortcut);
            RegWin.Scanner.Stop();
            if (newShortcut != null)
            {
                ChangeNameIfDuplicate(newShortcut, oldShortcut);
                newShortcut.BoundToCollection = null;
                RegWin.Shortcuts.Add(newShortcut);
                // Add appends, so the new shortcut is the last row and is made current.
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
            var oldShortcut = Grid.SelectedItems[0].GetRow().DataRow as RwEventShortcut;
            var newShortcut = ShortcutEditor.Edit(RegWin, oldShortcut);
            RegWin.Scanner.Stop();
            if (newShortcut != null)
            {
                // Skipping the original keeps its own ID from counting as a duplicate; CopyFrom
                // writes the edited values into the bound instance, and Refetch reloads the grid.
                ChangeNameIfDuplicate(newShortcut, oldShortcut);
                oldShortcut.CopyFrom(newShortcut);
                Grid.Refetch();
                if (MadeDirty != null) MadeDirty(this, EventArgs.Empty);
            }
        }

        public void SwitchToPathView()
        {
            Grid.SuspendLayout();
            foreach (GridEXColumn column in Grid.RootTable.Columns)
            {
                // Only Path and ID stay visible here, ID at width 40; SwitchToDefaultView reverses
                // this by hiding just Path.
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
                if (column.Caption == "Path")
                    column.Visible = false;
                else
                    column.Visible = true;
            }
            Grid.ResumeLayout();
        }

        public void RemoveSelected()
        {
            if (Grid.SelectedItems.Count == 0) return;
            // The row is cast to the RwEvent base type before removal from Shortcuts.
            var shortcut = Grid.SelectedItems[0].GetRow().DataRow as RwEvent;
            RegWin.Shortcuts.Remove(shortcut);
            if (MadeDirty != null) MadeDirty(this, EventArgs.Empty);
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
        /// Up and Down double as the signed index offset used in MoveSelected.
        /// </summary>
        private enum MoveDirection
        {
            Up = -1,
            Down = 1
        }

        private void MoveSelected(MoveDirection direction)
        {
            // Requires a selected row, since SelectedItems[0] is read unchecked.
            var shortcut = Grid.SelectedItems[0].GetRow().DataRow as RwEvent;
            var index = RegWin.Shortcuts.IndexOf(shortcut);
            if (direction == MoveDirection.Up && index == 0) return;
            if (direction == MoveDirection.Down && index == RegWin.Shortcuts.Count - 1) return;
            RegWin.Shortcuts.Remove(shortcut);
            // Example: an item at index 2 moving up is removed and inserted at 1; moving down it
            // is removed and inserted at 3, landing after its former neighbour, which has slid to
            // 2.
            RegWin.Shortcuts.Insert(index + (int) direction, shortcut);
            Grid.Refetch();
            // Once the rows are refetched, the selection is dropped and the moved shortcut's row
            // is located by its data object, made current and brought into view.
            Grid.SelectedItems.Clear();
            var gridEXRow = Grid.GetRow(shortcut);
            Grid.Row = gridEXRow.Position;
            Grid.EnsureVisible(gridEXRow.Position);
        }

        private void Grid_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            if (Grid.SelectedItems.Count > 0) EditSelected();
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectedShortcutChanged != null) SelectedShortcutChanged(this, EventArgs.Empty);
        }

        public void ComparePathSelected()
        {
            // Scan updates IsAvailable; if the window is not available a message is shown and the
            // method ends before the scanner starts.
            RegWin.Scan();
            if (!RegWin.IsAvailable)
            {
                SlideUpMessageBox.ShowMessageRight("RegWin is not available - Compare cancelled.");
                return;
            }
            RegWin.Scanner.Start(RegWin);
            // The scanner is stopped in finally, so an exception from the comparison still stops
            // it.
            try
            {
                var launchIt = Grid.SelectedItems[0].GetRow().DataRow as RwEvent;
                if (launchIt != null)
                {
                    // The caption is "Shortcut->" plus the ID; a null return means the path stays
                    // as it was.
                    var newPath = PathCompareEditor.Compare(RegWin, launchIt.Path, "Shortcut->" + launchIt.ID, true);
                    if (newPath != null)
                    {
                        launchIt.Path = newPath;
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
            if (e.Data.GetType() == typeof (int))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void Grid_RowDrag(object sender, RowDragEventArgs e)
        {
            // Begins a move drag carrying the integer 1 as its data.
            DoDragDrop(1, DragDropEffects.Move);
        }

        private void ChangeNameIfDuplicate(RwEvent launchIt, RwEvent ignoreShortcut)
        {
            ChangeNameIfDuplicate(launchIt, ignoreShortcut, 2);
        }

        /// <summary>
        /// Example: with "Open1" in the list, a new "Open1" is checked with index 2; it ends in
        /// "1", so that is stripped and it becomes "Open2". If "Open2" is taken too, the recursive
        /// call with 3 strips "2" to give "Open3". An ID without that trailing number just has it
        /// appended, so "Open" becomes "Open2".
        /// </summary>
        private void ChangeNameIfDuplicate(RwEvent launchIt, RwEvent ignoreShortcut, int startingIndex)
        {
            foreach (RwEvent shortcut in RegWin.Shortcuts)
            {
                if (launchIt.ID == shortcut.ID && shortcut != ignoreShortcut)
                {
                    // ID is gonna coincide with another ID. Let's change it.
                    string lastDigit = (startingIndex - 1).ToString();
                    string part = launchIt.ID;
                    if (launchIt.ID.EndsWith(lastDigit))
                        part = launchIt.ID.Substring(0, launchIt.ID.Length - lastDigit.Length);
                    launchIt.ID = string.Format("{0}{1}", part, startingIndex);
                    ChangeNameIfDuplicate(launchIt, ignoreShortcut, startingIndex + 1);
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
            // The window is brought forward, then the selected shortcut's rectangle is
            // highlighted; the selection is read unchecked, so a row must be selected.
            RegWin.BringToFront();
            var shortcut = Grid.SelectedItems[0].GetRow().DataRow as RwEvent;
            if (shortcut != null) _hilightManager.Hilight(shortcut.GetRectangle());
        }

        public void RefreshUI()
        {
            // Checking Grid for null lets this run safely before InitializeComponent has created
            // the grid.
            if (Grid != null)
                Grid.Refetch();
        }
        #endregion
    }
}
