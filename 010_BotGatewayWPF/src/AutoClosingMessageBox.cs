namespace System.Windows.Forms
{
    /// <summary>
    /// A message box that closes by itself when the timeout (ms) has passed; Show blocks until then
    /// or until OK is pressed.
    /// </summary>
    public static class AutoClosingMessageBox
    {
        public static void Show(string text, string caption, int timeout)
        {
            using (var form = new Form())
            using (var timer = new Timer())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.TopMost = true;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(12);
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(ok);
                form.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Drawing.Size(400, 0), Dock = DockStyle.Top });
                form.AcceptButton = ok;

                timer.Interval = timeout;
                timer.Tick += (s, e) => form.Close();
                timer.Start();
                form.ShowDialog();
            }
        }
    }
}
