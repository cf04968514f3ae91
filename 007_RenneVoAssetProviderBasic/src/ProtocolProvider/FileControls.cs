using System;
using System.IO;
using System.Windows.Forms;
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    /// <summary>
    /// A path box with a Browse button; the URL is "file://" plus the path.
    /// </summary>
    public class FileSelectControl : ProtocolControl
    {
        protected readonly TextBox textPath = new TextBox { Dock = DockStyle.Top };
        protected readonly Button buttonBrowse = new Button { Text = "Browse...", Dock = DockStyle.Top };

        public FileSelectControl()
        {
            Controls.Add(buttonBrowse);
            Controls.Add(textPath);
            textPath.TextChanged += (s, e) => FirePPCStatusChanged();
            buttonBrowse.Click += (s, e) => Browse();
        }

        public AssetType AssetType { get; set; }

        public FileProtocol Protocol { get; set; }

        public void Init(FileProtocol protocol, AssetType assetType)
        {
            Protocol = protocol;
            AssetType = assetType;
        }

        protected string Filter
        {
            get
            {
                string ext = AssetProviderBasic.GetExtensionFromAssetType(AssetType);
                return AssetType + " files (*" + ext + ")|*" + ext + "|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            }
        }

        protected virtual void Browse()
        {
            OpenFileDialog f = new OpenFileDialog { Filter = Filter };
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                textPath.Text = f.FileName;
                FirePPCComplete();
            }
        }

        public override bool IsOKEnabled
        {
            get { return File.Exists(textPath.Text); }
        }

        public override string GetURL()
        {
            return "file://" + textPath.Text;
        }
    }

    public class FileSaveAsControl : FileSelectControl
    {
        public void Init(FileProtocol protocol, AssetType assetType, IAsset asset, string name)
        {
            Init(protocol, assetType);
            // A file asset is offered under its own path, anything else under the given name.
            textPath.Text = (asset != null && asset.URL != null && asset.URL.StartsWith("file://")) ? FileProtocol.URLToFileSystem(asset.URL) : name;
        }

        protected override void Browse()
        {
            SaveFileDialog f = new SaveFileDialog { Filter = Filter, FileName = textPath.Text, OverwritePrompt = false };
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                textPath.Text = f.FileName;
                FirePPCComplete();
            }
        }

        public override bool IsOKEnabled
        {
            get { return Path.IsPathRooted(textPath.Text) && textPath.Text.IndexOfAny(Path.GetInvalidPathChars()) < 0; }
        }

        public override bool OverwriteConfirm()
        {
            if (!File.Exists(textPath.Text)) return true;
            return MessageBox.Show(Parent, "Overwrite existing file?", "Overwrite Warning", MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
        }
    }
}
