using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
  public class KLSaveAsControl : ProtocolControl
  {
    /// <summary>
    /// Set once the row matching InitialFileName has loaded; after that, LoadingRow stops clearing
    /// the selection.
    /// </summary>
    private bool _foundInitialName = false;
    /// <summary>
    /// Tracks whether the name box has already selected its text during this focus, so a later
    /// click places the caret instead of reselecting everything.
    /// </summary>
    private bool alreadyFocused;

    private System.ComponentModel.IContainer components = null;
    private Janus.Windows.GridEX.EditControls.EditBox editBoxName;
    private System.Windows.Forms.Label label1;
    private Janus.Windows.GridEX.GridEX gridAssetFiles;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ErrorProvider errorProvider1;

    private readonly List<AssetRef> _assetFolderFileList = new List<AssetRef>();

    public KLSaveAsControl()
    {
      InitializeComponent();
    }

    public AssetType AssetType { get; set; }
    public KLProtocol Protocol { get; set; }

    private string FileName
    {
      get { return editBoxName.Text; }
      set { editBoxName.Text = value; }
    }

    private string InitialFileName { get; set; }

    public void Init(KLProtocol protocol, AssetType assetType, string name)
    {
      Protocol = protocol;
      AssetType = assetType;
      InitialFileName = name;

      // Each entry's Source comes from one GetAdditionalInfo call on its klassetfolder URL, so
      // there is one lookup per listed file.
      foreach (KeyValuePair<string, string> file in KLProtocol.GetAssetFileList("*" + AssetProviderAlvaDor.GetExtensionFromAssetType(AssetType)))
      {
        string source = Protocol.GetAdditionalInfo("klassetfolder://" + file.Key);
        var assetRef = new AssetRef { Caption = file.Key, FileName = file.Value, Source = source };
        _assetFolderFileList.Add(assetRef);
      }
      gridAssetFiles.SetDataBinding(_assetFolderFileList, null);
      // SelectionChanged is attached only after SetDataBinding, so selection changes raised while
      // the grid binds are not handled here.
      gridAssetFiles.SelectionChanged += gridAssetFiles_SelectionChanged;
    }

    public override bool IsOKEnabled
    {
      // OK is enabled exactly when the name passes validation. Calling GetURL also updates the
      // error indicator as a side effect.
      get { return GetURL() != null; }
    }

    public override string GetURL()
    {
      if (!CheckNameValid(FileName))
      {
        return null;
      }
      else
      {
          // The type's extension is appended only when the name has no dot. A dotted name with the
          // wrong extension was already rejected by CheckNameValid, so "report" gains the
          // extension and "report" plus the extension is used as typed.
          return "klassetfolder://" + FileName +
                 (FileName.Contains(".") ? "" : AssetProviderAlvaDor.GetExtensionFromAssetType(AssetType));
      }
    }

    private bool CheckNameValid(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        errorProvider1.SetError(editBoxName, "Name is mandatory");
        return false;
      }
      else if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
      {
        errorProvider1.SetError(editBoxName, "Name contains invalid characters");
        return false;
      }
      else if (name.Contains(".") && !name.ToLower().EndsWith(AssetProviderAlvaDor.GetExtensionFromAssetType(AssetType)))
      {
        // Any dot makes the name count as having an extension, so "a.b" fails unless it ends with
        // this type's extension. Only the name is lower-cased before the comparison.
        errorProvider1.SetError(editBoxName, "Name must have extension \"" + AssetProviderAlvaDor.GetExtensionFromAssetType(AssetType) + "\"");
        return false;
      }

      // Clears any earlier error once the name passes every check.
      errorProvider1.SetError(editBoxName, null);
      return true;
    }

    private void gridAssetFiles_SelectionChanged(object sender, EventArgs e)
    {
      if (gridAssetFiles.SelectedItems.Count > 0)
      {
        // The grid's current row is taken as the selected row.
        var assetRef = (AssetRef)gridAssetFiles.GetRow().DataRow;
        editBoxName.Text = assetRef.Caption;
      }
    }

    /// <summary>
    /// This will find the asset with the matching name, and select it and scroll to that
    /// If it has been found then set a flag to ensure we don't clear the selection
    /// </summary>
    private void gridAssetFiles_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
    {
      AssetRef assetRef = (AssetRef)e.Row.DataRow;
      if (assetRef.Caption == InitialFileName)
      {
        // LoadingRow fires once per row, so the current row moves to whichever row matches the
        // initial name.
        gridAssetFiles.Row = e.Row.RowIndex;
        _foundInitialName = true;
      }
      // This runs for every loaded row, so the name box ends up holding InitialFileName whatever
      // the row selection did to it.
      editBoxName.Text = InitialFileName;

      if (!_foundInitialName)
      {
        // Until the matching row has loaded, the grid's default selection is cleared so that no
        // unrelated asset appears to be chosen.
        gridAssetFiles.SelectedItems.Clear();
      }
    }

    private void editBoxName_TextChanged(object sender, EventArgs e)
    {
      CheckNameValid(FileName);
      FirePPCStatusChanged();
    }

    private void editBoxName_Enter(object sender, EventArgs e)
    {
      // All text is selected here only on keyboard focus, when no mouse button is held. A mouse
      // click is handled in MouseUp instead, because the click itself would reset the selection.
      if (Form.MouseButtons == MouseButtons.None)
      {
        editBoxName.SelectAll();
        alreadyFocused = true;
      }
    }

    private void editBoxName_Leave(object sender, EventArgs e)
    {
      alreadyFocused = false;
    }

    private void editBoxName_MouseUp(object sender, MouseEventArgs e)
    {
      // Select all text only if not already focused and there is no existing selection.
      if (!alreadyFocused && editBoxName.SelectionLength == 0)
      {
        alreadyFocused = true;
        editBoxName.SelectAll();
      }
    }

    #region Overrides of ProtocolControl

    public override bool OverwriteConfirm()
    {
      // The development check comes first: an existing development asset triggers the overwrite
      // prompt, and otherwise a runtime asset triggers the new-asset prompt. A name found in
      // neither place needs no prompt, and both No and Cancel count as refusal.
      if (KLProtocol.IsAssetInDev(GetURL()))
      {
        return MessageBox.Show(Parent, "Overwrite existing file?", "Overwrite Warning", MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
      }
      else if (KLProtocol.IsAssetInRuntime(GetURL()))
      {
        return MessageBox.Show(Parent, "Create new development asset?", "New Asset Warning", MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
      }
      return true;
    }

    #endregion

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
      this.components = new System.ComponentModel.Container();
      Janus.Windows.GridEX.GridEXLayout gridAssetFiles_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KLSaveAsControl));
      this.editBoxName = new Janus.Windows.GridEX.EditControls.EditBox();
      this.label1 = new System.Windows.Forms.Label();
      this.gridAssetFiles = new Janus.Windows.GridEX.GridEX();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.gridAssetFiles)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // editBoxName
      // 
      this.editBoxName.Location = new System.Drawing.Point(76, 6);
      this.editBoxName.Name = "editBoxName";
      this.editBoxName.Size = new System.Drawing.Size(278, 20);
      this.editBoxName.TabIndex = 0;
      this.editBoxName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
      this.editBoxName.TextChanged += new System.EventHandler(this.editBoxName_TextChanged);
      this.editBoxName.Enter += new System.EventHandler(this.editBoxName_Enter);
      this.editBoxName.Leave += new System.EventHandler(this.editBoxName_Leave);
      this.editBoxName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.editBoxName_MouseUp);
      // 
      // label1
      // 
      this.label1.Dock = System.Windows.Forms.DockStyle.Left;
      this.label1.Location = new System.Drawing.Point(0, 0);
      this.label1.Name = "label1";
      this.label1.Padding = new System.Windows.Forms.Padding(4);
      this.label1.Size = new System.Drawing.Size(90, 30);
      this.label1.TabIndex = 1;
      this.label1.Text = "klassetfolder://";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
      this.gridAssetFiles.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
      this.gridAssetFiles.Location = new System.Drawing.Point(4, 2);
      this.gridAssetFiles.Name = "gridAssetFiles";
      this.gridAssetFiles.Size = new System.Drawing.Size(368, 120);
      this.gridAssetFiles.TabIndex = 8;
      this.gridAssetFiles.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
      this.gridAssetFiles.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
      this.gridAssetFiles.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridAssetFiles_LoadingRow);
      this.gridAssetFiles.SizeChanged += new System.EventHandler(this.gridAssetFiles_SizeChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.gridAssetFiles);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 20);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
      this.panel1.Size = new System.Drawing.Size(376, 124);
      this.panel1.TabIndex = 9;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.editBoxName);
      this.panel2.Controls.Add(this.label1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(0, 144);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(376, 30);
      this.panel2.TabIndex = 10;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.label3);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel3.Location = new System.Drawing.Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Padding = new System.Windows.Forms.Padding(4);
      this.panel3.Size = new System.Drawing.Size(376, 20);
      this.panel3.TabIndex = 11;
      // 
      // label3
      // 
      this.label3.Dock = System.Windows.Forms.DockStyle.Left;
      this.label3.Location = new System.Drawing.Point(4, 4);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(68, 12);
      this.label3.TabIndex = 0;
      this.label3.Text = "Assets:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // KLSaveAsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel3);
      this.Name = "KLSaveAsControl";
      this.Size = new System.Drawing.Size(376, 174);
      ((System.ComponentModel.ISupportInitialize)(this.gridAssetFiles)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
