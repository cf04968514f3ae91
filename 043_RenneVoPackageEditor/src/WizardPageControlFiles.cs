using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// A page that edits one list of files of the package: Add opens Dialog (title and filter set by the page),
    /// Remove drops the selected files. Files reads and writes the package's list.
    /// </summary>
    public abstract class WizardPageControlFiles : WizardPageControl
    {
        private OpenFileDialog _dialog = new OpenFileDialog();
        private ListBox listFiles = new ListBox();
        private Button btnAdd = new Button();
        private Button btnRemove = new Button();

        protected WizardPageControlFiles()
        {
            _dialog.Multiselect = true;

            listFiles.Location = new Point(20, 20);
            listFiles.Size = new Size(400, 160);
            listFiles.SelectionMode = SelectionMode.MultiExtended;
            listFiles.HorizontalScrollbar = true;
            listFiles.Name = "listFiles";

            btnAdd.Location = new Point(430, 20);
            btnAdd.Size = new Size(75, 24);
            btnAdd.Text = "Add...";
            btnAdd.Name = "btnAdd";
            btnAdd.Click += new EventHandler(btnAdd_Click);

            btnRemove.Location = new Point(430, 50);
            btnRemove.Size = new Size(75, 24);
            btnRemove.Text = "Remove";
            btnRemove.Name = "btnRemove";
            btnRemove.Click += new EventHandler(btnRemove_Click);

            Controls.Add(listFiles);
            Controls.Add(btnAdd);
            Controls.Add(btnRemove);
        }

        public OpenFileDialog Dialog { get { return _dialog; } }

        public abstract string[] Files { get; set; }

        protected override void Init()
        {
            FillList();
        }

        /// <summary>
        /// Adds files to the list; a file already in it is not added twice.
        /// </summary>
        public void AddFiles(string[] files)
        {
            List<string> list = new List<string>(Files);
            foreach (string file in files)
            {
                if (!list.Contains(file)) list.Add(file);
            }
            Files = list.ToArray();
            FillList();
            FireStatusChanged();
        }

        private void FillList()
        {
            listFiles.Items.Clear();
            foreach (string file in Files) listFiles.Items.Add(file);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (_dialog.ShowDialog(FindForm()) == DialogResult.OK) AddFiles(_dialog.FileNames);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<string> list = new List<string>(Files);
            foreach (object item in listFiles.SelectedItems) list.Remove((string)item);
            Files = list.ToArray();
            FillList();
            FireStatusChanged();
        }
    }
}
