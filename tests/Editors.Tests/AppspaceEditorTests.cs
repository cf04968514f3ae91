using System;
using System.IO;
using System.Linq;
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

    [Fact]
    public void AConnectorsAppspaceReopensUnmodifiedAndAnEditModifiesIt()
    {
        BlockEditor.Tests.Installation.Run(typeof(AppspaceEditorTests).FullName + "." + nameof(EditSaveAndReopen));
    }

    /// <summary>
    /// In the installation: an appspace with a connector in the development assets folder, opened through the editor's
    /// File Open; the user edits the connector's code, adds a new connector from its template and saves, opens the
    /// appspace again and closes it, then opens it, edits and closes it.
    /// </summary>
    public static void EditSaveAndReopen()
    {
        var appspace = new Appspace { ID = "Crm", Namespace = "Tests" };
        var connector = new Connector { ID = null };
        connector.Code = connector.Code.Replace("CONNECTOR_NAMESPACE", "Crm").Replace("CONNECTOR_NAME", "Name");
        appspace.Connectors.Add(connector);
        string folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "AlvaDor Development Assets")).FullName;
        Serializers.AppspaceSerializer.SerializeToFile(appspace, Path.Combine(folder, "crm.appspace"));
        Exception error = null;
        string asked = null;
        using (var form = new AppspaceEditorForm())
        using (var timer = new Timer { Interval = 100 })
        {
            // Answers "No" to the editor's save question, as a user who keeps the file as it is.
            timer.Tick += delegate
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                asked = box.Text;
                box.DialogResult = DialogResult.No;
            };
            timer.Start();
            form.Shown += (s, e) =>
            {
                try
                {
                    Invoke(form, "FileOpen", "klassetfolder://crm.appspace", false);
                    EditConnector(form);
                    Invoke(form, "ConnectorNew");
                    Assert.True((bool)Invoke(form, "FileSave"));

                    Invoke(form, "FileOpen", "klassetfolder://crm.appspace", false);
                    Invoke(form, "FileClose");
                    Assert.Null(asked);

                    Invoke(form, "FileOpen", "klassetfolder://crm.appspace", false);
                    EditConnector(form);
                    Invoke(form, "FileClose");
                    Assert.Equal("Save appspace modifications", asked);
                }
                catch (Exception ex) { error = ex; }
                form.Close();
            };
            Application.Run(form);
        }
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    static object Invoke(AppspaceEditorForm form, string method, params object[] args) =>
        typeof(AppspaceEditorForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
            Array.ConvertAll(args, a => a.GetType()), null).Invoke(form, args);

    /// <summary>The user picks the connector in the Explorer and types a comment at the end of its code.</summary>
    static void EditConnector(AppspaceEditorForm form)
    {
        var tree = (TreeView)typeof(AppspaceEditorForm).GetField("treeExplorer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];
        Application.DoEvents();
        var editor = (RichTextBox)form.Controls.Find("syntaxEditor1", true)[0];
        editor.Select(editor.TextLength, 0);
        editor.SelectedText = "//";
        Application.DoEvents();
    }
}
