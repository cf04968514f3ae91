using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// Picks a field's back and text colour from candidate colours (the most frequent colours of
    /// the capture under the field come first). A pick is written to the field at once, so the
    /// designer shows it; the caller puts the old colours back when the dialog is cancelled.
    /// </summary>
    public class ColorSelectionForm : Form
    {
        const int MaxSwatches = 16;
        readonly FieldColors _colors;
        readonly Label _sample = new Label();

        ColorSelectionForm(FieldColors colors, Color[] candidates)
        {
            _colors = colors;
            Text = "Field Colors";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Font = new Font("Tahoma", 8F);
            ClientSize = new Size(MaxSwatches * 20 + 20, 190);

            AddRow("Back color:", 10, candidates, c => _colors.BackColor = c);
            AddRow("Text color:", 60, candidates, c => _colors.TextColor = c);

            _sample.Text = "Sample Text";
            _sample.TextAlign = ContentAlignment.MiddleCenter;
            _sample.BorderStyle = BorderStyle.FixedSingle;
            _sample.SetBounds(10, 110, ClientSize.Width - 20, 30);
            Controls.Add(_sample);
            ShowSample();

            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(ClientSize.Width - 170, 155, 75, 25);
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(ClientSize.Width - 85, 155, 75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        void AddRow(string caption, int top, Color[] candidates, System.Action<Color> pick)
        {
            Controls.Add(new Label() { Text = caption, Location = new Point(10, top), AutoSize = true });
            for (int i = 0; i < candidates.Length && i < MaxSwatches; i++)
            {
                Color color = candidates[i];
                Button swatch = new Button() { BackColor = color, FlatStyle = FlatStyle.Flat, Tag = color };
                swatch.SetBounds(10 + i * 20, top + 18, 18, 18);
                swatch.Click += (s, e) => { pick(color); ShowSample(); };
                Controls.Add(swatch);
            }
        }

        void ShowSample()
        {
            _sample.BackColor = _colors.BackColor;
            _sample.ForeColor = _colors.TextColor;
        }

        /// <summary>
        /// True when the user confirmed the colours now in colors.
        /// </summary>
        public static bool SelectColors(FieldColors colors, Color[] candidates)
        {
            using (ColorSelectionForm form = new ColorSelectionForm(colors, candidates))
                return form.ShowDialog() == DialogResult.OK;
        }
    }
}
