using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.Core;
using RenneVo.ScriptEditor;
using Xunit;

public class CodeTemplateTests
{
    /// <summary>
    /// File > New of the Action Editor for every template the selector offers (the dialog answered on its own
    /// timer), the editor filling the template into a new action, and Connector > New of the Appspace Editor.
    /// </summary>
    [Fact]
    public void NewActionsOfEachStartTypeAndANewConnectorCompile()
    {
        var offered = new List<string>();
        using (var form = new Form())
        {
            var editor = new ScriptEditorControl { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            for (int row = 0; ; row++)
            {
                ActionTemplateItem picked = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    var dialog = Application.OpenForms.OfType<ActionTemplateSelectorForm>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    var grid = dialog.Controls.OfType<GridEX>().Single();
                    if (row < grid.RowCount)
                    {
                        grid.Row = row;
                        picked = dialog.SelectedTemplate;
                    }
                    dialog.DialogResult = picked != null ? DialogResult.OK : DialogResult.Cancel;
                };
                timer.Start();
                if (ActionTemplateSelectorForm.SelectTemplate(form) == null) break;

                var action = new Action();
                editor.SetScript(action);
                ScriptError[] errors;
                Assert.True(action.Compile(out errors), picked.Caption + "\n" + string.Join("\n", errors.Select(e => e.Line + ": " + e.ErrorText)));
                Assert.NotNull(action.Runtime.GetType().GetInterface(picked.Interface));
                Assert.Equal("Action 1", action.Caption);
                offered.Add(picked.Interface);
            }
        }
        Assert.Equal(10, offered.Distinct().Count());

        var connector = new Connector { ID = null };
        connector.Code = connector.Code.Replace("CONNECTOR_NAMESPACE", "Tests").Replace("CONNECTOR_NAME", "Connector1");
        Assert.True(connector.Compile(), connector.Code);
        Assert.Equal("Tests.Connector1", connector.ID);
        Assert.Equal("Extract/Paste", connector.Capability);
    }
}
