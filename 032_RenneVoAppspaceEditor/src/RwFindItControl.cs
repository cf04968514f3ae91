/*
 * Hosts a grid that edits a RegWin's FindIts and turns them into related snippets and click-its.
 * Assigning RegWin binds the grid to a wrapper over its FindIts collection, and every other
 * operation reads the grid's selected row back as a FindIt and changes that collection directly.
 * Add, edit, compare and highlight either start and stop RegWin's scanner around an editor dialog
 * or scan first and stop if the window is unavailable. Changes to the collection raise MadeDirty,
 * and grid selection changes are passed on as SelectedFindItChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using RenneVo.AccessibleObject;
using RenneVo.Core;
using RenneVo.Core.Hilighting;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Editor control for RegWin.FindIts
	/// </summary>
	public class RwFindItControl : UserControl, IRwEditorControl
	{
		#region Member Variables
		/// <summary>
		/// The values are the index offsets MoveSelected adds to a FindIt's position.
		/// </summary>
		private enum MoveDirection{ Up = -1, Down = 1}

		private RegWin	_regWin;

		public Janus.Windows.GridEX.GridEX Grid;
		#endregion

		#region Constructors
		public RwFindItControl()
		{
			InitializeComponent();
			this.SetStyle(
				ControlStyles.SupportsTransparentBackColor, true );

			Grid.RowDoubleClick +=new RowActionEventHandler(Grid_RowDoubleClick);
			Grid.SelectionChanged +=new EventHandler(Grid_SelectionChanged);
		}
		#endregion

		#region Base Class Overrides
		public void RefreshUI()
		{
			Grid.Refetch();
		}
		#endregion

		#region IRwEditorControl Interface and some handy support stuff
		/// <summary>
		/// IsMove* check the grid's current row, while CanMove* check the first selected item.
		/// </summary>
		public bool IsRowSelected{ get{ return Grid.SelectedItems.Count > 0; } }
		public bool IsMoveUpPossible{ get{ return this.IsRowSelected && Grid.GetRow().Position > 0; } }
		public bool IsMoveDownPossible{ get{ return this.IsRowSelected && Grid.GetRow().Position < Grid.RowCount-1;} }

		public bool CanMoveUp{ get{ return Grid.SelectedItems.Count > 0 && Grid.SelectedItems[0].Position > 0;} }
		public bool CanMoveDown{ get{ return Grid.SelectedItems.Count > 0 && Grid.SelectedItems[0].Position < Grid.RowCount-1;} }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RwFindItControl));
            this.Grid = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowColumnDrag = false;
            this.Grid.AutomaticSort = false;
            this.Grid.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.Grid.CellToolTip = Janus.Windows.GridEX.CellToolTip.ToolTipValue;
            Janus.Windows.GridEX.GridEXLayout Grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Grid_DesignTimeLayout.LayoutString = resources.GetString("Grid_DesignTimeLayout.LayoutString");
            this.Grid.DesignTimeLayout = Grid_DesignTimeLayout;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.EmptyRows = true;
            this.Grid.FlatBorderColor = System.Drawing.Color.Navy;
            this.Grid.FocusStyle = Janus.Windows.GridEX.FocusStyle.None;
            this.Grid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Grid.GroupByBoxVisible = false;
            this.Grid.HideSelection = Janus.Windows.GridEX.HideSelection.WhenInactive;
            this.Grid.Location = new System.Drawing.Point(0, 0);
            this.Grid.Margin = new System.Windows.Forms.Padding(4);
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(550, 274);
            this.Grid.TabIndex = 4;
            this.Grid.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.Grid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.Grid.RowDrag += new Janus.Windows.GridEX.RowDragEventHandler(this.Grid_RowDrag);
            this.Grid.FormattingRow += new RowLoadEventHandler(Grid_FormattingRow);
            this.Grid.DragEnter += new System.Windows.Forms.DragEventHandler(this.Grid_DragEnter);
            // 
            // RwFindItControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.Grid);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "RwFindItControl";
            this.Size = new System.Drawing.Size(550, 274);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);

		}
		#region RegWin
		[Browsable(false)]
		public RegWin RegWin
		{
			get{ return _regWin; }
			// A null value is stored but leaves the grid bound to whatever it showed before.
			set
			{
				_regWin = value;
				if( _regWin != null )
					Grid.SetDataBinding(
						new BindableFindItWrapper(_regWin.FindIts).BindableList, null );
			}
		}
		#endregion
		/// <summary>
		/// Appends "X" until the ID is unused among the snippets, so "Name" becomes "NameX" and
		/// then "NameXX" if "NameX" is also taken.
		/// </summary>
		public string CreateSnippetID( string id )
		{
			if( RegWin.Snippets.ContainsKey(id) )
				return CreateSnippetID(id+"X");

			return id;
		}
		public string CreateClickItID( string id )
		{
			if( RegWin.ClickIts.ContainsKey(id) )
				return CreateClickItID(id+"X");

			return id;
		}
		/// <summary>
		/// Returns true once a snippet has been added. Returns false when the user cancels or when
		/// any exception is thrown, for example when reading the first selected item, after its
		/// message has been shown.
		/// </summary>
		public bool CreateSnippetFromSelected()
		{
			try
			{
				FindIt findIt = (FindIt)Grid.SelectedItems[0].GetRow().DataRow;
		
				Snippet snippet = new Snippet();

				snippet.ID = CreateSnippetID(findIt.ID);
				// The path refers to the FindIt by its ID, and the snippet's role comes from
				// resolving that path through RegWin.GetNodeLink.
				snippet.Path = "(FindIt="+findIt.ID+")";
				snippet.Description = findIt.Description;
				snippet.Role = RegWin.GetNodeLink( snippet.Path, null, true, null, false ).Role;

				// The connector is the Standard one matching the role if the appspace has it,
				// otherwise Standard.Scrape. If neither exists, OK on the prompt adds the snippet
				// with no ConnectorID set and Cancel aborts.
				if( snippet.Role == AccessibleRole.Text && RegWin.BoundToAppspace.Connectors.ContainsKey("Standard.Text") )
					snippet.ConnectorID = "Standard.Text";
				else if( snippet.Role == AccessibleRole.StaticText && RegWin.BoundToAppspace.Connectors.ContainsKey("Standard.StaticText") )
					snippet.ConnectorID = "Standard.StaticText";
				else if( snippet.Role == AccessibleRole.ComboBox && RegWin.BoundToAppspace.Connectors.ContainsKey("Standard.ComboBox") )
					snippet.ConnectorID = "Standard.ComboBox";
				else if ( RegWin.BoundToAppspace.Connectors.ContainsKey("Standard.Scrape") )
					snippet.ConnectorID = "Standard.Scrape";
				else if( MessageBox.Show( "No Standard connectors are found in this appspace so snippets will be created with empty connectors and you will need to manually edit the snippet and select connector", "Create Snippet", MessageBoxButtons.OKCancel ) == DialogResult.Cancel )
					return false;
				
			
				RegWin.Snippets.Add(snippet);
			}
			catch(Exception e)
			{
				MessageBox.Show("Error: "+e.Message);
				return false;
			}

			return true;
		}

		public bool CreateClickItFromSelected()
		{
			try
			{
				FindIt findIt = (FindIt)Grid.SelectedItems[0].GetRow().DataRow;
		
				ClickIt clickIt = new ClickIt();

				clickIt.ID = CreateClickItID(findIt.ID);
				clickIt.Path = "(FindIt="+findIt.ID+")";
				clickIt.Description = findIt.Description;
				clickIt.Role = RegWin.GetNodeLink( clickIt.Path, null, true, null, false ).Role;
				// Click-its always get this click style and a macro that moves to the screen link
				// and left-clicks.
				clickIt.ClickStyle = ClickIt.ClickStyles.MouseMoveClickAll;
				clickIt.ClickMacro = "{MouseMoveScreenLink}{MouseLeft}";
			
				RegWin.ClickIts.Add(clickIt);
			}
			catch(Exception e)
			{
				MessageBox.Show("Error: "+e.Message);
				return false;
			}

			return true;
		}

		public void Clear()
		{
		}

		public event EventHandler MadeDirty;
		public event EventHandler SelectedFindItChanged;

		public void CopySelectedPathToClipboard()
		{
			if( Grid.SelectedItems.Count == 0 ) return;

			Clipboard.SetDataObject(((FindIt)Grid.SelectedItems[0].GetRow().DataRow).Path);
		}

		/// <summary>
		/// The scanner runs only while the editor dialog is open. A null result means the dialog
		/// was cancelled and nothing is added.
		/// </summary>
		public void Add()
		{
			RegWin.Scanner.Start(RegWin);

			FindIt findIt = new FindIt();
			findIt.BoundToCollection = RegWin.FindIts;

			FindIt added = FindItEditor.Edit( RegWin, findIt );

			RegWin.Scanner.Stop();
			if( added != null )
			{
				//Automatically change the ID of the FindIt if it already exists
				ChangeNameIfDuplicate( added, findIt );

				// The binding to the collection is set only while the dialog is open and is
				// cleared before the FindIt is added.
				added.BoundToCollection = null;
				RegWin.FindIts.Add(added);
				// Makes the last grid row current.
				Grid.Row = Grid.RowCount-1;
				if (this.MadeDirty != null) MadeDirty(this, EventArgs.Empty);
			}
		}


		private void Grid_FormattingRow( object sender, RowLoadEventArgs e )
		{

		}

		public void EditSelected()
		{
			if( Grid.SelectedItems.Count == 0 ) return;

			RegWin.Scanner.Start(RegWin);
			
			//We dont' really edit it, we edit a duplicate of it.  It gets re-added to replace the existing duplicate if not cancelled.
			FindIt findIt = (FindIt)Grid.SelectedItems[0].GetRow().DataRow;
			// The editor returns a separate edited copy. Copying it back into the bound instance
			// keeps the same object in the collection and the grid.
			FindIt editedFindIt = FindItEditor.Edit( RegWin, findIt );

			RegWin.Scanner.Stop();
			if( editedFindIt != null )
			{
				//Automatically change the ID of the FindIt if it already exists
				ChangeNameIfDuplicate( editedFindIt, findIt );

				findIt.CopyFrom( editedFindIt );
				Grid.Refetch();
				if( MadeDirty != null ) MadeDirty(this, EventArgs.Empty);
			}
		}

		public void SwitchToPathView()
		{
			this.Grid.SuspendLayout();

			foreach( GridEXColumn column in this.Grid.RootTable.Columns )
				if( column.Caption == "Path" || column.Caption == "ID" )
					column.Visible = true;
				else
					column.Visible = false;

			this.Grid.RootTable.Columns["ID"].Width = 40;		   

			this.Grid.ResumeLayout();
		}

		public void SwitchToDefaultView()
		{
			this.Grid.SuspendLayout();

			foreach( GridEXColumn column in this.Grid.RootTable.Columns )
				column.Visible = column.Caption != "Path";

			this.Grid.ResumeLayout();
		}

		
		public void RemoveSelected()
		{
			if( Grid.SelectedItems.Count == 0 ) return;

			FindIt findIt = (FindIt)Grid.SelectedItems[0].GetRow().DataRow;
			RegWin.FindIts.Remove(findIt);
			if (this.MadeDirty != null) MadeDirty(this, EventArgs.Empty);
		}

		
		public void MoveSelectedUp()
		{
			MoveSelected(MoveDirection.Up);
		}

		
		public void MoveSelectedDown()
		{
			MoveSelected(MoveDirection.Down);
		}

		
		/// <summary>
		/// Callers must make sure a row is selected, because SelectedItems[0] is read without a
		/// check. The FindIt is removed and then reinserted at index plus the offset: at index 3,
		/// Up puts it at 2 and Down at 4. The grid is then refetched and the moved row is made
		/// current and scrolled into view.
		/// </summary>
		private void MoveSelected( MoveDirection direction )
		{
			FindIt findIt = (FindIt)Grid.SelectedItems[0].GetRow().DataRow;
			int findItIdx = RegWin.FindIts.IndexOf(findIt);

			if( direction == MoveDirection.Up && findItIdx == 0 ) return;
			if( direction == MoveDirection.Down && findItIdx == RegWin.FindIts.Count-1 ) return;

			
			RegWin.FindIts.Remove(findIt);
			RegWin.FindIts.Insert( findItIdx+(int)direction, findIt );
			
			Grid.Refetch();
			
			Grid.SelectedItems.Clear();
			GridEXRow row = Grid.GetRow(findIt);
			Grid.Row = row.Position;
			Grid.EnsureVisible(row.Position);

		}

		
		private void Grid_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			if( Grid.SelectedItems.Count > 0 )
				EditSelected();
		}

		
		private void Grid_SelectionChanged(object sender, EventArgs e)
		{
			if( this.SelectedFindItChanged != null )
				this.SelectedFindItChanged(this, EventArgs.Empty);
		}


		/// <summary>
		/// The scanner is stopped in finally, so it stops even if the compare dialog throws. A null
		/// result from Compare leaves the path unchanged.
		/// </summary>
		public void ComparePathSelected()
		{
			RegWin.Scan();
			if( !RegWin.IsAvailable )
			{
				SlideUpMessageBox.ShowMessageRight( "RegWin is not available - Compare cancelled." );
				return;
			}

			RegWin.Scanner.Start(RegWin);
			try
			{
				FindIt findIt = (FindIt)Grid.SelectedItems[0].GetRow().DataRow;
				if( findIt != null)
				{
					string compared = PathCompareEditor.Compare( RegWin, findIt.Path, "FindIt->"+findIt.ID, true);
					if( compared != null )
					{
						findIt.Path = compared;
						Grid.Refresh();

						if( this.MadeDirty != null )
							this.MadeDirty(this, EventArgs.Empty);
					}
				}
			}
			finally
			{
				RegWin.Scanner.Stop();
			}
		}


		private void Grid_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//Only enable for drop-targeting when drag is within this grid
			e.Effect = (e.Data.GetType() == typeof(int) ? System.Windows.Forms.DragDropEffects.Move : System.Windows.Forms.DragDropEffects.None);
		}

		private void Grid_RowDrag(object sender, RowDragEventArgs e)
		{
			//Don't really drag it anywhere, this control isn't setup for this type of reordering operation.
			this.DoDragDrop(1, DragDropEffects.Move); //Just specify drag is from within
		}
		#endregion

		/// <summary>
		/// Numbering starts at 2, so a duplicate "Button" becomes "Button2".
		/// </summary>
		private void ChangeNameIfDuplicate(PathProvider findIt, FindIt ignoreFindIt)
		{
			ChangeNameIfDuplicate( findIt, ignoreFindIt, 2 );
		}
		/// <summary>
		/// If the ID matches another FindIt, a trailing previous index is removed and startingIndex
		/// is appended, and the new ID is checked again with the next index. For example, if
		/// "Button2" is also taken, "2" is removed and the ID becomes "Button3". Because of this
		/// removal, a duplicate "Item1" becomes "Item2".
		/// </summary>
		private void ChangeNameIfDuplicate(PathProvider findIt, FindIt ignoreFindIt, int startingIndex)
		{
			if (this.RegWin.FindIts.Count == 0) return;

			foreach (FindIt existingFindIt in this.RegWin.FindIts)
			{
				if (findIt.ID == existingFindIt.ID && existingFindIt != ignoreFindIt)
				{
					string indexStr = (startingIndex - 1).ToString();
					string newIDWithOutIndex = findIt.ID;
					if (findIt.ID.EndsWith(indexStr))
					{
						newIDWithOutIndex = findIt.ID.Substring(0, findIt.ID.Length - indexStr.Length);
					}

					findIt.ID = string.Format("{0}{1}", newIDWithOutIndex, startingIndex);
					ChangeNameIfDuplicate(findIt, ignoreFindIt, startingIndex + 1);
				}
			}
		}

		public void HilightSelected()
		{
			RegWin.Scan();
			if( !RegWin.IsAvailable )
			{
				SlideUpMessageBox.ShowMessageRight( "RegWin is not available - Hilight cancelled." );
				return;
			}

			RegWin.BringToFront();
			FindIt findIt = (FindIt)this.Grid.SelectedItems[0].GetRow().DataRow;
			HilightManager hilight;
			// FindIts whose screen link coordinates are remembered are highlighted with the FindIt
			// result overlay colour and extra options. All others use a default HilightManager.
			if( findIt.Package.ScreenLinkCoordinates == RenneVo.Core.FindIts.FindItPackage.ScreenLinkCoordinateProviderTypes.RememberedScreenLink )
				hilight = new HilightManager( RenneVo.Core.FindIts.FindItResultOverlayForm.FindItColor, true, 10000 );
			else
				hilight = new HilightManager();

			if( findIt != null) hilight.Hilight( findIt.GetRectangle() );
		}
	}
}
