/*
 * Shows a RegWin's markers in a GridEX and lets the user add, edit, remove, reorder, enable or
 * disable, compare and highlight them. The RegWin setter wraps RegWin.Markers in a
 * BindableMarkerWrapper and binds the grid to its list, so each operation takes the selected
 * marker from the grid row's DataRow and changes RegWin.Markers directly. Adding, editing and
 * comparing run with RegWin.Scanner started and stop it afterwards; highlight and compare first
 * call RegWin.Scan and give up when RegWin.IsAvailable is false. Add, edit, remove and compare
 * raise MadeDirty when they change something, and grid selection changes are relayed as
 * SelectedMarkerChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Data;
using Janus.Windows.GridEX;
using RenneVo.Core;
using RenneVo.Core.Hilighting;

namespace RenneVo.AppspaceEditor
{
    public class RwMarkerControl : UserControl, IRwEditorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly Container components;
	    public GridEX Grid;
	    /// <summary>
	    /// Keeps the wrapper built in the RegWin setter referenced for as long as the grid is bound
	    /// to its BindableList.
	    /// </summary>
	    private BindableMarkerWrapper _bindableMarkerWapper;
	    private RegWin _regWin;

		public RwMarkerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		    SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Double-clicking a row runs EditSelected; selection changes are relayed through
			// SelectedMarkerChanged.
			Grid.RowDoubleClick += Grid_RowDoubleClick;
			Grid.SelectionChanged += Grid_SelectionChanged;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		public event EventHandler SelectedMarkerChanged;

		public void RefreshUI()
	    {
            Grid.Refetch();
        }

		[Browsable(false)]
		public RegWin RegWin
		{
			get { return _regWin; }
			set
			{
				_regWin = value;
				// A null value is stored but leaves the grid bound to the previous RegWin's
				// markers.
				if (_regWin != null)
				{
					_bindableMarkerWapper = new BindableMarkerWrapper(_regWin.Markers);
					Grid.SetDataBinding(_bindableMarkerWapper.BindableList, null);
				}
			}
		}


		public void Clear()
		{
		}

        private void InitializeComponent()
        {
	        Janus.Windows.GridEX.GridEXLayout Grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RwMarkerControl));
	        this.Grid = new Janus.Windows.GridEX.GridEX();
	        ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
	        this.SuspendLayout();
	        // 
            // Grid
            // 
	        this.Grid.AllowColumnDrag = false;
	        this.Grid.AutomaticSort = false;
	        this.Grid.BorderStyle = Janus.Windows.GridEX.BorderStyle.none;
	        Grid_DesignTimeLayout.LayoutString = resources.GetString("Grid_DesignTimeLayout.LayoutString");
	        this.Grid.DesignTimeLayout = Grid_DesignTimeLayout;
	        this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.Grid.EmptyRows = true;
	        this.Grid.FocusStyle = Janus.Windows.GridEX.FocusStyle.None;
	        this.Grid.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular,  GraphicsUnit.Point, ((byte)(0)));
	        this.Grid.GroupByBoxVisible = false;
	        this.Grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
	        this.Grid.Location = new System.Drawing.Point(0, 0);
	        this.Grid.Name = "Grid";
	        this.Grid.Size = new System.Drawing.Size(440, 219);
	        this.Grid.TabIndex = 0;
	        this.Grid.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
	        this.Grid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
	        this.Grid.RowCountChanged += new System.EventHandler(this.Grid_RowCountChanged);
	        this.Grid.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.Grid_FormattingRow);
            // 
            // RwMarkerControl
            // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(96F,  96F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
	        this.AutoSize = true;
	        this.Controls.Add(this.Grid);
	        this.Font = new System.Drawing.Font("Tahoma", 8F);
	        this.Name = "RwMarkerControl";
	        this.Size = new System.Drawing.Size(440, 219);
	        ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
	        this.ResumeLayout(false);
        }

		#region IRwEditorControl Interface

		public event EventHandler MadeDirty;

		public void Add()
		{
			// The scanner runs only while MarkerEditor is open and is stopped before the result is
			// checked, so a null result also stops it.
			RegWin.Scanner.Start(RegWin);

			// create a new dummy marker
			Marker newMarker = new Marker();
			// The dummy is not in RegWin.Markers yet, so passing it to the duplicate check lets
			// every existing marker with the same ID count.
			newMarker.BoundToCollection = RegWin.Markers;

			Marker marker = MarkerEditor.Edit(RegWin, newMarker);

		    RegWin.Scanner.Stop();

			if (marker != null)
			{
			    ChangeNameIfDuplicate(marker, newMarker);

				// needed because when MarkerEditor tries to save the IdPopup
				// values, the BoundToCollection won't resolve to an actual
				// collection
				marker.BoundToCollection = null;

				RegWin.Markers.Add(marker);

				Grid.Row = Grid.RowCount - 1;
				// signal
				if (MadeDirty != null)
				{
					MadeDirty(this, EventArgs.Empty);
				}
			}
		}

        public void EditSelected()
        {
            if (Grid.SelectedItems.Count == 0)
                return;

			RegWin.Scanner.Start(RegWin);

            // DataRow is cast straight to Marker and later removed from or moved in
            // RegWin.Markers, so the rows carry the collection's own Marker objects.
            Marker marker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;
            Marker editedMarker = MarkerEditor.Edit(RegWin, marker);

		    RegWin.Scanner.Stop();

			if (editedMarker != null)
            {
			    // Passing the original as the ignored marker keeps its own unchanged ID from
			    // counting as a duplicate.
			    ChangeNameIfDuplicate(editedMarker, marker);

				// Values are copied onto the original instance rather than replacing it, so the
				// bound row and the collection keep the same object; only Path, Role,
				// NodeValidator, ID and Description are taken, so properties such as Skip keep
				// their old values.
				marker.Path = editedMarker.Path;
				marker.Role = editedMarker.Role;
                marker.NodeValidator = editedMarker.NodeValidator;
				marker.ID = editedMarker.ID;
				marker.Description = editedMarker.Description;

				Grid.Refresh();

				// signal
				if (MadeDirty != null)
				{
					MadeDirty(this, EventArgs.Empty);
				}
            }
        }

        public void RemoveSelected()
        {
            if (Grid.SelectedItems.Count == 0)
                return;

            Marker marker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;

            // When RegWin reports the marker as a dependency, nothing is removed and MadeDirty is
            // not raised.
            if (RegWin.IsAnchorADependency(marker, this))
                return;

            RegWin.Markers.Remove(marker);

			// signal
			if (MadeDirty != null)
			{
				MadeDirty(this, EventArgs.Empty);
			}
        }

		public void CopySelectedPathToClipboard()
		{
            if (Grid.SelectedItems.Count == 0)
                return;

			Marker marker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;

			Clipboard.SetDataObject(marker.Path);
		}

		public void FlipEnableForSelected()
		{
			if (Grid.SelectedItems.Count == 0)
				return;

			Marker marker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;
			marker.Skip = !marker.Skip;
			Grid.Refresh();
		}

		public void SwitchToDefaultView()
		{
			Grid.SuspendLayout();
			foreach (GridEXColumn column in Grid.RootTable.Columns)
			{
				// Columns are matched by caption; the default view shows every column except Path,
				// then sizes the visible ones after layout resumes.
				column.Visible = (column.Caption != "Path");
			}
			Grid.ResumeLayout();

			Grid.AutoSizeColumns();
		}

		public void SwitchToPathView()
		{
			Grid.SuspendLayout();
			foreach (GridEXColumn column in Grid.RootTable.Columns)
			{
				column.Visible = (column.Caption == "Path");
			}
			Grid.ResumeLayout();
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

		public bool CanMoveDown
		{
		    get
		    {
                return
                    Grid.SelectedItems.Count > 0 &&
                    Grid.SelectedItems[0].Position < Grid.RowCount - 1;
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
			/// <summary>
			/// The values are the index offset MoveSelected adds: -1 for one place up, +1 for one
			/// place down.
			/// </summary>
			Up = -1,
			Down = 1
		}

		/// <summary>
		/// Moves the first selected marker one place by removing it and reinserting it at its old
		/// index plus the direction. For [a,b,c,d,e] with d at 3, Down removes d giving [a,b,c,e]
		/// and inserts at 4, giving [a,b,c,e,d]; Up inserts at 2, giving [a,b,d,c,e].
		/// SelectedItems[0] is read without a count check, so a row must be selected.
		/// </summary>
		private void MoveSelected(MoveDirection direction)
		{
		    Marker selectedMarker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;
			int selectedMarkerIndex = RegWin.Markers.IndexOf(selectedMarker);
			if(direction == MoveDirection.Up && selectedMarkerIndex == 0)
                return;
			if(direction == MoveDirection.Down && selectedMarkerIndex == RegWin.Markers.Count - 1)
				return;

			RegWin.Markers.Remove(selectedMarker);
			RegWin.Markers.Insert(selectedMarkerIndex + (int)direction, selectedMarker);

			// Refetch rebuilds rows from the reordered list; the marker's new row is then found by
			// object, made current and scrolled into view.
			Grid.Refetch();
		    Grid.SelectedItems.Clear();

			GridEXRow movedMarkerRow = Grid.GetRow(selectedMarker);
			Grid.Row = movedMarkerRow.Position;
			Grid.EnsureVisible(movedMarkerRow.Position);
		}

		private void Grid_RowDoubleClick(object sender, RowActionEventArgs e)
		{
			EditSelected();
		}

		public bool IsRowSelected
		{
		    get { return Grid.SelectedItems.Count > 0; }
		}

		public bool IsMoveUpPossible
		{
		    get
		    {
		        Grid.Refresh();		            // ensure that the correct row is selected
		        return
		            IsRowSelected &&
		            Grid.GetRow().Position > 0;
		    }
		}

        public bool IsMoveDownPossible
		{
		    get
		    {
		        Grid.Refresh();		            // ensure that the correct row is selected
		        return
		            IsRowSelected &&
		            Grid.GetRow().Position < Grid.RowCount - 1;
            }
        }

        public bool IsSelectedMarkerSkipped
		{
			get
			{
                if (Grid.GetRow() == null)
				    return false;
                return ((Marker)Grid.SelectedItems[0].GetRow().DataRow).Skip;
			}
		}

	    private void Grid_SelectionChanged(object sender, EventArgs e)
	    {
	        if (SelectedMarkerChanged != null)
	            SelectedMarkerChanged(this, EventArgs.Empty);
	    }

	    public void HilightSelected()
        {
			RegWin.Scan();
			if(!RegWin.IsAvailable)
			{
				SlideUpMessageBox.ShowMessageRight("RegWin is not available - Hilight cancelled.");
				return;
			}

			RegWin.BringToFront();

            Marker marker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;
			if (marker != null)
			{
				// The marker's NodeLink supplies the location to highlight; with no link nothing
				// is highlighted.
				NodeLink link = marker.GetNodeLink();
			    if (link == null)
			        return;

				_hilightManager.Hilight(link.Location);
			}
		}

        private void ChangeNameIfDuplicate(Marker marker, Marker ignoreMarker)
        {
            ChangeNameIfDuplicate(marker, ignoreMarker, 2);
        }

        /// <summary>
        /// Appends a counter, starting at 2, until the ID differs from every other marker's.
        /// "Start" clashing becomes "Start2"; if "Start2" also exists, the call with 3 strips the
        /// trailing "2" and tries "Start3". An ID already ending in "1" loses that digit, so
        /// "Item1" becomes "Item2".
        /// </summary>
        private void ChangeNameIfDuplicate(Marker marker, Marker ignoreMarker, int startingIndex)
        {
            if (RegWin.Markers.Count == 0)
            {
                return;
            }

            foreach (Marker existingMarker in RegWin.Markers)
            {
                if (marker.ID == existingMarker.ID)
                {
                    if (existingMarker != ignoreMarker)
                    {
                        // Change marker name

                        string index = (startingIndex - 1).ToString();
                        string originalName = marker.ID;
                        if (marker.ID.EndsWith(index))
                        {
                            originalName = marker.ID.Substring(0, marker.ID.Length - index.Length);
                        }
                        marker.ID = string.Format("{0}{1}", originalName, startingIndex);

                        ChangeNameIfDuplicate(marker, ignoreMarker, startingIndex + 1);
                    }
                }
            }
        }

        private readonly HilightManager _hilightManager = new HilightManager();

        private void Grid_FormattingRow(object sender, RowLoadEventArgs e)
        {
        }

		public void ComparePathSelected()
		{
			RegWin.Scan();
			if(!RegWin.IsAvailable)
			{
				SlideUpMessageBox.ShowMessageRight("RegWin is not available - Compare cancelled.");
				return;
			}

			// The scanner stops in finally even if the compare editor throws; a null path leaves
			// the marker unchanged and raises nothing.
			RegWin.Scanner.Start(RegWin);
			try
			{
				Marker marker = (Marker)Grid.SelectedItems[0].GetRow().DataRow;
				if (marker != null)
				{
					string path = PathCompareEditor.Compare(RegWin, marker.Path, "Marker->" + marker.ID, false);
					if (path != null)
					{
						marker.Path = path;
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

		private void Grid_RowCountChanged(object sender, EventArgs e)
		{
		}

    }
}
