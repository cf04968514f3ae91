using System;
using System.Linq;
using System.Windows.Forms;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    /// <summary>
    /// Lists the Salesforce global assets of the type; the URL is the asset's RxKey.
    /// </summary>
    public class SFSelectControl : ProtocolControl
    {
        protected readonly ListBox listAssets = new ListBox { Dock = DockStyle.Fill };

        public SFSelectControl()
        {
            Controls.Add(listAssets);
            listAssets.SelectedIndexChanged += (s, e) => FirePPCStatusChanged();
            listAssets.DoubleClick += (s, e) => FirePPCComplete();
        }

        public AssetType AssetType { get; set; }

        public SFProtocol Protocol { get; set; }

        public void Init(SFProtocol protocol, AssetType assetType)
        {
            Protocol = protocol;
            AssetType = assetType;
            listAssets.Items.AddRange(SFProtocol.GetAssets(assetType).Select(a => (object)a.RxKey).ToArray());
        }

        public override bool IsOKEnabled
        {
            get { return listAssets.SelectedItem != null; }
        }

        public override string GetURL()
        {
            return (string)listAssets.SelectedItem;
        }
    }

    /// <summary>
    /// Name box over the asset list; the URL is "sf://" plus the name with the type's extension.
    /// </summary>
    public class SFSaveAsControl : SFSelectControl
    {
        private readonly TextBox textName = new TextBox { Dock = DockStyle.Top };

        public SFSaveAsControl()
        {
            Controls.Add(textName);
            textName.TextChanged += (s, e) => FirePPCStatusChanged();
            listAssets.SelectedIndexChanged += (s, e) => { if (listAssets.SelectedItem != null) textName.Text = ((string)listAssets.SelectedItem).Replace("sf://", ""); };
        }

        public void Init(SFProtocol protocol, AssetType assetType, string name)
        {
            Init(protocol, assetType);
            textName.Text = name;
        }

        public override bool IsOKEnabled
        {
            get { return !string.IsNullOrEmpty(textName.Text); }
        }

        public override string GetURL()
        {
            return "sf://" + Protocol.ApplyExtension(AssetType, textName.Text);
        }
    }
}
