using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.IO;

using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using Janus.Windows.GridEX;

using RenneVo.Core;
using RenneVo.Core.Scripting;
using static RenneVo.Core.Serializers;
using RenneVo.ButtonLib;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Summary description for AppspaceEditorForm.
	/// </summary>
	public partial class AppspaceEditorForm : Form, IConnectorManager
	{

		/// <summary>
		/// Opens the file and reads it with XmlSerializer as the given type, showing a wait cursor
		/// meanwhile. The reader is closed and the cursor restored in the finally block even when
		/// deserialization throws, and the exception still reaches the caller.
		/// </summary>
		private object DeserializeFromFile(string fileName, Type type)
		{
			// The cursor is set before the reader is opened, so if the file cannot be opened the
			// wait cursor stays up, because the finally block is never entered.
			Cursor = Cursors.WaitCursor;
			TextReader tr = new System.IO.StreamReader(fileName);
		
			try
			{
				XmlSerializer s = new XmlSerializer(type);
				return s.Deserialize(tr);
			}
			finally
			{
				Cursor = Cursors.Arrow;
				tr.Close();
			}
		}

		/// <summary>
		/// Sorts and redraws the tree before anything is written, so both the file and the explorer
		/// show the same order. Returns false when the user cancels at the incomplete-snippet
		/// prompt, and also when saving throws, in which case the error is shown instead of
		/// rethrown.
		/// </summary>
		private bool FileSave()
		{
			try
			{
				// re-sort connectors and reg_wins before saving.  tries to make it pretty.
				ResortConnectors();
				ResortRegWins();
				TreeRefresh();

				// A profile still named as the autosave file is routed through Save As so the user
				// picks a real name and the autosave file is not overwritten. FileSaveAs sorts and
				// refreshes a second time, which does no harm.
				if(CurrentAsset.Name == "AutoSave.appspace")
					return FileSaveAs();

                if(!ConfirmInvalid())
				    return false;

                // The wizard flag is cleared on every manual save, whichever route the save takes.
                CurrentAsset.Appspace.IsWizard = false;
                Boolean ret = CurrentAsset.Save();
				SetTitlebarText();
				return ret;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message ,"Asset Provider Error");
				return false;
			}
		}

		/// <summary>
		/// Unlike FileSave, the invalid-snippet prompt comes before the sort here, so cancelling
		/// leaves the tree and the lists untouched.
		/// </summary>
		private bool FileSaveAs()
		{
			try
			{
				if(!ConfirmInvalid())
					return false;

				// re-sort connectors and reg_wins before saving.  tries to make it pretty.
				ResortConnectors();
				ResortRegWins();
				TreeRefresh();
				CurrentAsset.Appspace.IsWizard = false;
				Boolean ret = CurrentAsset.SaveAs();
				SetTitlebarText();
				return ret;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message ,"Asset Provider Error");
				return false;
			}
		}

		/// <summary>
		/// Ask the user the confirm saving the appspace, if some of the snippets had invalid paths.
		/// </summary>
		private bool ConfirmInvalid()
		{
			// look for regwins with invalid snippets
			foreach(RegWin win  in CurrentAppspace.RegWins)
			{
                // Only the first RegWin holding an "(Invalid)" snippet is named. Its prompt answer
                // is the result for the whole profile, and the remaining RegWins are not checked.
                foreach(Snippet snippet in win.Snippets)
				{
					if(snippet.Path == "(Invalid)")
						return (MessageBox.Show(this, "Incomplete snippets have been found in RegWin "+win.ID+"."
							+"\n\nDo you want to continue?", "Incomplete Warning", MessageBoxButtons.YesNo,
							MessageBoxIcon.Exclamation) == DialogResult.Yes);
				}
			}
            return true;
		}

		/// <summary>
		/// Writes the current appspace to the autosave file without calling the asset's save, so
		/// the asset's own save state is left alone. Any pending connector script edits are
		/// compiled into the connector first, so the file holds the edited code.
		/// </summary>
		public void AutoSaveAppspace()
		{
			Cursor = Cursors.WaitCursor;

			// autosave connector if in editor mode
			if (uiPanelManager1.ActivePanel == uiPanelConnectorEditor)
				// autosave current connector script before save
				AutoSaveConnector();

			// re-sort connectors and reg_wins before saving.  tries to make it pretty.
			this.ResortConnectors();
			// Sorting here reorders the live lists, so the open grids and tree can drift from the
			// saved order until the next TreeRefresh.
			this.ResortRegWins();

			// modify file only; MUST NOT change the asset itself because of file provider ack
			CurrentAppspace.LastSave = DateTime.Now;
			// A serializer failure here propagates to the caller, and the wait cursor below is
			// then never reset.
			AppspaceSerializer.SerializeToFile(CurrentAppspace, AutoAppspaceSaveFileName());

			Cursor = Cursors.Arrow;
		}

		
		private void ResortRegWins()
		{	
			CurrentAppspace.RegWins.Sort();
		}

		private void TreeRefresh()
		{
			// take note of what we have selected so we can highlight it after the refresh.
			// define "selected" as such:
			// if node is a RegWin Editor Panel node, use the regwin itself.
			// if node is a Connector Editor Panel node, use the connector itself.
			// else just use the node title.
			object selectedItem = ((ExplorerTreeNode)treeExplorer.SelectedNode).Data;
			// Folder nodes carry no data object, so their text is kept instead. Every restore
			// below compares with ToString, which works for both a data object and a string.
			if(selectedItem == null)
				selectedItem = treeExplorer.SelectedNode.Text;


			// do the refresh
			treeExplorer.Nodes.Clear();
			treeExplorer.Nodes.Add("Loading...");
            // DoEvents lets the "Loading..." placeholder paint before the slow rebuild. It also
            // lets other queued UI events run while the tree is briefly empty.
            Application.DoEvents();

			// turn off repainting while loading a bunch of stuff
			treeExplorer.BeginUpdate();
			treeExplorer.Nodes.Clear();

			// appspace root node, holds regwins folder and connectors folder
			ExplorerTreeNode node_Appspace = new ExplorerTreeNode("Appspace", uiPanelAppspaceEditor, null);
            treeExplorer.Nodes.Add(node_Appspace);

			// regwins folder, holds regwins
			this._folderNodeRegWin = new ExplorerTreeNode ("RegWins", uiPanelRegWinGrid, null);
            node_Appspace.Nodes.Add(this._folderNodeRegWin);

			// add items to regwins folder.
            foreach (RegWin win in CurrentAppspace.RegWins)
				this.AddToTree(win, false);

			// connectors folder, holds connectors
			this._folderNodeConnector = new ExplorerTreeNode ("Connectors", uiPanelConnectorGrid, null);
			node_Appspace.Nodes.Add(this._folderNodeConnector);

			// add items to connectors folder.
            foreach (RenneVo.Core.Connector cs in CurrentAppspace.Connectors)
				this.AddToTree(cs, false);

			treeExplorer.ExpandAll();

			// let panel paint.
			treeExplorer.EndUpdate();


			// attempt to highlight (select) node according to what we captured at the start
			TreeNode nodeSelect = null;
			// The fixed layout is Nodes[0] as the appspace root, Nodes[0].Nodes[0] as RegWins and
			// Nodes[0].Nodes[1] as Connectors. The checks depend on that order of creation.
			// Folder-level nodes are matched by title.
			if (treeExplorer.Nodes[0].Text == selectedItem.ToString())
				nodeSelect = treeExplorer.Nodes[0];
			else if (treeExplorer.Nodes[0].Nodes[0].Text == selectedItem.ToString())
				nodeSelect = treeExplorer.Nodes[0].Nodes[0];
			else if (treeExplorer.Nodes[0].Nodes[1].Text == selectedItem.ToString())
				nodeSelect = treeExplorer.Nodes[0].Nodes[1];
			else
			{
				// Item nodes are matched by reference to the old data object, so an item that was
				// replaced rather than edited is not reselected. The break only leaves the inner
				// loop, so the other folder is still scanned.
				for (int j = 0; j < 2; j ++)
				{
                    foreach (ExplorerTreeNode node in treeExplorer.Nodes[0].Nodes[j].Nodes)
					{
						if (node.Data == selectedItem)
						{
							nodeSelect = node;
							break;
						}
					}
				}
			}
			// If nothing matched, SelectedNode is set to null, which leaves the tree without a
			// selection.
			treeExplorer.SelectedNode = nodeSelect;

		}

		private void ResortConnectors()
		{
			// sort (if an older list, or something was added out of order or w/e)
			CurrentAppspace.Connectors.Sort();
		}

		// These (right click) commands could apply to either:
		// 1. the markers selected in the RegWinModifyControl's grid
		// 2. if none are selected, all the regwins in the appspace editor (via seturation)
		// We can find out which by qurying the selection indexes


		private void RegWinSnippetsDelete()
		{
			// Each command below brings its tab to the front before acting on that tab's grid.
			// Setting the tab raises TabChanged, which refreshes the command state and the
			// caption.
			if(this.regWinControl1.CurrentTabPage != "Snippets")
				this.regWinControl1.CurrentTabPage = "Snippets";
			this.regWinControl1.RwSnippetControl.RemoveSelected();
		}

		private void RegWinClickItsDelete()
		{
			if(this.regWinControl1.CurrentTabPage != "ClickIts")
				this.regWinControl1.CurrentTabPage = "ClickIts";
			this.regWinControl1.RwClickItControl.RemoveSelected();
		}

		private void RegWinShortcutsDelete()
		{
			if(this.regWinControl1.CurrentTabPage != "Shortcuts")
				this.regWinControl1.CurrentTabPage = "Shortcuts";
			this.regWinControl1.RwShortcutControl.RemoveSelected();
		}

		private void RegWinSnippetsNew()
		{
			if(this.regWinControl1.CurrentTabPage != "Snippets")
				this.regWinControl1.CurrentTabPage = "Snippets";
			bool wasAdded;
			// After a snippet is added, the tree jumps to the connector of _currentSnippet. This
			// relies on the grid selection handler having already moved CurrentSnippet to the new
			// snippet.
			this.regWinControl1.RwSnippetControl.Add(out wasAdded);
			if(wasAdded)
				GoToNode(ExplorerTreeNode.FindNodeByData(treeExplorer.Nodes, _currentSnippet.Connector));
		}

		private void RegWinSnippetsEdit()
		{
			if(this.regWinControl1.CurrentTabPage != "Snippets")
				this.regWinControl1.CurrentTabPage = "Snippets";
			bool wasModified;
			this.regWinControl1.RwSnippetControl.EditSelected(out wasModified);
			if(wasModified)
				GoToNode(ExplorerTreeNode.FindNodeByData(treeExplorer.Nodes, _currentSnippet.Connector));
		}

		private void RegWinClickItsEdit()
		{
			if(this.regWinControl1.CurrentTabPage != "ClickIts")
				this.regWinControl1.CurrentTabPage = "ClickIts";
			this.regWinControl1.RwClickItControl.EditSelected();
		}

		private void RegWinShortcutsEdit()
		{
			if (this.regWinControl1.CurrentTabPage != "Shortcuts")
				this.regWinControl1.CurrentTabPage = "Shortcuts";
			this.regWinControl1.RwShortcutControl.EditSelected();
		}


		private void RegWinClickItsNew()
		{
			if(this.regWinControl1.CurrentTabPage != "ClickIts")
				this.regWinControl1.CurrentTabPage = "ClickIts";
			this.regWinControl1.RwClickItControl.Add();
		}

		private void RegWinShortcutsNew()
		{
			if (this.regWinControl1.CurrentTabPage != "Shortcuts")
				this.regWinControl1.CurrentTabPage = "Shortcuts";
			this.regWinControl1.RwShortcutControl.New();
		}

		private void RegWinMarkersNew()
		{
			if (this.regWinControl1.CurrentTabPage != "Markers")
				this.regWinControl1.CurrentTabPage = "Markers";
			this.regWinControl1.RwMarkerControl.Add();
		}

		private void RegWinMarkersEdit(){
			if(this.regWinControl1.CurrentTabPage!= "Markers")
				this.regWinControl1.CurrentTabPage = "Markers";
			this.regWinControl1.RwMarkerControl.EditSelected();}

		private void RegWinMarkersDelete(){
			if(this.regWinControl1.CurrentTabPage!= "Markers")
				this.regWinControl1.CurrentTabPage = "Markers";
			this.regWinControl1.RwMarkerControl.RemoveSelected();}

		private void RegWinMarkersEnable(){
			if(this.regWinControl1.CurrentTabPage!= "Markers")
				this.regWinControl1.CurrentTabPage = "Markers";
			this.regWinControl1.RwMarkerControl.FlipEnableForSelected();}

		private void RegWinMarkersHilight(){
			if(this.regWinControl1.CurrentTabPage!= "Markers")
				this.regWinControl1.CurrentTabPage = "Markers";
			this.regWinControl1.RwMarkerControl.HilightSelected();}

		private void RegWinMarkersCompare()
		{
			if(this.regWinControl1.CurrentTabPage!= "Markers")
				this.regWinControl1.CurrentTabPage = "Markers";
			this.regWinControl1.RwMarkerControl.ComparePathSelected();
		}

		private void RegWinSnippetsCompare()
		{
			if(this.regWinControl1.CurrentTabPage!= "Snippets")
				this.regWinControl1.CurrentTabPage = "Snippets";
			this.regWinControl1.RwSnippetControl.ComparePathSelected();
		}
		private void RegWinClickItsCompare()
		{
			if(this.regWinControl1.CurrentTabPage!= "ClickIts")
				this.regWinControl1.CurrentTabPage = "ClickIts";
			this.regWinControl1.RwClickItControl.ComparePathSelected();
		}
		private void RegWinShortcutsCompare()
		{
			if(this.regWinControl1.CurrentTabPage!= "Shortcuts")
				this.regWinControl1.CurrentTabPage = "Shortcuts";
			this.regWinControl1.RwShortcutControl.ComparePathSelected();
		}
		

		/// <summary>
		/// Only jumps to the tree node when the editor panel is closed, so a double click while the
		/// editor is open does nothing. Only the first selected row is used.
		/// </summary>
		private void RegWinEdit()
		{	// this is a double click procesor which goes to the regwin in the explorer tree
			// not the screen node.  this makes sense because it is a doubleclick on an item
			// in the grid, not a request to edit it anywhere per se.
			if(uiPanelRegWinEditor.Closed && gridRegWin.SelectedItems.Count > 0)
				GoToNode(ExplorerTreeNode.FindNodeByData(treeExplorer.Nodes, gridRegWin.SelectedItems[0].GetRow().DataRow));
		}

		private void RegWinDelete()
		{
			RegWin win = CurrentRegWin;
				
			// Delete it.
			CurrentAppspace.RegWins.Remove(win);
			// The removal searches from the root collection, and Nodes.Remove on a root collection
			// affects only top-level nodes.
			RemoveFromTree(win);
			GoToNode(_folderNodeRegWin);
		}

		private void RemoveFromTree(object o)
		{
			ExplorerTreeNode node = ExplorerTreeNode.FindNodeByData(treeExplorer.Nodes, o);
			if(node == null)
				return;
			treeExplorer.Nodes.Remove(node);
		}

		private void FileClose()
		{
			// Closing does nothing when the dirty check reports that the user cancelled.
			if(DirtyCheckCancellation())
				return;

			CurrentAppspace = null;
			CurrentAsset = null;
		}

		public AppspaceAsset CurrentAsset
		{
			get
			{
				return _currentAsset;
			}
			set
			{
				_currentAsset = value;
				SetTitlebarText();
			}
		}

		private void FileNew()
		{
			if(DirtyCheckCancellation())
				return;

            try
            {
                // A null from the prompt means the user cancelled, so the current profile is kept.
                AppspaceAsset appspace = AssetManager.Current.PromptForNewAppspaceAsset();

                if (appspace == null)
                    return;

                CurrentAsset = appspace; // causes title bar udpate too
                CurrentAppspace = CurrentAsset.Appspace;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Asset Provider Error");
            }
		}

		/// <summary>
		/// Builds a RegWin from a template appspace. Template connectors whose ID is new are
		/// compiled and cloned into this appspace, the first template RegWin is cloned (or a blank
		/// one is used), and the template icon is taken only if this appspace has none.
		/// </summary>
		private void RegWinNew()
		{
			// search for regwin template
            Appspace regWinTemplate = RegWinNewForm.PromptForAppspaceTemplate(this, CurrentAppspace);

			if(regWinTemplate == null)
				// aborted
				return;

			// add connectors from the seturation appspace to this appspace if they are not already defined.
			foreach (Connector cs in regWinTemplate.Connectors)
			{
				// Connectors whose ID already exists are skipped silently, so the RegWin binds to
				// the local connector that has the same ID.
				if(!CurrentAppspace.Connectors.ContainsKey(cs.ID))
				{
					// add the clone of the connector to this appspace
                    cs.Compile();	// tie all the compiling to one place.
                    // Compiling the template's connector before cloning it assumes the clone keeps
                    // the compiled state.
                    AddConnector(cs.Clone() as Connector);
				}
			}

            RegWin regWin = regWinTemplate.RegWinCount > 0 ? regWinTemplate.RegWins[0].Clone(false) as RegWin : new RegWin();

            if (CurrentAppspace.IconImage == null)
            {
                CurrentAppspace.IconImage = regWinTemplate.IconImage;
                // The header control is given the appspace again so it picks up the new icon.
                appspaceHeaderControl1.Appspace = CurrentAppspace;
            }

			// add the regwin
			CurrentAppspace.RegWins.Add(regWin);
			AddToTree(regWin, true);

			gridRegWin.Refetch();	// updates view of gridRegWin, don't know why doens't work automatically.
			// Assigning CurrentRegWin comes after AddToTree, so the editor binds to a RegWin that
			// already has a node. The next line then forces the Window tab.
			CurrentRegWin = regWin;	// this sets the tab page automatically.
			regWinControl1.CurrentTabPage = "Window";	
		}

        /// <returns> success if so, fail if we already were using that guy! </returns>
        private bool AddConnector(Connector cs)
        {
            // IDs are unique within an appspace. A clash shows a message and adds nothing to the
            // list or the tree.
            if (CurrentAppspace.Connectors.ContainsKey(cs.ID))
            {
                SlideUpMessageBox.ShowMessage(String.Format("You cannot add this connector to this appspace because this appspace\n" +
                    "already contains a connector with the ID of '{0}'.", cs.ID), MessageBoxButtons.OK, "Duplicate Connector", null);
                
                return false;
            }
            else
            {
                CurrentAppspace.Connectors.Add(cs);
                AddToTree(cs, false);
                return true;
            }
        }

	    private void ConnectorList()
		{
			treeExplorer.SelectedNode = _folderNodeConnector;
		}

        /// <summary>
        /// Returns the connector namespace of the current appspace.  If the appspace hasn't been named
        /// yet, just returns "Connector".
        /// </summary>
        /// <returns></returns>
        private string GetDefaultConnectorNamespace()
        {
            string appspaceID = CurrentAppspace.ID;
            // Example: an appspace with a blank ID yields "Connector", and new connectors then
            // default to IDs like "Connector.Connector1".
            if (Utility.IsBlank(appspaceID))
                return "Connector";
            else
                return appspaceID;
        }

		private void ConnectorNew()
		{
			// set a default ID
			string connectorName = "";
			// Looks for the first free "ConnectorN" under the default namespace, for N from 1 to
			// 9999. If all of those are taken, the loop ends on "Connector9999" even though that
			// name is in use.
			for(int i = 1; i < 10000; i++)
			{
				connectorName = String.Format("Connector{0}", i);
                if (!CurrentAppspace.Connectors.ContainsKey(GetDefaultConnectorNamespace() + "." + connectorName))
					break;
			}


			// create connector and set default code
			Connector cs = new Connector();
            // The ID is cleared so the new connector does not clash with an existing one before
            // its code is compiled. The template placeholders are replaced before compiling so the
            // ID comes from the generated code.
            cs.ID = null;   // prevent new connector collision
            cs.Code = cs.Code.Replace("CONNECTOR_NAMESPACE", GetDefaultConnectorNamespace());
            cs.Code = cs.Code.Replace("CONNECTOR_NAME", connectorName);
            cs.Compile();

			// If AddConnector rejects a duplicate, GoToNode then finds no node and leaves the
			// selection alone.
			AddConnector(cs);
			GoToNode(cs);
		}

		// Common Controls
		// -------------------------

		#region Properties
		public RegWin CurrentRegWin
		{
			get 
			{ 
				return _currentRegWin;
			}
			set
			{
				// Only an actual change of reference is acted on, since the grid and the tree both
				// set this property for the same selection.
				if(value == _currentRegWin) 
					return;	// typically a redundant follow up from setting grid selected item
				// update references 
				_currentRegWin = value;
				regWinControl1.RegWin = value;
				SetRegWinCaption();
	
				// for pretty selection pixels
				Application.DoEvents();
			}
		}

		public ClickIt CurrentClickIt
		{
			get 
			{ 
				return _currentClickIt;
			}
			set
			{
				if(_currentClickIt == value) 
					return;
				// update references 
				_currentClickIt = value;
			}
		}
		public FindIt CurrentFindIt
		{
			get 
			{ 
				return _currentFindIt;
			}
			set
			{
				if(_currentFindIt == value) 
					return;
				_currentFindIt = value;
			}
		}

		public Snippet CurrentSnippet
		{
			get 
			{ 
				return _currentSnippet;
			}
			set
			{
				if(_currentSnippet == value) 
					return;
				_currentSnippet = value;
			}
		}

		public Marker CurrentMarker
		{
			get 
			{ 
				return _currentMarker;
			}
			set
			{
				if(_currentMarker == value) 
					return;
				_currentMarker = value;
			}
		}

		/// <summary>
		/// Action:
		/// 1. Shows the specified panel (if any is supplied) as soon as possible.
		/// 2. Hide all other panels.  This seems more color.
		/// 3. We do this because otherwise we get exceptions about focus when moving from item to item
		/// in the tree.
		/// </summary>
		/// <param name="panel"></param>
		private void ShowPanel(UIPanelBase panel)
		{
			// unhide as soon as possible and search the panel we need to show
			// (it might be an unknown subtree item with a dynamically created panel.
			if(panel != null)
				panel.Closed = false;
						
			// then hide all panels except its parent
			uiPanelRegWinEditor.Closed = (panel != uiPanelRegWinEditor);
			uiPanelAppspaceEditor.Closed = (panel != uiPanelAppspaceEditor);
			uiPanelConnectorEditor.Closed = (panel != uiPanelConnectorEditor);
			uiPanelRegWinGrid.Closed = (panel != uiPanelRegWinGrid);
			uiPanelConnectorGrid.Closed = (panel != uiPanelConnectorGrid);
		}

		private void SummaryControl1_NameChanged(object sender, System.EventArgs e)
		{
			SetTitlebarText();
		}

		private void SetTitlebarText()
		{
			// Shows the product name, the appspace ID and the asset name. With no asset, both the
			// ID and the name slot are empty.
			string id  = (CurrentAsset == null) ? null : CurrentAsset.Appspace.ID;
			string name = (CurrentAsset == null) ? "" : "( "+ CurrentAsset.Name + " )"; 
			Text = string.Format("{0}: {1}  {2}",  AssetManager.Current.ProductSuiteDevShortName + " Appspace Editor", id, name);
		}


		#endregion

		public void RegWinList()
		{
			treeExplorer.SelectedNode = this._folderNodeRegWin;
		}

		/// <summary>
		/// Swaps out the panel being shown and refreshes the panel (list or editor).
		/// Also refreshes the context menu to reflect available modification options.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeExplorer_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(!(e.Node is ExplorerTreeNode))
				return;
			ExplorerTreeNode node = e.Node as ExplorerTreeNode;
	
			ShowPanel(node.Panel);

			// this has to go at the end to override any context menu they had.
			uiCommandManager1.SetContextMenu(treeExplorer, null);

			if(node.Panel == uiPanelRegWinGrid){
				CommandState=CommandState.RegWinList;
				uiCommandManager1.SetContextMenu(treeExplorer, uiContextMenuRegWin);

				regWinControl1.CurrentTabPage = "Window";
			}
			else if(node.Panel == uiPanelRegWinEditor)
			{
				// update current regin in panel
				CurrentRegWin = node.Data as RegWin;

				// update command manager
				switch(regWinControl1.CurrentTabPage)
				{
					case "Window":		CommandState=CommandState.RegWinWindow;		break;
					case "Markers":		CommandState=CommandState.RegWinMarker;		break;
					case "Snippets":	CommandState=CommandState.RegWinSnippet;	break;
					default: break;
				}
				uiCommandManager1.SetContextMenu(treeExplorer, uiContextMenuRegWin);
			}
			else if(node.Panel == uiPanelAppspaceEditor){
				CommandState=CommandState.Appspace;
				uiCommandManager1.SetContextMenu(treeExplorer, uiContextMenuAppspace);
			}
			else if(node.Panel == uiPanelConnectorGrid){
				CommandState=CommandState.ConnectorList;
				uiCommandManager1.SetContextMenu(treeExplorer, uiContextMenuConnector);
			}
			else if(node.Panel == uiPanelConnectorEditor){
				// update current connector in panel 
				CurrentConnector = node.Data as Connector;
				CommandState=CommandState.ConnectorItem;
				uiCommandManager1.SetContextMenu(treeExplorer, uiContextMenuConnector);

				// it's better to focus immediately through all panel state changes
				// so that double-saves don't get trigger after expansion.
				scriptEditorControl1.Focus();
			}
		}

		private CommandState CommandState{get{return _commandState;}set{_commandState=value;}}

		/// <summary>
		/// Since we have multiple command states available all while the regwin panel is active, we
		/// need to set them when our derterming factors chagne, which are panel change, previous selection
		/// and the front tab changing.  We also update the panel name here (since it's also derived)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RegWinControl1_TabChanged(object sender, EventArgs e)
		{
			switch(regWinControl1.CurrentTabPage)
			{
				case "Window":		CommandState=CommandState.RegWinWindow;	break;
				case "Markers":		
					if(this.regWinControl1.RwMarkerControl.Grid.SelectedItems.Count > 0)
						CurrentMarker = (this.regWinControl1.RwMarkerControl.Grid.GetRow().DataRow as Marker);
					else
						CurrentMarker = null;
					CommandState=CommandState.RegWinMarker;	
					break;
				case "Snippets":	
					if(this.regWinControl1.RwSnippetControl.Grid.SelectedItems.Count > 0)
						this.CurrentSnippet = (this.regWinControl1.RwSnippetControl.Grid.GetRow().DataRow as Snippet);
					else
						CurrentSnippet = null;
					CommandState=CommandState.RegWinSnippet;
					break;
				default: break;
			}
			SetRegWinCaption();
		}

		private void SetRegWinCaption()
		{
			if(CurrentRegWin == null)
				uiPanelRegWinEditor.Text = "RegWin Editor";
			else
				uiPanelRegWinEditor.Text = string.Format("RegWin Editor ({0} - {1})", CurrentRegWin.ID, regWinControl1.CurrentTabPage);
		}

		private void RwWindowControl_NameChanged(object sender, EventArgs e)
		{
			// The node text changes only while the editor shows the RegWin of the selected node,
			// so renaming cannot relabel some other node.
			if(uiPanelRegWinEditor.IsActive && ((ExplorerTreeNode)treeExplorer.SelectedNode).Data == regWinControl1.RegWin)
			{
				treeExplorer.SelectedNode.Text = regWinControl1.RwWindowControl.RegID;
				SetRegWinCaption();
			}
		}

		private void uiPanelManager1_PanelClosedChanged(object sender, PanelActionEventArgs e)
		{
			if (e.Panel == this.uiPanelRegWinGrid && !e.Panel.Closed)
				gridRegWin.Refetch();
			else if (e.Panel == this.uiPanelConnectorGrid && !e.Panel.Closed)
				gridConnector.Refetch();
		}

		private void ResynchConnectorInTree()
		{
			ExplorerTreeNode node = ExplorerTreeNode.FindNodeByData(treeExplorer.Nodes, CurrentConnector);
			if(node == null)
				return;
			// A valid compile restores the node text from the ID. Otherwise "(Invalid)" is
			// appended once, and the EndsWith check keeps it from stacking on repeated autosaves.
			if(CurrentConnector.IsValid == true)
			{
				node.Text = CurrentConnector.ID;
                ConnectorReplace(CurrentConnector, CurrentConnector);
			}
			else
			{
				if(!(CurrentConnector.ID.EndsWith("(Invalid)")))
				{
					CurrentConnector.ID += "(Invalid)";
					node.Text = CurrentConnector.ID;
				}
			}
		}

		private void AutoSaveConnector()
		{
			// Check to see if modifications need to be saved.
            if (CurrentConnector != null && scriptEditorControl1.IsModified)
            {
                // Reading the script may reset IsModified, so the flag is checked again before
                // compiling. When reading the script clears it, the connector gets the new code
                // but is neither compiled nor resynchronised.
                CurrentConnector.Code = scriptEditorControl1.GetCurrentScript();

                // this allows the dependence of the script editor control to reset itself when we retrieve the script.
                if (scriptEditorControl1.IsModified)
                {
                    CurrentConnector.Compile();
                    ResynchConnectorInTree();
                }
            }
		}

		/// <summary>
		/// Use this validator and the proposedID with eg. a CommandTextBoxTextValidatorControl
		/// </summary>
		/// <param name="connector"></param>
		/// <param name="proposedName"></param>
		/// <returns></returns>
		private bool ConnectorNameValidator(RenneVo.Core.Connector connector, string proposedName)
		{
			// Check that name is unique
            foreach (RenneVo.Core.Connector cs in CurrentAppspace.Connectors)
				if(cs.ID == proposedName && cs != connector)
					return false;
			return true;
		}

		private void gridRegWin_SelectionChanged(object sender, EventArgs e)
		{
		}

		private void gridRegWin_RowDoubleClick(object sender, RowActionEventArgs e)
		{	// this is a double click procesor which goes to the regwin in the explorer tree
			// not the screen node.  this makes sense because it is a doubleclick on an item
			// in the grid, not a request to edit it anywhere per se.
			RegWinEdit();
		}
		
		

		public void GoToNode(ExplorerTreeNode node)
		{
			treeExplorer.SelectedNode = node;
			node.EnsureVisible();
		}

		public void GoToNode(RenneVo.Core.Connector connector)
		{
			// Only connector nodes are searched. With no match nothing is selected, and with
			// several matches the last one wins.
			foreach (ExplorerTreeNode node in _folderNodeConnector.Nodes)
				if (node.Data == connector)
					GoToNode(node);
		}

		public void GoToNode(RegWin regWin)
		{
            foreach (ExplorerTreeNode node in _folderNodeRegWin.Nodes)
				if (node.Data == regWin)
					GoToNode(node);
		}

		private void treeExplorer_MouseDown(object sender, MouseEventArgs e)
		{
			// Context menu
			if(e.Button == MouseButtons.Right)
			{
				TreeNode node = treeExplorer.GetNodeAt(new Point(e.X,e.Y));
				if(node!=null){
					// Select it.
					treeExplorer.SelectedNode = node;	
				}
			}
		}

		private void gridConnector_RowDoubleClick(object sender, RowActionEventArgs e)
		{
			ConnectorEdit();
		}

		private void ConnectorEdit()
		{
			if(uiPanelConnectorEditor.Closed && gridConnector.SelectedItems.Count > 0)
				GoToNode(ExplorerTreeNode.FindNodeByData(treeExplorer.Nodes, 
					gridConnector.SelectedItems[0].GetRow().DataRow));
		}

		private void gridConnector_SelectionChanged(object sender, EventArgs e)
		{
            if (gridConnector.SelectedItems.Count > 0)
                CurrentConnector = gridConnector.SelectedItems[0].GetRow().DataRow as Connector;
            else
                CurrentConnector = null;
		}

		public void ConnectorClone()
		{
			// "_CLONE" is appended until the ID is unused. Example: when "A" and "A_CLONE" both
			// exist, the clone becomes "A_CLONE_CLONE".
			Connector co = CurrentConnector.Clone() as Connector;
			
			do
			{
				co.ID = co.ID + "_CLONE";
			}while(CurrentAppspace.Connectors.ContainsKey(co.ID));
			
			// update class code for clone.  find code like "public class XXXXConnector : " and replace it with XXXXConnector_
			Match m = Regex.Match(co.Code, @"(?<=public\s{1,}class\s*)[^\s]*(?=\s{0,}:\s{0,}ConnectorRuntime)", RegexOptions.None);
			if(m.Success)
			{
				co.Code = Regex.Replace(co.Code, @"(?<=public\s{1,}class\s*)[^\s]*(?=\s{0,}:\s{0,}ConnectorRuntime)", m.Value + "_CLONE");

                // Wizard data that records the connector name is renamed the same way, and its
                // hash is recomputed so it matches the renamed data.
                if (co.WizardData != null)
                {
                    co.WizardData = co.WizardData.Replace("<ConnectorName>" + m.Value, "<ConnectorName>" + m.Value + "_CLONE");
                    co.WizardHashCode = co.GetUniqueHash();
                }
			}

			AddConnector(co);
			GoToNode(co);
		}

        public void ConnectorReplace(RenneVo.Core.Connector oldConnector, RenneVo.Core.Connector newConnector)
        {
        }

        public void ConnectorRefresh(RenneVo.Core.Connector connector)
        {
            // Throws if the connector has no node in the Connectors folder, because FindNodeByData
            // returns null there.
            ExplorerTreeNode node = ExplorerTreeNode.FindNodeByData(this._folderNodeConnector.Nodes, connector);
            node.Data = connector;
            node.Text = connector.ID;
        }

		private void ConnectorDelete()
		{
			// The row check only decides whether the command runs. What gets deleted is
			// CurrentConnector, which the grid selection handler keeps in line with the first
			// selected row.
			if(gridConnector.SelectedItems.Count == 0) 
				return;

			// issue: final deletion is blocked if the RegWins are in use by any regwins
			// in the appspace, or the markers, or as snippet or finditits or clickits in the RegWins.
		    Connector connectorToDelete = CurrentConnector;
			ArrayList itemsUsing = new ArrayList();

			// check snippets
			foreach (RegWin win in CurrentAppspace.RegWins)
				foreach (Snippet snippet in win.Snippets)
					if (snippet.Connector.ID == connectorToDelete.ID)
						itemsUsing.Add("Snippet->" + win.ID + "." + snippet.ID);
			
			// check regwins and regwin markers
			foreach (RegWin win in CurrentAppspace.RegWins)
			{
				// Markers, ClickIts, snippets and unanchored magic buttons are compared by
				// connector ID. Anchored button locations never block the delete.
				foreach (Marker mark in win.Markers)
					if (mark.NodeValidator.ConnectorID == connectorToDelete.ID)
						itemsUsing.Add("Marker->" + win.ID + "." + mark.ID);
			
				foreach (ClickIt it in win.ClickIts)
					if (it.ConnectorID == connectorToDelete.ID)
						itemsUsing.Add("ClickIt->" + win.ID + "." + it.ID);

				foreach (MagicButtonLocation loc in win.MagicButtonConfig.Locations)
					if (loc.Anchor == ButtonAnchorLocations.Unanchored && loc.Connector.ID == connectorToDelete.ID)
						itemsUsing.Add("MagicButton->" + win.ID);
			}

			// Deleting is refused while anything uses the connector, and every user is listed so
			// it can be cleared first.
			if(itemsUsing.Count > 0)
			{
				StringBuilder strb = new StringBuilder();
				strb.Append("This connector is currently in use by:\n\n");
				foreach (string item in itemsUsing)
					strb.Append(item + "\n");
			
				// Claim is that hiding the scroll bar corrects a problem with text being cut off...
				strb.Append("\n");

				MessageBox.Show(this, strb.ToString(), "Connector deletion blocked", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// check for an item actually removed, in case exception happened.
            if (gridConnector.GetRow(connectorToDelete) == null)
				return;

			CurrentAppspace.Connectors.Remove(connectorToDelete);
			gridConnector.AutoSizeColumns();

			RemoveFromTree(connectorToDelete);

			GoToNode(this._folderNodeConnector);
		}

		public void SnippetGrid_SelectedSnippetChanged(object sender, EventArgs e)
		{
			if(regWinControl1.RwSnippetControl.Grid.SelectedItems.Count > 0)
				CurrentSnippet = regWinControl1.RwSnippetControl.Grid.SelectedItems[0].GetRow().DataRow as Snippet;
			else
				CurrentSnippet = null;
			// it's ok to send the same state again, since this happens a lot because of synchronized grid selections.
			this.CommandState = CommandState;
		}
		public void ClickItGrid_SelectedClickItChanged(object sender, EventArgs e)
		{
			if(regWinControl1.RwClickItControl.Grid.SelectedItems.Count > 0)
				CurrentClickIt = regWinControl1.RwClickItControl.Grid.SelectedItems[0].GetRow().DataRow as ClickIt;
			else
				CurrentClickIt = null;
			// it's ok to send the same state again, since this happens a lot because of synchronized grid selections.
			this.CommandState = CommandState;
		}
		public void ClickItGrid_SelectedFindItChanged(object sender, EventArgs e)
		{
			if(regWinControl1.RwFindItControl.Grid.SelectedItems.Count > 0)
				CurrentFindIt = regWinControl1.RwFindItControl.Grid.SelectedItems[0].GetRow().DataRow as FindIt;
			else
				CurrentFindIt = null;
			// it's ok to send the same state again, since this happens a lot because of synchronized grid selections.
			this.CommandState = CommandState;
		}
		public void MarkerGrid_SelectedMarkerChanged(object sender, EventArgs e)
		{
			if(regWinControl1.RwMarkerControl.Grid.SelectedItems.Count > 0)
				CurrentMarker = regWinControl1.RwMarkerControl.Grid.SelectedItems[0].GetRow().DataRow as Marker;
			else
				CurrentMarker = null;
			// it's ok to send the same state again, since this happens a lot because of synchronized grid selections.
			this.CommandState = CommandState;
		}

    }
}
