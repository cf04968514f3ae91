/*
 * A button that owns an open-file dialog and raises Click only after the user confirms a file, so
 * Click handlers can read Dialog.FileName; DoIt runs the same path from code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RenneVo.PackageEditor
{
    public class ImportButton : Button
    {
        private OpenFileDialog _dialog = new OpenFileDialog();

        public ImportButton()
        {
            Size = new Size(38, 24);
            Text = "";
        }

        public OpenFileDialog Dialog { get { return _dialog; } }

        protected override void OnClick(EventArgs e)
        {
            if (_dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                base.OnClick(e);
            }
        }

        public void DoIt()
        {
            OnClick(EventArgs.Empty);
        }
    }
}
