namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
	partial class AFSelectControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout gridAssetFiles_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AFSelectControl));
			this.panel2 = new System.Windows.Forms.Panel();
			this.gridAssetFiles = new Janus.Windows.GridEX.GridEX();
			this.lblURL = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAssetFiles)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.gridAssetFiles);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 29);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.panel2.Size = new System.Drawing.Size(380, 168);
			this.panel2.TabIndex = 9;
			// 
			// gridAssetFiles
			// 
			this.gridAssetFiles.ColumnAutoResize = true;
			this.gridAssetFiles.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			gridAssetFiles_DesignTimeLayout.LayoutString = resources.GetString("gridAssetFiles_DesignTimeLayout.LayoutString");
			this.gridAssetFiles.DesignTimeLayout = gridAssetFiles_DesignTimeLayout;
			this.gridAssetFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAssetFiles.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.gridAssetFiles.GroupByBoxVisible = false;
			this.gridAssetFiles.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.gridAssetFiles.Location = new System.Drawing.Point(8, 0);
			this.gridAssetFiles.Name = "gridAssetFiles";
			this.gridAssetFiles.Size = new System.Drawing.Size(364, 160);
			this.gridAssetFiles.TabIndex = 7;
			this.gridAssetFiles.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.gridAssetFiles.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
			this.gridAssetFiles.SelectionChanged += new System.EventHandler(this.gridAssetFiles_SelectionChanged);
			this.gridAssetFiles.SizeChanged += new System.EventHandler(this.gridAssetFiles_SizeChanged);
			this.gridAssetFiles.DoubleClick += new System.EventHandler(this.gridAssetFiles_DoubleClick);
			// 
			// lblURL
			// 
			this.lblURL.AutoEllipsis = true;
			this.lblURL.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblURL.Location = new System.Drawing.Point(8, 8);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(364, 21);
			this.lblURL.TabIndex = 0;
			this.lblURL.Text = "Asset:";
			this.lblURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblURL);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(8);
			this.panel1.Size = new System.Drawing.Size(380, 29);
			this.panel1.TabIndex = 8;
			// 
			// AFSelectControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "AFSelectControl";
			this.Size = new System.Drawing.Size(380, 197);
			this.Load += new System.EventHandler(this.AFSelectControl_Load);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAssetFiles)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Janus.Windows.GridEX.GridEX gridAssetFiles;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblURL;
	}
}
