using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// A read-only list of label/value rows about an asset; link rows open their URL in the browser.
    /// </summary>
    public class DetailsForm : Form
    {
        public class DetailItem
        {
            public DetailItem(string label, string value)
            {
                Label = label;
                Value = value;
            }

            public string Label { get; private set; }

            public string Value { get; private set; }
        }

        public class DetailItemLink : DetailItem
        {
            public DetailItemLink(string label, string url) : base(label, url)
            {
            }
        }

        private DetailsForm(Icon icon, string title, DetailItem[] items)
        {
            Text = title;
            if (icon != null) Icon = icon;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Size = new Size(560, 420);

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (DetailItem item in items)
            {
                table.Controls.Add(new Label { Text = item.Label, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                Control value;
                if (item is DetailItemLink)
                {
                    var link = new LinkLabel { Text = item.Value, AutoSize = true, Tag = item.Value };
                    link.LinkClicked += (s, e) => Browser.Open((string)((LinkLabel)s).Tag);
                    value = link;
                }
                else
                {
                    value = new Label { Text = item.Value, AutoSize = true, MaximumSize = new Size(400, 0) };
                }
                table.Controls.Add(value);
            }

            var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(table);
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
        }

        public static void ShowDetails(Icon icon, string title, DetailItem[] items)
        {
            using (var form = new DetailsForm(icon, title, items))
            {
                form.ShowDialog();
            }
        }
    }
}
