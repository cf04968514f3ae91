using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// Optionally replaces the licence agreement text the installer shows with an RTF file.
    /// </summary>
    public class WizardPageControlFileEULA : WizardPageControl
    {
        private TextBox txtFile = new TextBox();
        private ImportButton btnImport = new ImportButton();
        private Button btnClear = new Button();

        public WizardPageControlFileEULA()
        {
            txtFile.Location = new Point(20, 22);
            txtFile.Size = new Size(300, 20);
            txtFile.ReadOnly = true;
            txtFile.Name = "txtFile";
            txtFile.TextChanged += new EventHandler(txtFile_TextChanged);
            btnImport.Location = new Point(322, 20);
            btnImport.Text = "...";
            btnImport.Name = "btnImport";
            btnImport.Click += new EventHandler(btnImport_Click);
            btnClear.Location = new Point(364, 20);
            btnClear.Size = new Size(60, 24);
            btnClear.Text = "Clear";
            btnClear.Click += delegate { txtFile.Text = null; };
            Controls.Add(txtFile);
            Controls.Add(btnImport);
            Controls.Add(btnClear);
            Name = "WizardPageControlFileEULA";

            this.btnImport.Dialog.Filter = "Rich Text Files|*.rtf|All files|*.*";
            this.btnImport.Dialog.Title = "Select license agreement";
        }

        public override string PageCaption
        {
            get { return "License Agreement"; }
        }

        public override string PageDescription
        {
            get { return "You can optionally provide a license agreement (RTF) that the installer shows instead of its own."; }
        }

        public override bool NextButtonEnabled
        {
            get { return string.IsNullOrEmpty(CurrentPackage.EULAFileName) || File.Exists(CurrentPackage.EULAFileName); }
        }

        protected override void Init()
        {
            txtFile.Text = CurrentPackage.EULAFileName;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            txtFile.Text = btnImport.Dialog.FileName;
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            CurrentPackage.EULAFileName = txtFile.Text;
            FireStatusChanged();
        }

        public override WizardPageControl GetNextWizardPage()
        {
            return new WizardPageControlBuild();
        }

        public override WizardPageControl GetBackWizardPage()
        {
            return new WizardPageControlFilesSPL();
        }
    }
}
