using System.Windows.Forms;
using Janus.Windows.UI.Dock;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// A node of the editor's explorer tree: the panel that shows it and the appspace object it stands for
	/// (null for the appspace and folder nodes).
	/// </summary>
	public class ExplorerTreeNode : TreeNode
	{
		private UIPanelBase _panel;
		private object _data;

		public ExplorerTreeNode(string text, UIPanelBase panel, object data) : base(text)
		{
			_panel = panel;
			_data = data;
		}

		public UIPanelBase Panel
		{
			get { return _panel; }
		}

		public object Data
		{
			get { return _data; }
			set { _data = value; }
		}

		/// <summary>
		/// The first node, at any depth under nodes, whose Data is data; null if none.
		/// </summary>
		public static ExplorerTreeNode FindNodeByData(TreeNodeCollection nodes, object data)
		{
			foreach (TreeNode node in nodes)
			{
				ExplorerTreeNode found = node as ExplorerTreeNode;
				if (found != null && found.Data == data)
					return found;
				found = FindNodeByData(node.Nodes, data);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
