using System;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using RenneVo.Extensibility.Protocol;
using System.Collections.Generic;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    /// <summary>
    /// Save-as panel for the asset folder: the name is typed or copied from an existing asset, and
    /// the URL is built from it.
    /// </summary>
    public class AFSaveAsControl : ProtocolControl
    {
        private readonly EditBox editBoxName = new EditBox { Dock = DockStyle.Top };
        private readonly GridEX gridAssetFiles = new GridEX { Dock = DockStyle.Fill, GroupByBoxVisible = false, ColumnAutoResize = true };
        private readonly ErrorProvider errorProvider1 = new ErrorProvider();
        private readonly List<AssetRef> _assetFolderFileList = new List<AssetRef>();

        public AFSaveAsControl()
        {
            gridAssetFiles.ColumnHeaders = InheritableBoolean.False;
            gridAssetFiles.DesignTimeLayout = new GridEXLayout { LayoutString = "<Layout><Column Key=\"Caption\" DataMember=\"Caption\" Caption=\"Name\" Width=\"250\"/><Column Key=\"Source\" DataMember=\"Source\" Caption=\"Source\" Width=\"80\"/></Layout>" };
            Controls.Add(gridAssetFiles);
            Controls.Add(editBoxName);
            editBoxName.TextChanged += (s, e) => { CheckNameValid(editBoxName.Text); FirePPCStatusChanged(); };
        }

        public AssetType AssetType { get; set; }

        public AFProtocol Protocol { get; set; }

        public void Init(AFProtocol protocol, AssetType assetType, string name)
        {
            Protocol = protocol;
            AssetType = assetType;
            foreach (var file in AFProtocol.GetAssetFileList("*" + AssetProviderBasic.GetExtensionFromAssetType(AssetType)))
            {
                _assetFolderFileList.Add(new AssetRef { Caption = file.Key, FileName = file.Value, Source = Protocol.GetAdditionalInfo("assetfolder://" + file.Key) });
            }
            gridAssetFiles.SetDataBinding(_assetFolderFileList, null);
            gridAssetFiles.SelectedItems.Clear();
            gridAssetFiles.SelectionChanged += (s, e) =>
            {
                if (gridAssetFiles.SelectedItems.Count > 0) editBoxName.Text = ((AssetRef)gridAssetFiles.GetRow().DataRow).Caption;
            };
            editBoxName.Text = name;
        }

        public override bool IsOKEnabled
        {
            get { return GetURL() != null; }
        }

        public override string GetURL()
        {
            string name = editBoxName.Text;
            if (!CheckNameValid(name)) return null;
            return "assetfolder://" + name + (name.Contains(".") ? "" : AssetProviderBasic.GetExtensionFromAssetType(AssetType));
        }

        private bool CheckNameValid(string name)
        {
            string error = null;
            if (string.IsNullOrEmpty(name))
                error = "Name is mandatory";
            else if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                error = "Name contains invalid characters";
            else if (name.Contains(".") && !name.ToLower().EndsWith(AssetProviderBasic.GetExtensionFromAssetType(AssetType)))
                error = "Name must have extension \"" + AssetProviderBasic.GetExtensionFromAssetType(AssetType) + "\"";

            errorProvider1.SetError(editBoxName, error);
            return error == null;
        }

        public override bool OverwriteConfirm()
        {
            if (AFProtocol.IsAssetInDev(GetURL()))
                return MessageBox.Show(Parent, "Overwrite existing file?", "Overwrite Warning", MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
            if (AFProtocol.IsAssetInRuntime(GetURL()))
                return MessageBox.Show(Parent, "Create new development asset?", "New Asset Warning", MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
            return true;
        }
    }
}
