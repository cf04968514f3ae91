using System;
using System.IO;
using RenneVo.ActionEditor;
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
}
