using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using RenneVo.AppspaceEditor;
using RenneVo.Core;
using Xunit;

public class AppspaceEditorTests
{
    [Fact]
    public void TheExplorerAndTheNodesPanelKeepTheirSizes()
    {
        BlockEditor.Tests.Installation.Run(typeof(AppspaceEditorTests).FullName + "." + nameof(MoveBetweenNodes));
    }

    /// <summary>
    /// In the installation: the editor as Main runs it (its Load starts it), an appspace with a RegWin and a connector,
    /// then the user moves between the RegWin, the connector, the RegWins folder and the appspace in the Explorer tree.
    /// </summary>
    public static void MoveBetweenNodes()
    {
        Exception error = null;
        using (var form = new AppspaceEditorForm())
        {
            form.Shown += (s, e) =>
            {
                try
                {
                    var appspace = new Appspace { ID = "Crm", Namespace = "Tests" };
                    appspace.RegWins.Add(new RegWin { ID = "Main" });
                    var connector = new Connector { ID = null };
                    connector.Code = connector.Code.Replace("CONNECTOR_NAMESPACE", "Crm").Replace("CONNECTOR_NAME", "Name");
                    connector.Compile();
                    appspace.Connectors.Add(connector);
                    form.CurrentAppspace = appspace;
                    var tree = (TreeView)typeof(AppspaceEditorForm).GetField("treeExplorer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    var explorer = (UIPanelBase)typeof(AppspaceEditorForm).GetField("uiPanelExplorer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    var size = form.Size;
                    TreeNode root = tree.Nodes[0], regWins = root.Nodes[0];
                    foreach (ExplorerTreeNode node in new[] { regWins.Nodes[0], root.Nodes[1].Nodes[0], regWins, root })
                    {
                        int height = node.Panel.Height;
                        tree.SelectedNode = node;
                        Application.DoEvents();

                        Assert.True(explorer.Visible && explorer.Width == 255 && explorer.Height >= 466, node.Text + ": explorer " + explorer.Bounds);
                        Assert.True(node.Panel.Visible && node.Panel.Left == explorer.Right && node.Panel.Right == form.ClientSize.Width &&
                            node.Panel.Height == height && node.Panel.Bottom <= form.ClientSize.Height, node.Text + ": panel " + node.Panel.Bounds);
                        Assert.Equal(size, form.Size);
                    }
                }
                catch (Exception ex) { error = ex; }
                form.Close();
            };
            Application.Run(form);
        }
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }
}
