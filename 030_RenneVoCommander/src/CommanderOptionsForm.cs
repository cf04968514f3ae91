using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.Commander
{
    /// <summary>
    /// The Commander's options (CommanderOptions.Current) in a property grid. Each option saves itself and tells
    /// its listeners when it is set. A configuration locked by the asset provider is shown but not edited.
    /// </summary>
    public class CommanderOptionsForm : Form
    {
        private CommanderOptionsForm()
        {
            Text = AssetManager.Current.CommanderFullName + " Options";
            Icon = AssetManager.Current.CommanderIcon;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(460, 520);

            var grid = new PropertyGrid
            {
                Dock = DockStyle.Fill,
                ToolbarVisible = false,
                PropertySort = PropertySort.CategorizedAlphabetical,
                SelectedObject = CommanderOptions.Current,
                Enabled = !CommanderOptions.Current.IsLocked
            };
            var close = new Button { Text = "Close", Dock = DockStyle.Bottom };
            close.Click += delegate { Close(); };
            Controls.Add(grid);
            Controls.Add(close);
            CancelButton = close;
        }

        /// <summary>
        /// Opens the options window, or brings the open one forward.
        /// </summary>
        public static void Edit()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is CommanderOptionsForm)
                {
                    f.Activate();
                    return;
                }
            }
            new CommanderOptionsForm().Show();
        }
    }
}
