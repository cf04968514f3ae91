using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// Chooses the configuration the installed product starts with: none (a new private one), a shared one at a URL
    /// (optionally prompted), a local configuration file, or the configuration this editor was started with.
    /// </summary>
    public class WizardPageControlConfig : WizardPageControl
    {
        private RadioButton radioNone = new RadioButton();
        private RadioButton radioURL = new RadioButton();
        private RadioButton radioPrompter = new RadioButton();
        private RadioButton radioLocalFile = new RadioButton();
        private RadioButton radioCurrent = new RadioButton();
        private TextBox txtValue = new TextBox();
        private ImportButton btnImport = new ImportButton();

        public WizardPageControlConfig()
        {
            InitializeComponent();

            this.btnImport.Dialog.Filter = "Configuration Files|*.xml|All files|*.*";
            this.btnImport.Dialog.Title = "Select configuration file";
        }

        private void InitializeComponent()
        {
            AddRadio(radioNone, "radioNone", "None (a new private configuration)", 20);
            AddRadio(radioURL, "radioURL", "Shared configuration at URL", 45);
            AddRadio(radioPrompter, "radioPrompter", "Shared configuration at URL, prompt during install", 70);
            AddRadio(radioLocalFile, "radioLocalFile", "Configuration file", 95);
            AddRadio(radioCurrent, "radioCurrent", "Current configuration", 120);

            txtValue.Location = new Point(41, 150);
            txtValue.Size = new Size(253, 20);
            txtValue.Name = "txtValue";
            txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
            btnImport.Location = new Point(296, 148);
            btnImport.Text = "...";
            btnImport.Name = "btnImport";
            btnImport.Click += new EventHandler(btnImport_Click);

            Controls.Add(txtValue);
            Controls.Add(btnImport);
            Name = "WizardPageControlConfig";
        }

        private void AddRadio(RadioButton radio, string name, string text, int y)
        {
            radio.Name = name;
            radio.Location = new Point(20, y);
            radio.AutoSize = true;
            radio.Text = text;
            radio.CheckedChanged += new EventHandler(RadioCheckedChanged);
            Controls.Add(radio);
        }

        public override string PageCaption
        {
            get { return "Configuration"; }
        }

        public override string PageDescription
        {
            get { return "Choose the configuration the installed product will use: a new private one, a shared one at a URL, a configuration file, or the configuration currently in use."; }
        }

        public override bool NextButtonEnabled
        {
            get
            {
                switch (CurrentPackage.ConfigType)
                {
                    case Package.ConfigTypes.URL:
                    case Package.ConfigTypes.Prompter:
                        return !string.IsNullOrEmpty(CurrentPackage.ConfigValue);
                    case Package.ConfigTypes.LocalFile:
                        return !string.IsNullOrEmpty(CurrentPackage.ConfigValue) && File.Exists(CurrentPackage.ConfigValue);
                    default:
                        return true;
                }
            }
        }

        protected override void Init()
        {
            // The current configuration is offered only when the editor was started with an existing one.
            radioCurrent.Enabled = !string.IsNullOrEmpty(Package.CurrentConfigLocation) && File.Exists(Package.CurrentConfigLocation);

            string value = CurrentPackage.ConfigValue;
            switch (CurrentPackage.ConfigType)
            {
                case Package.ConfigTypes.URL: radioURL.Checked = true; break;
                case Package.ConfigTypes.Prompter: radioPrompter.Checked = true; break;
                case Package.ConfigTypes.LocalFile: radioLocalFile.Checked = true; break;
                case Package.ConfigTypes.Current: radioCurrent.Checked = true; break;
                default: radioNone.Checked = true; break;
            }
            if (txtValue.Enabled) txtValue.Text = value;
        }

        private void RadioCheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;

            if (radioURL.Checked) CurrentPackage.ConfigType = Package.ConfigTypes.URL;
            else if (radioPrompter.Checked) CurrentPackage.ConfigType = Package.ConfigTypes.Prompter;
            else if (radioLocalFile.Checked) CurrentPackage.ConfigType = Package.ConfigTypes.LocalFile;
            else if (radioCurrent.Checked) CurrentPackage.ConfigType = Package.ConfigTypes.Current;
            else CurrentPackage.ConfigType = Package.ConfigTypes.None;

            // Only URLs are typed; a configuration file is picked with the import button.
            bool typed = radioURL.Checked || radioPrompter.Checked;
            txtValue.Enabled = typed || radioLocalFile.Checked;
            txtValue.ReadOnly = !typed;
            btnImport.Enabled = radioLocalFile.Checked;
            if (!txtValue.Enabled) txtValue.Text = null;
            FireStatusChanged();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            txtValue.Text = btnImport.Dialog.FileName;
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            CurrentPackage.ConfigValue = txtValue.Text;
            FireStatusChanged();
        }

        public override WizardPageControl GetNextWizardPage()
        {
            return new WizardPageControlLicense();
        }

        public override WizardPageControl GetBackWizardPage()
        {
            return new WizardPageControlPackage();
        }
    }
}
