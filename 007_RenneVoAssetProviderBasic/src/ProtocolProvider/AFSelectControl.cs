/*
 * Lets the user pick an asset-folder file of one asset type from a grid and returns its protocol
 * URL. Init must run first: it stores the protocol and type, lists matching files, wraps each as
 * an AssetRef and binds the list to the grid. Selection changes then refresh the label and raise a
 * status change, and a double-click completes the control.
 */
using RenneVo.AssetProviderBasic;
using RenneVo.Extensibility.Protocol;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
	public partial class AFSelectControl : ProtocolControl
	{
		/// <summary>
		/// Backing list bound to the grid; each entry holds a caption, a file path and a source.
		/// </summary>
		readonly List<AssetRef> _assetFolderFileList = new List<AssetRef>();
		public AFSelectControl()
		{
			InitializeComponent();

			lblURL.Text = "";
		}

		public AssetType AssetType { get; set; }

		public AFProtocol Protocol { get; set; }

		/*
		 * Initlize this control
		 */
		public void Init( AFProtocol protocol, AssetType assetType)
		{
			Protocol = protocol;
			AssetType = assetType;

			// The pattern is "*" plus the type's extension, so Block gives "*.block"; a type with
			// no extension gives null, and "*" + null is "*". Keys become captions and values
			// become file paths.
			foreach( var asset in AFProtocol.GetAssetFileList("*"+GetExtension()))
			{
				string source = Protocol.GetAdditionalInfo("assetfolder://" + asset.Key);

				AssetRef assetRef = new AssetRef();
				assetRef.Caption = asset.Key;
				assetRef.FileName = asset.Value;
				assetRef.Source = source;
				_assetFolderFileList.Add( assetRef);
			}

			gridAssetFiles.SetDataBinding( _assetFolderFileList, null);
			// No row starts selected, so IsOKEnabled stays false until the user picks one.
			gridAssetFiles.SelectedItems.Clear();
		}

		private void gridAssetFiles_DoubleClick(object sender, EventArgs e)
		{
			FirePPCComplete();
		}

		public override bool IsOKEnabled
		{
			get 
			{
				return gridAssetFiles.SelectedItems.Count > 0;
			}
		}

		public override string GetURL()
		{
			if (gridAssetFiles.SelectedItems.Count == 0)
				return null;

			// Reads the current row's AssetRef and converts its file path through the protocol.
			AssetRef assetRef = (AssetRef)gridAssetFiles.GetRow().DataRow;

			// we have to convert to the protocol first

			return Protocol.ConvertFilePathToProtocol( assetRef.FileName);
		}

		string GetFilter()
		{
			// Builds a file-dialog filter string for the current type; any other type yields null.
			if( AssetType == AssetType.Appspace )
				return "Appspace files (*.appspace)|*.appspace|" +
					   "Template files (*.appspacetemplate)|*.appspacetemplate|" +
					   "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
			else if (AssetType == AssetType.XModel)
				return "XModel files (*.xmodel)|*.xmodel|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
			else if (AssetType == AssetType.Action)
				return "Action files (*.action)|*.action|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
			else if (AssetType == AssetType.Block)
				return "Block files (*.block)|*.block|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
			else if (AssetType == AssetType.Config)
				return "Xml files (*.xml)|*.xml|All files (*.*)|*.*";

			return null;
		}

		string GetExtension()
		{
			if (AssetType == AssetType.Appspace)
				return ".appspace";
			else if (AssetType == AssetType.XModel)
				return ".xmodel";
			else if (AssetType == AssetType.Action)
				return ".action";
			else if (AssetType == AssetType.Block)
				return ".block";
			else if (AssetType == AssetType.Config)
				return ".xml";

			return null;
		}

		private void gridAssetFiles_SelectionChanged(object sender, EventArgs e)
		{
			// With no selection GetURL returns null, so the label reads just "Asset: ".
			lblURL.Text = "Asset: " + GetURL();
			FirePPCStatusChanged();
		}

		private void AFSelectControl_Load(object sender, EventArgs e)
		{
			gridAssetFiles.SelectedItems.Clear();
		}

		private void gridAssetFiles_SizeChanged(object sender, EventArgs e)
		{
			gridAssetFiles.AutoSizeColumns();
		}
	}
}
