using System;
using System.IO;
using System.Windows.Forms;

namespace RenneVo.AssetProviderAlvaDor
{
    /// <summary>
    /// Lets the user pick one of the configuration files in the shared folder. The choice is kept
    /// for the help text.
    /// </summary>
    public class SharedConfigPrompterForm : Form
    {
        public static string SelectedConfigCaption;
        public static string SelectedConfigURL;

        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill };

        private SharedConfigPrompterForm(string folder)
        {
            Text = "Select Configuration";
            Width = 400;
            Height = 300;
            StartPosition = FormStartPosition.CenterScreen;
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(_list);
            Controls.Add(ok);
            AcceptButton = ok;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                _list.Items.Add(Path.GetFileName(file));
            }
            _list.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
        }

        /// <summary>
        /// A file URL is taken as is; a folder is listed. Null when nothing is chosen.
        /// </summary>
        public static string Prompt(string url)
        {
            if (File.Exists(url) || !Directory.Exists(url))
            {
                SelectedConfigCaption = Path.GetFileName(url);
                SelectedConfigURL = url;
                return url;
            }

            using (SharedConfigPrompterForm f = new SharedConfigPrompterForm(url))
            {
                if (f.ShowDialog() != DialogResult.OK || f._list.SelectedItem == null) return null;
                SelectedConfigCaption = (string)f._list.SelectedItem;
                SelectedConfigURL = Path.Combine(url, SelectedConfigCaption);
                return SelectedConfigURL;
            }
        }
    }
}
