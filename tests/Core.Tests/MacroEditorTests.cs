using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using RenneVo.Core.MacroEditor;
using RenneVo.Scripting.Actions;
using Xunit;

namespace Core.Tests
{
    public class MacroEditorTests
    {
        static T Field<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        [Fact]
        public void ACommandPickedFromTheListIsInsertedWithItsArgumentsAtTheCaret()
        {
            Exception error = null;
            string result = null;
            var argumentRows = -1;
            var thread = new Thread(() =>
            {
                var picked = false;
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        foreach (Form form in Application.OpenForms)
                        {
                            if (!form.Visible) continue;
                            if (form is MacroArgumentForm)
                            {
                                // The argument dialog of the picked command: accept its defaults.
                                argumentRows = Field<GridEX>(form, "gridEX1").RowCount;
                                Field<UIButton>(form, "btnOK").PerformClick();
                                return;
                            }
                        }
                        foreach (Form form in Application.OpenForms)
                        {
                            if (!(form is MacroEditorForm) || !form.Visible) continue;
                            if (!picked)
                            {
                                picked = true;
                                var grid = Field<GridEX>(form, "gridEX1");
                                for (var i = 0; i < grid.RowCount; i++)
                                    if (((MacroCommandDescriptor)grid.GetRow(i).DataRow).Caption == "Enter")
                                        grid.Row = i;
                                form.BeginInvoke((MethodInvoker)(() => typeof(MacroEditorForm)
                                    .GetMethod("gridEX1_RowDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Invoke(form, new object[] { grid, null })));
                            }
                            else if (argumentRows >= 0)
                            {
                                timer.Stop();
                                Field<UIButton>(form, "btnOK").PerformClick();
                            }
                            return;
                        }
                    }
                    catch (Exception ex) { error = ex; timer.Stop(); }
                };
                try
                {
                    timer.Start();
                    result = MacroEditorForm.Edit("{Tab}", new MTEForBlockEditor());
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();

            Assert.True(thread.Join(30000), "the macro editor did not close");
            Assert.Null(error);
            Assert.Equal(1, argumentRows);
            Assert.Equal("{Tab}{Enter} ", result);
        }
    }
}
