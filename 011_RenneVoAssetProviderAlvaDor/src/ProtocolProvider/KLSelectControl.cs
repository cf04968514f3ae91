/*
 * Selection panel that lists the existing asset files of one type in a grid and reports the chosen
 * one as a protocol URL. Init fills the grid from KLProtocol's file list, filtered by the type's
 * extension. A selection change updates the URL label and raises PPCStatusChanged, and a double
 * click raises PPCComplete to finish the choice. GetURL converts the selected row's file path
 * through the protocol rather than building the URL from its caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
  public class KLSelectControl : ProtocolControl
  {
    private System.ComponentModel.IContainer components = null;
    private Janus.Windows.GridEX.GridEX gridAssetFiles;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblURL;

    private readonly List<AssetRef> _assetFolderFileList = new List<AssetRef>();

    public KLSelectControl()
    {
      InitializeComponent();

      // Clears the designer's "Asset:" placeholder so the label stays empty until a row is
      // selected.
      lblURL.Text = "";
    }

    public AssetType AssetType { get; set; }
    public KLProtocol Protocol { get; set; }

    public void Init(KLProtocol protocol, AssetType assetType)
    {
      Protocol = protocol;
      AssetType = assetType;

      // GetExtension returns null for types it does not list, which makes the search pattern just
      // "*".
      foreach (KeyValuePair<string, string> file in KLProtocol.GetAssetFileList("*" + GetExtension()))
      {
        string source = Protocol.GetAdditionalInfo("klassetfolder://" + file.Key);
        var assetRef = new AssetRef { Caption = file.Key, FileName = file.Value, Source = source };
        _assetFolderFileList.Add(assetRef);
      }
      gridAssetFiles.SetDataBinding(_assetFolderFileList, null);
      // Clears the default selection after binding; KLSelectControl_Load clears it again when the
      // control loads.
      gridAssetFiles.SelectedItems.Clear();
    }

    private void gridAssetFiles_DoubleClick(object sender, EventArgs e)
    {
      FirePPCComplete();
    }

    public override bool IsOKEnabled
    {
      get { return gridAssetFiles.SelectedItems.Count > 0; }
    }

    public override string GetURL()
    {
      if (gridAssetFiles.SelectedItems.Count == 0)
      {
        return null;
      }
      else
      {
        // The grid's current row is taken as the selection.
        AssetRef item = (AssetRef)gridAssetFiles.GetRow().DataRow;
        return Protocol.ConvertFilePathToProtocol(item.FileName);
      }
    }

    private string GetFilter()
    {
      if (AssetType == AssetType.Appspace)
      {
        return "Appspace files (*.appspace)|*.appspace|Template files (*.appspacetemplate)|*.appspacetemplate|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
      }
      else if (AssetType == AssetType.XModel)
      {
        return "XModel files (*.xmodel)|*.xmodel|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
      }
      else if (AssetType == AssetType.Action)
      {
        return "Action files (*.action)|*.action|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
      }
      else if (AssetType == AssetType.Block)
      {
        return "Block files (*.block)|*.block|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
      }
      else if (AssetType == AssetType.Config)
      {
          return "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
      }
      return null;
    }

    private string GetExtension()
    {
      if (AssetType == AssetType.Appspace)
      {
        return ".appspace";
      }
      else if (AssetType == AssetType.XModel)
      {
        return ".xmodel";
      }
      else if (AssetType == AssetType.Action)
      {
        return ".action";
      }
      else if (AssetType == AssetType.Block)
      {
        return ".block";
      }
      else if (AssetType == AssetType.Config)
      {
          return ".xml";
      }
      // Asset types not listed above yield null.
      return null;
    }

    private void gridAssetFiles_SelectionChanged(object sender, EventArgs e)
    {
      // With nothing selected GetURL returns null, so the label reads just "Asset: ".
      lblURL.Text = "Asset: " + GetURL();
      FirePPCStatusChanged();
    }

    private void KLSelectControl_Load(object sender, EventArgs e)
    {
      gridAssetFiles.SelectedItems.Clear();
    }

    private void gridAssetFiles_SizeChanged(object sender, EventArgs e)
    {
      gridAssetFiles.AutoSizeColumns();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      Janus.Windows.GridEX.GridEXLayout gridAssetFiles_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KLSelectControl));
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
      this.gridAssetFiles.GridLines = Janus.Windows.GridEX.GridLines.None;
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
      // KLSelectControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Name = "KLSelectControl";
      this.Size = new System.Drawing.Size(380, 197);
      this.Load += new System.EventHandler(this.KLSelectControl_Load);
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridAssetFiles)).EndInit();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
