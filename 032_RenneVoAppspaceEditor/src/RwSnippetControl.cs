/*
 * Shows a RegWin's snippets in a GridEX bound to a BindableSnippetWrapper over RegWin.Snippets and
 * edits them in place through the grid's selected row. Add and EditSelected open SnippetEditor
 * with the scanner running, pass along the IConnectorManager and hand the editor's
 * editConnectorOnClose flag back to the caller; accepted results get a unique ID and raise
 * MadeDirty. RemoveSelected refuses while complex snippets use the snippet, and otherwise clears
 * matching mapping bindings before removing it. Reordering, path compare and highlighting work
 * through RegWin.Snippets and the grid, with RegWin.Scan and IsAvailable checked before compare
 * and highlight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Janus.Data;
using Janus.Windows.GridEX;
using RenneVo.Core;
using RenneVo.Core.Hilighting;

namespace RenneVo.AppspaceEditor
{
    public class RwSnippetControl : UserControl, IRwEditorControl
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly Container components;
	    private IConnectorManager _connectorManager;
	    private readonly HilightManager _hilightManager = new HilightManager();
	    private RegWin _regWin;
		public GridEX Grid;

		public RwSnippetControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		    SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Grid.SelectionChanged += Grid_SelectionChanged;
		}

		/// <summary>
		/// Stored only to be passed into SnippetEditor.Edit by Add and EditSelected.
		/// </summary>
		public IConnectorManager ConnectorManager
		{
		    get { return _connectorManager; }
            set
            {
                _connectorManager = value;
            }
		}

        public bool IsRowSelected
        {
            get { return Grid.SelectedItems.Count > 0; }
        }

        /// <summary>
        /// Unlike CanMoveUp, which reads the first selected item, these checks use the grid's
        /// current row from GetRow().
        /// </summary>
        public bool IsMoveUpPossible
        {
            get
            {
                return
                    IsRowSelected && 
                    Grid.GetRow().Position > 0;
            }
        }

        public bool IsMoveDownPossible
        {
            get
            {
                return
                    IsRowSelected &&
                    Grid.GetRow().Position < Grid.RowCount - 1;
            }
        }

		public bool CanMoveUp
		{
		    get
		    {
                return
                    Grid.SelectedItems.Count > 0 &&
                    Grid.SelectedItems[0].Position > 0;
            }
		}

        public void RefreshUI()
	    {
            Grid.Refetch();
        }

	    public void SelectLastSnippet()
	    {
			// With no rows the value set is -1.
			Grid.Row = Grid.RowCount - 1;
	    }

        public bool CanMoveDown
		{
		    get
		    {
                return
                    Grid.SelectedItems.Count > 0 &&
                    Grid.SelectedItems[0].Position < Grid.RowCount - 1;
            }
		}


        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout Grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RwSnippetControl));
            this.Grid = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowColumnDrag = false;
            this.Grid.AutomaticSort = false;
            this.Grid.BorderStyle = Janus.Windows.GridEX.BorderStyle.none;
            this.Grid.CellToolTip = Janus.Windows.GridEX.CellToolTip.ToolTipText;
            Grid_DesignTimeLayout.LayoutString = resources.GetString("Grid_DesignTimeLayout.LayoutString");
            this.Grid.DesignTimeLayout = Grid_DesignTimeLayout;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.EmptyRows = true;
            this.Grid.FlatBorderColor = System.Drawing.Color.Navy;
            this.Grid.FocusStyle = Janus.Windows.GridEX.FocusStyle.None;
            this.Grid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Grid.GroupByBoxVisible = false;
            this.Grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.Grid.Location = new System.Drawing.Point(0, 0);
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(440, 219);
            this.Grid.TabIndex = 4;
            this.Grid.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.Grid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.Grid.RowDrag += new RowDragEventHandler(this.Grid_RowDrag);
            this.Grid.DragEnter += new DragEventHandler(this.Grid_DragEnter);
            // 
            // RwSnippetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F,  96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.Grid);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "RwSnippetControl";
            this.Size = new System.Drawing.Size(440, 219);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
        }

		[Browsable(false)]
		public RegWin RegWin
		{
			get { return _regWin; }
			set
			{
				_regWin = value;
				if (_regWin != null)
				{
					// The wrapper is not kept in a field; a null RegWin is stored but leaves the
					// old binding in place.
					Grid.SetDataBinding(new BindableSnippetWrapper(_regWin.Snippets).BindableList, null);
				}
			}
		}

		public void Clear()
		{
		}

		#region IRwEditorControl Members

		public event EventHandler MadeDirty;


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        public event EventHandler SelectedSnippetChanged;

		public void CopySelectedPathToClipboard()
		{
			if (Grid.SelectedItems.Count == 0)
				return;

			Snippet snippet = (Snippet)Grid.SelectedItems[0].GetRow().DataRow;

			Clipboard.SetDataObject(snippet.Path);
		}

        /// <summary>
        /// The out flag comes straight from SnippetEditor.Edit and is set whether or not the edit
        /// is accepted.
        /// </summary>
        public void Add(out bool editConnectorOnClose)
		{
			RegWin.Scanner.Start(RegWin);

            // create a new dummy snippet
			Snippet newSnippet = new Snippet();
            newSnippet.BoundToCollection = RegWin.Snippets;

            Snippet snippet = SnippetEditor.Edit(RegWin, newSnippet, ConnectorManager, out editConnectorOnClose);

            RegWin.Scanner.Stop();

			if (snippet != null)
			{
			    // The dummy is not in RegWin.Snippets, so passing it as the ignored snippet lets
			    // every existing snippet with the same ID count as a duplicate.
			    ChangeNameIfDuplicate(snippet, newSnippet);

				// needed because when SnippetEditor tries to save the IdPopup
				// values, the BoundToCollection won't resolve to an actual
				// collection
                snippet.BoundToCollection = null;

                RegWin.Snippets.Add(snippet);

				Grid.Row = Grid.RowCount - 1;
				// signal
				if (MadeDirty != null)
				{
					MadeDirty(this, EventArgs.Empty);
				}
			}
		}

	    public void EditSelected(out bool editConnectorOnClose)
	    {
		    if (Grid.SelectedItems.Count == 0)
		    {
				// An out parameter must be assigned on every path, so the early return reports
				// false.
				editConnectorOnClose = false;
				return;
		    }

		    RegWin.Scanner.Start(RegWin);

            Snippet snippet = (Snippet)Grid.SelectedItems[0].GetRow().DataRow;
            Snippet editedSnippet = SnippetEditor.Edit(RegWin, snippet, ConnectorManager, out editConnectorOnClose);

            RegWin.Scanner.Stop();

			if (editedSnippet != null)
			{
			    // Ignoring the original keeps its own unchanged ID from counting as a duplicate;
			    // CopyFrom then writes the edited values into the bound instance, and Refetch
			    // reloads the rows.
			    ChangeNameIfDuplicate(editedSnippet, snippet);

				snippet.CopyFrom(editedSnippet);
				Grid.Refetch();

				// signal
				if (MadeDirty != null)
				{
					MadeDirty(this, EventArgs.Empty);
				}
			}
	    }

		public void SwitchToPathView()
		{
			Grid.SuspendLayout();
			foreach (GridEXColumn column in Grid.RootTable.Columns)
			{
				// Path view shows only the Path and ID columns, matched by caption, and narrows ID
				// to 40 by looking it up by key.
				if (column.Caption == "Path" || column.Caption == "ID")
				{
					column.Visible = true;
				}
				else
				{
					column.Visible = false;
				}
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
				{
					column.Visible = false;
				}
				else
				{
					column.Visible = true;
				}
			}
			Grid.ResumeLayout();
		}

        public void RemoveSelected()
        {
            if (Grid.SelectedItems.Count == 0)
                return;

            Snippet snippet = (Snippet)Grid.SelectedItems[0].GetRow().DataRow;

            StringBuilder sb = new StringBuilder();
            // Collects one "Snippet->ID" line for every complex snippet whose GetComplexSnippets
            // contains the selected snippet; one listing it twice yields two lines.
            foreach (Snippet complexSnippet in RegWin.Snippets)
            {
                foreach (Snippet child in complexSnippet.GetComplexSnippets())
                {
                    if (child == snippet)
                        sb.AppendLine("Snippet->" + complexSnippet.ID);
                }
            }

            // This guard covers the whole mapping loop: bindings are reset to BindingNone only
            // when no complex snippet depends on the snippet, so a refused removal leaves mappings
            // untouched.
            if (sb.Length == 0)
            foreach (Mapping mapping in RegWin.Mappings)
            {
                foreach (MappingElement mappingElement in mapping.MappingElements)
                {
                    if (mappingElement.IsAssociated(snippet))
                    {
                        mappingElement.Binding = new BindingNone();
                    }
                }
            }

		    // With dependents, the error lists them and the snippet stays in the collection
		    // without MadeDirty.
		    if (sb.Length > 0)
		    {
		        MessageBox.Show(
		            this,
		            "The following complex snippets are dependent on this\nsnippet and must be deleted before continuing:\n\n" + sb.ToString() + "\n",
		            "Snippet dependency",
		            MessageBoxButtons.OK,
		            MessageBoxIcon.Error);
		        return;
		    }

            RegWin.Snippets.Remove(snippet);

			// signal
			if (MadeDirty != null)
			{
				MadeDirty(this, EventArgs.Empty);
			}
        }

        public void MoveSelectedUp()
		{
			MoveSelected(MoveDirection.Up);
		}

		public void MoveSelectedDown()
		{
			MoveSelected(MoveDirection.Down);
		}

		private enum MoveDirection
		{
			Up = -1,
			Down = 1
		}

		/// <summary>
		/// Removes the selected snippet and reinserts it at its old index plus -1 or +1. For
		/// [a,b,c] with b at 1, Down removes b giving [a,c] and inserts at 2, giving [a,c,b].
		/// SelectedItems[0] is read without a count check, so a row must be selected.
		/// </summary>
		private void MoveSelected(MoveDirection direction)
		{
		    Snippet selectedSnippet = (Snippet)Grid.SelectedItems[0].GetRow().DataRow;
			int selectedSnippetIndex = RegWin.Snippets.IndexOf(selectedSnippet);
			if(direction == MoveDirection.Up && selectedSnippetIndex == 0)
                return;
			if(direction == MoveDirection.Down && selectedSnippetIndex == RegWin.Snippets.Count - 1)
				return;

			RegWin.Snippets.Remove(selectedSnippet);
			RegWin.Snippets.Insert(selectedSnippetIndex + (int)direction, selectedSnippet);

			// After rebuilding rows, the snippet's new row is found by object, made current and
			// scrolled into view.
			Grid.Refetch();
            Grid.SelectedItems.Clear();

			GridEXRow movedSnippetRow = Grid.GetRow(selectedSnippet);
			Grid.Row = movedSnippetRow.Position;
			Grid.EnsureVisible(movedSnippetRow.Position);
		}

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectedSnippetChanged != null)
                SelectedSnippetChanged(this, EventArgs.Empty);
        }

		public void ComparePathSelected()
		{
			RegWin.Scan();
			if(!RegWin.IsAvailable)
			{
				SlideUpMessageBox.ShowMessageRight("RegWin is not available - Compare cancelled.");
				return;
			}

			// The scanner stops in finally even if the compare editor throws; a null result leaves
			// the snippet unchanged.
			RegWin.Scanner.Start(RegWin);
			try
			{
				Snippet snippet = (Snippet)Grid.SelectedItems[0].GetRow().DataRow;
				if (snippet != null)
				{
					string path = PathCompareEditor.Compare(RegWin, snippet.Path, "Snippet->" + snippet.ID, true);
					if (path != null)
					{
						snippet.Path = path;
						Grid.Refresh();

						// signal
						if (MadeDirty != null)
						{
							MadeDirty(this, EventArgs.Empty);
						}
					}
				}
			}
			finally
			{
                RegWin.Scanner.Stop();
			}
		}

        #endregion

		private void Grid_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetType() == typeof(int))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void Grid_RowDrag(object sender, RowDragEventArgs e)
		{
			// Starts a move drag whose data is the integer 1.
			DoDragDrop(1, DragDropEffects.Move);
		}

		#region Duplicate Name
        private void ChangeNameIfDuplicate(Snippet snippet, Snippet ignoreSnippet)
        {
            ChangeNameIfDuplicate(snippet, ignoreSnippet, 2);
        }

        /// <summary>
        /// Appends a counter, starting at 2, until the ID differs from every other snippet's.
        /// "Query" clashing becomes "Query2"; if "Query2" also exists, the call with 3 strips the
        /// trailing "2" and tries "Query3". An ID already ending in "1" loses that digit, so "Row1"
        /// becomes "Row2".
        /// </summary>
        private void ChangeNameIfDuplicate(Snippet snippet, Snippet ignoreSnippet, int startingIndex)
        {
            if(RegWin.Snippets.Count == 0)
            {
                return;
            }

            foreach (Snippet existingSnippet in RegWin.Snippets)
            {
                if (snippet.ID == existingSnippet.ID)
                {
                    if (existingSnippet != ignoreSnippet)
                    {
                        // Change snippet name

                        string index = (startingIndex - 1).ToString();
                        string originalName = snippet.ID;
                        if (snippet.ID.EndsWith(index))
                        {
                            originalName = snippet.ID.Substring(0, snippet.ID.Length - index.Length);
                        }
                        snippet.ID = string.Format("{0}{1}", originalName, startingIndex);

                        ChangeNameIfDuplicate(snippet, ignoreSnippet, startingIndex + 1);
                    }
                }
            }
        }
        #endregion

		#region Hilight
		public void HilightSelected()
        {
			RegWin.Scan();
			if(!RegWin.IsAvailable)
			{
				SlideUpMessageBox.ShowMessageRight("RegWin is not available - Hilight cancelled.");
				return;
			}

			RegWin.BringToFront();

            // The snippet's own rectangles are what gets highlighted; a row must be selected
            // before this runs.
            Snippet snippet = (Snippet)Grid.SelectedItems[0].GetRow().DataRow;

            if (snippet != null)
                _hilightManager.Hilight(snippet.GetRectangles());
		}

		#endregion
	}
}
