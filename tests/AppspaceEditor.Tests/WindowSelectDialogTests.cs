using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RenneVo.Core;
using Xunit;

public class WindowSelectDialogTests
{
    [Fact]
    public void PickerListsTheDesktopsWindowsAndHandsBackThePickedOne()
    {
        using (var target = new Form { Text = "Picker target" })
        using (var timer = new Timer { Interval = 100 })
        {
            target.Show();
            Application.DoEvents();
            string[] listed = null;
            // Picks the target in the picker's list once the picker shows, as the user does.
            timer.Tick += delegate
            {
                Form picker = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Select Window");
                if (picker == null)
                    return;
                timer.Stop();
                ListBox list = picker.Controls.OfType<ListBox>().Single();
                listed = list.Items.Cast<Win32Window>().Select(w => w.Text).ToArray();
                list.SelectedItem = list.Items.Cast<Win32Window>().FirstOrDefault(w => w.Text == target.Text);
                picker.DialogResult = DialogResult.OK;
            };
            timer.Start();

            Win32Window picked = WindowSelectDialog.GetWindow();

            Assert.Contains("Picker target", listed);
            Assert.Equal("Picker target", picked.Text);
            Assert.Equal(Process.GetCurrentProcess().Id, picked.ProcessId);
        }
    }
}
