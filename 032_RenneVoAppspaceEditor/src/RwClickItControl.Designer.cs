namespace RenneVo.AppspaceEditor
{
    partial class RwClickItControl
    {
        public Janus.Windows.GridEX.GridEX Grid;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout Grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RwClickItControl));
            this.Grid = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowColumnDrag = false;
            this.Grid.AutomaticSort = false;
            this.Grid.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.Grid.CellToolTip = Janus.Windows.GridEX.CellToolTip.TruncatedText;
            Grid_DesignTimeLayout.LayoutString = resources.GetString("Grid_DesignTimeLayout.LayoutString");
            this.Grid.DesignTimeLayout = Grid_DesignTimeLayout;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.EmptyRows = true;
            this.Grid.FlatBorderColor = System.Drawing.Color.Navy;
            this.Grid.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.Grid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Grid.GroupByBoxVisible = false;
            this.Grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.Grid.Location = new System.Drawing.Point(0, 0);
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(440, 219);
            this.Grid.TabIndex = 4;
            this.Grid.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.Grid.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.Grid.RowDrag += new Janus.Windows.GridEX.RowDragEventHandler(this.Grid_RowDrag);
            this.Grid.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.Grid_FormattingRow);
            this.Grid.DragEnter += new System.Windows.Forms.DragEventHandler(this.Grid_DragEnter);
            // 
            // RwClickItControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.Grid);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "RwClickItControl";
            this.Size = new System.Drawing.Size(440, 219);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
