using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.XModelEditor;
using Xunit;

/// <summary>
/// The editor's element jobs on an open model. Opening one goes through the asset provider and the licence check
/// (Init); these start behind it, with the model the editor holds.
/// </summary>
public class XModelEditorTests
{
    static XModel Model() => new XModel
    {
        ID = "Customer",
        XModelElements = { new XModelElement("First", ""), new XModelElement("Last", ""), new XModelElement("Phone", "") }
    };

    /// <summary>
    /// The editor's window, shown without its Load handler (Init, the provider and licence gate).
    /// </summary>
    static XModelEditorForm Open(XModel model)
    {
        var form = new XModelEditorForm();
        form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "XModelEditorForm_Load");
        form.Show();
        form.CurrentXModel = model;
        Application.DoEvents();
        return form;
    }

    static void Click(XModelEditorForm form, string handler)
    {
        typeof(XModelEditorForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    static string Ids(XModel model) => string.Join(",", model.XModelElements.Select(e => e.ID));

    [Fact]
    public void MoveUpAndDownReorderTheModelsElements()
    {
        var model = Model();
        using (var form = Open(model))
        {
            form.CurrentXModelElement = model.XModelElements[1];

            Click(form, "btnDn_Click");
            Assert.Equal("First,Phone,Last", Ids(model));

            form.CurrentXModelElement = model.XModelElements[1];
            Click(form, "btnUp_Click");
            Assert.Equal("Phone,First,Last", Ids(model));
        }
    }

    [Fact]
    public void RemoveDeletesTheSelectedElement()
    {
        var model = Model();
        using (var form = Open(model))
        {
            form.CurrentXModelElement = model.XModelElements[2];

            Click(form, "btnRemove_Click");
            Assert.Equal("First,Last", Ids(model));
        }
    }

    [Fact]
    public void ElementDetailRenamesOnlyToValidIdsAndReportsIt()
    {
        var model = Model();
        using (var form = Open(model))
        {
            form.CurrentXModelElement = model.XModelElements[0];
            var control = Field<XModelElementControl>(form, "elementControl1");
            int renamed = 0;
            control.NameChanged += (s, e) => renamed++;
            var id = control.Controls["textBoxID"];

            id.Text = "Given";
            id.Text = "Given Name";
            control.Controls["checkBoxInitialConstant"].GetType().GetProperty("Checked").SetValue(control.Controls["checkBoxInitialConstant"], true);
            control.Controls["textBoxInitialConstant"].Text = "Bob";

            Assert.Equal("Given", model.XModelElements[0].ID);
            Assert.Equal(1, renamed);
            Assert.True(model.XModelElements[0].HasInitialConstant);
            Assert.Equal("Bob", model.XModelElements[0].InitialConstant);
        }
    }

    [Fact]
    public void ModelIdTakesOnlyValidNames()
    {
        var model = Model();
        using (var form = Open(model))
        {
            var id = Field<Control>(form, "editBoxID");

            id.Text = "Client";
            id.Text = "Client 2!";

            Assert.Equal("Client", model.ID);
        }
    }
}
