using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.ActionEditor;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;
using RenneVo.Core;
using Xunit;

public class ActionEditorTests
{
    [Fact]
    public void EmbeddingReplacesByNameAndAReplacedDllAsksForRestart()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aetest-" + Guid.NewGuid().ToString("N"))).FullName;
        File.WriteAllText(Path.Combine(dir, "notes.txt"), "n");
        File.WriteAllBytes(Path.Combine(dir, "lib.DLL"), new byte[] { 7, 7 });
        var action = new RenneVo.Core.Action { EmbeddedObjects = new[] { new EmbeddedObject { ID = "Lib.dll", Bytes = new byte[] { 1 } } } };

        using (var form = new EmbeddedFilesForm(action))
        {
            form.AddFile(Path.Combine(dir, "notes.txt"));
            Assert.Equal(EmbeddedFilesForm.EmbeddedFileEditResult.Edit, form.Result);

            form.AddFile(Path.Combine(dir, "lib.DLL"));
            Assert.Equal(EmbeddedFilesForm.EmbeddedFileEditResult.Restart, form.Result);
        }
        Assert.Equal(new[] { "notes.txt", "lib.DLL" }, Array.ConvertAll(action.EmbeddedObjects, eo => eo.ID));
        Assert.Equal(new byte[] { 7, 7 }, action.EmbeddedObjects[1].Bytes);
    }

    [Fact]
    public void RecentActionsKeepTheNewestFourAcrossSaves()
    {
        string key = "MRUTest" + Guid.NewGuid().ToString("N");
        try
        {
            var mru = new MRUFileList(key);
            foreach (string url in new[] { "file://a", "file://b", "file://c", "file://d", "file://e", "FILE://B" })
                mru.Add(url);
            mru.Save();

            Assert.Equal(new[] { "FILE://B", "file://e", "file://d", "file://c" }, new MRUFileList(key).GetList());
        }
        finally
        {
            RxRegistry.CurrentUser.DeleteValue(key, false);
        }
    }

    [Fact]
    public void ATestRunShowsTheActionsLogAndResult()
    {
        BlockEditor.Tests.Installation.Run(typeof(ActionEditorTests).FullName + "." + nameof(TestRun));
    }

    /// <summary>
    /// In the installation: the editor's window as Main runs it opens a developer action, as File / Recent does, and
    /// its Execute button runs it; the action hides the engine window, so the editor's test run starts and closes it.
    /// </summary>
    public static void TestRun()
    {
        SaveDevAction("greet.action", new RenneVo.Core.Action
            {
                Code = "using RenneVo.Scripting.Actions;\n" +
                       "namespace Test { public class Greet : ActionRuntime, IStartByTest, IHasParameters {\n" +
                       "  public override bool HideActionWindow { get { return true; } }\n" +
                       "  public override bool SkipActionSounds { get { return true; } }\n" +
                       "  public ActionParameter[] GetDefaultParameters() { return new[] { new ActionParameter(\"Greeting\", \"\", \"Hello\") }; }\n" +
                       "  public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator) {\n" +
                       "    context.AddToLog(\"Greeting: \" + context.GetParameterValue(\"Greeting\"));\n" +
                       "    context.Sleep(300);\n" +
                       "    return new ActionResultSuccess(\"Greeted\"); } } }\n"
            });
        ActionEngine.ActionLogReadyArgs log = null;
        bool success = false;
        ActionEngine.OnActionLogReady += (s, e) => { log = e; success = ((ActionEngine)s)._executionSuccess; };

        using (var form = new ActionEditorForm())
        {
            form.Shown += (s, e) =>
            {
                form.FileOpen("klassetfolder://greet.action", true);
                form.Controls.Find("scriptEditorControl1", true)[0].Controls.OfType<ToolStrip>().Single().Items
                    .Cast<ToolStripItem>().Single(i => i.Text == "Execute").PerformClick();
                form.Close();
            };
            Application.Run(form);
        }

        Assert.True(success);
        Assert.Equal("Greet", log.ActionID);
        Assert.Equal(new[] { "Greeting: Hello", "Greeted" }, log.ActionLogItems.Select(e => e.Message));
    }

    [Fact]
    public void AddStartByOnASavedActionAddsTheInterfaceAndItsMethod()
    {
        BlockEditor.Tests.Installation.Run(typeof(ActionEditorTests).FullName + "." + nameof(AddStartBy));
    }

    /// <summary>
    /// In the installation: a saved action (its code with "\n" line ends, as the serializer loads it) opens in the
    /// editor's window, and its "Add StartBy Interface" button, with Start by Test picked, adds IStartByTest and its method
    /// and leaves the action modified (closing would ask to save it).
    /// </summary>
    public static void AddStartBy()
    {
        bool dirty = false;
        SaveDevAction("user.action", new RenneVo.Core.Action
            {
                Code = "using RenneVo.Scripting.Actions;\n" +
                       "namespace Test {\n" +
                       "public class User : ActionRuntime, IStartByUser\n" +
                       "{\n" +
                       "  public ActionResult StartByUser(ActionContext context) { return new ActionResultSuccess(); } } }\n"
            });
        using (var form = new ActionEditorForm())
        {
            form.Shown += (s, e) =>
            {
                form.FileOpen("klassetfolder://user.action", true);
                BlockEditor.Tests.Installation.OnDialog<ActionTemplateSelectorForm>(f =>
                {
                    var grid = (GridEX)f.Controls.Find("gridEX1", true)[0];
                    grid.Row = grid.GetRows().Single(r => ((ActionTemplateItem)r.DataRow).Interface == "IStartByTest").Position;
                }, "OK");
                form.Controls.Find("scriptEditorControl1", true)[0].Controls.OfType<ToolStrip>().Single().Items
                    .Cast<ToolStripItem>().Single(i => i.Text == "Add StartBy Interface").PerformClick();
                dirty = form.IsDirty;
                form.IsDirty = false;
                form.Close();
            };
            Application.Run(form);
            Assert.True(BlockEditor.Tests.Installation.Answered);
            Assert.Contains("public class User : ActionRuntime, IStartByUser, IStartByTest\n", form.CurrentAction.Code);
            Assert.Contains("public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator)", form.CurrentAction.Code);
            Assert.True(dirty);
        }
    }

    /// <summary>Saves the action in the development assets folder, where the editor's klassetfolder:// files lie.</summary>
    static void SaveDevAction(string file, RenneVo.Core.Action action) =>
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(KLProtocol.GetDevAssetFolderPath()).FullName, file),
            Serializers.ActionSerializer.SerializeToString(action));
}
