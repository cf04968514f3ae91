using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenneVo.PackageEditor.MSI;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// First page: names a new package or opens a saved one from the packages folder, and picks the seed installer
    /// the package is built on. Seed mode (rebranding the seed) is offered to licensed seed creators only.
    /// </summary>
    public class WizardPageControlPackage : WizardPageControl
    {
        private ComboBox cboPackageName = new ComboBox();
        private TextBox txtSeedFile = new TextBox();
        private ImportButton btnImportSeed = new ImportButton();
        private CheckBox chkSeedMode = new CheckBox();
        private Panel panelSeedMode = new Panel();
        private TextBox txtProductName = new TextBox();
        private TextBox txtPublisher = new TextBox();
        private TextBox txtPublisherURL = new TextBox();
        private TextBox txtSeedVersion = new TextBox();

        public WizardPageControlPackage()
        {
            InitializeComponent();

            this.btnImportSeed.Dialog.Filter = "Windows Installer Packages|*.msi|All files|*.*";
            this.btnImportSeed.Dialog.Title = "Select seed installer";
        }

        private void InitializeComponent()
        {
            AddLabel(this, "Package name:", 20, 23);
            cboPackageName.Location = new Point(120, 20);
            cboPackageName.Size = new Size(250, 21);
            cboPackageName.Name = "cboPackageName";
            cboPackageName.SelectedIndexChanged += new EventHandler(cboPackageName_SelectedIndexChanged);
            cboPackageName.TextChanged += new EventHandler(cboPackageName_TextChanged);

            AddLabel(this, "Seed installer:", 20, 53);
            txtSeedFile.Location = new Point(120, 50);
            txtSeedFile.Size = new Size(250, 20);
            txtSeedFile.ReadOnly = true;
            txtSeedFile.Name = "txtSeedFile";
            txtSeedFile.TextChanged += new EventHandler(txtSeedFile_TextChanged);
            btnImportSeed.Location = new Point(376, 48);
            btnImportSeed.Text = "...";
            btnImportSeed.Name = "btnImportSeed";
            btnImportSeed.Click += new EventHandler(btnImportSeed_Click);

            chkSeedMode.Location = new Point(20, 85);
            chkSeedMode.AutoSize = true;
            chkSeedMode.Text = "Seed mode (rebrand the product)";
            chkSeedMode.Name = "chkSeedMode";
            chkSeedMode.CheckedChanged += new EventHandler(chkSeedMode_CheckedChanged);

            panelSeedMode.Location = new Point(20, 110);
            panelSeedMode.Size = new Size(400, 110);
            panelSeedMode.Enabled = false;
            AddBox(panelSeedMode, "Product name:", txtProductName, 0, delegate(string text) { CurrentPackage.ProductName = text; });
            AddBox(panelSeedMode, "Publisher:", txtPublisher, 26, delegate(string text) { CurrentPackage.Publisher = text; });
            AddBox(panelSeedMode, "Publisher URL:", txtPublisherURL, 52, delegate(string text) { CurrentPackage.PublisherURL = text; });
            AddBox(panelSeedMode, "Seed version:", txtSeedVersion, 78, delegate(string text) { CurrentPackage.SeedVersion = text; });

            Controls.Add(cboPackageName);
            Controls.Add(txtSeedFile);
            Controls.Add(btnImportSeed);
            Controls.Add(chkSeedMode);
            Controls.Add(panelSeedMode);
            Name = "WizardPageControlPackage";
        }

        private static void AddLabel(Control parent, string text, int x, int y)
        {
            parent.Controls.Add(new Label() { Text = text, Location = new Point(x, y), AutoSize = true });
        }

        private void AddBox(Control parent, string caption, TextBox box, int y, Action<string> setValue)
        {
            AddLabel(parent, caption, 0, y + 3);
            box.Location = new Point(100, y);
            box.Size = new Size(250, 20);
            box.TextChanged += delegate
            {
                setValue(box.Text);
                FireStatusChanged();
            };
            parent.Controls.Add(box);
        }

        public override string PageCaption
        {
            get { return "Package"; }
        }

        public override string PageDescription
        {
            get { return "Type a name for a new package or pick a saved one, then select the seed installer the package is built on."; }
        }

        public override bool NextButtonEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(CurrentPackage.PackageName) || string.IsNullOrEmpty(CurrentPackage.SeedTempFileName) || !File.Exists(CurrentPackage.SeedTempFileName)) return false;
                if (CurrentPackage.IsSeedMode && (string.IsNullOrEmpty(CurrentPackage.ProductName) || string.IsNullOrEmpty(CurrentPackage.SeedVersion))) return false;
                return true;
            }
        }

        public override bool BackButtonVisible
        {
            get { return false; }
        }

        protected override void Init()
        {
            if (string.IsNullOrEmpty(CurrentPackage.UpgradeCode))
            {
                // A new package: its upgrade code stays the same for every build of it.
                CurrentPackage.UpgradeCode = Transformer.GenerateGuid();
                CurrentPackage.IsAddMode = true;
            }

            cboPackageName.Items.Clear();
            foreach (string file in Package.PackageList) cboPackageName.Items.Add(Path.GetFileNameWithoutExtension(file));

            chkSeedMode.Visible = Package.IsLicensedSeedCreator;
            panelSeedMode.Visible = Package.IsLicensedSeedCreator;
            ShowPackage();
        }

        private void ShowPackage()
        {
            cboPackageName.Text = CurrentPackage.PackageName;
            txtSeedFile.Text = CurrentPackage.SeedValue;
            chkSeedMode.Checked = CurrentPackage.IsSeedMode;
            txtProductName.Text = CurrentPackage.ProductName;
            txtPublisher.Text = CurrentPackage.Publisher;
            txtPublisherURL.Text = CurrentPackage.PublisherURL;
            txtSeedVersion.Text = CurrentPackage.SeedVersion;
        }

        /// <summary>
        /// Opens a saved package; the name is not stored in the file, so it comes from the file name.
        /// </summary>
        public void OpenPackage(string packageName)
        {
            Package package = Package.Open(Path.Combine(Package.PackagesFolder, packageName + ".rxpackage"));
            package.PackageName = packageName;
            if (package.SeedType == Package.SeedTypes.Local) package.SeedTempFileName = package.SeedValue;
            if (!Package.IsLicensedSeedCreator) package.IsSeedMode = false;
            CurrentPackage = package;
            ShowPackage();
            FireStatusChanged();
        }

        private void cboPackageName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboPackageName.SelectedItem != null) OpenPackage((string)cboPackageName.SelectedItem);
        }

        private void cboPackageName_TextChanged(object sender, EventArgs e)
        {
            CurrentPackage.PackageName = cboPackageName.Text;
            FireStatusChanged();
        }

        private void btnImportSeed_Click(object sender, EventArgs e)
        {
            txtSeedFile.Text = btnImportSeed.Dialog.FileName;
        }

        private void txtSeedFile_TextChanged(object sender, EventArgs e)
        {
            // Only a local seed file can be picked here.
            CurrentPackage.SeedType = Package.SeedTypes.Local;
            CurrentPackage.SeedSource = "Local";
            CurrentPackage.SeedValue = txtSeedFile.Text;
            CurrentPackage.SeedTempFileName = txtSeedFile.Text;
            FireStatusChanged();
        }

        private void chkSeedMode_CheckedChanged(object sender, EventArgs e)
        {
            CurrentPackage.IsSeedMode = chkSeedMode.Checked && Package.IsLicensedSeedCreator;
            panelSeedMode.Enabled = CurrentPackage.IsSeedMode;
            FireStatusChanged();
        }

        public override WizardPageControl GetNextWizardPage()
        {
            return new WizardPageControlConfig();
        }

        public override WizardPageControl GetBackWizardPage()
        {
            return null;
        }
    }
}
