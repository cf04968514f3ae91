using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.Commander
{
    /// <summary>
    /// Help/About: the product as the asset provider names it, its version, copyright and the licence in force.
    /// </summary>
    public class CommanderAboutForm : Form
    {
        private CommanderAboutForm()
        {
            AssetManager am = AssetManager.Current;
            Text = "About " + am.CommanderFullName;
            Icon = am.CommanderIcon;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Size = new Size(420, 360);

            var picture = new PictureBox { Dock = DockStyle.Top, Height = 80, SizeMode = PictureBoxSizeMode.Zoom, Image = am.CommanderHelpAbout };
            var text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            RxLicense lic = RxLicense.Current;
            text.Lines = new[]
            {
                am.CommanderFullName,
                "Version " + Assembly.GetExecutingAssembly().GetName().Version,
                am.MainCopyright,
                am.Publisher,
                "",
                "Licensed to: " + (lic == null ? "" : lic.LicenseName),
                "License: " + (lic == null ? "" : lic.Status + (lic.IsTrial ? " (trial)" : "") + " " + lic.Limit),
                lic == null ? "" : lic.Notes,
                lic == null ? "" : lic.OtherCopyrights
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(text);
            Controls.Add(picture);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public static void ShowAbout()
        {
            using (var form = new CommanderAboutForm())
            {
                form.ShowDialog();
            }
        }
    }
}
