/*
 * Wizard page that picks one of three licensing choices for the package: none, a licensee name
 * with an activation code, or a license file. Each text box writes its value straight into the
 * current package on every change and calls FireStatusChanged, so the package follows the
 * controls. Radio changes clear the fields of the other choices, and through those same handlers
 * this also clears the package values. Build later checks Licensee first, then LicenseFileName.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    public partial class WizardPageControlLicense : WizardPageControl
    {
        public WizardPageControlLicense()
        {
            InitializeComponent();

            this.btnImport.Dialog.Filter = "License Files|*.rxlic|All files|*.*";
            this.btnImport.Dialog.Title = "Select license file";
        }

        public override string PageCaption
        {
            get { return "Licensee Information"; }
        }

        public override string PageDescription
        {
            get 
            {
                return "You can optionally provide the licensee text and activation code which will be stored in the package then auto-activated during install.  Alternatively, you can provide a license file if the install will not have internet access.";
            }
        }

        /// <summary>
        /// Next is allowed with None, with both licensee and code filled in (those boxes are only
        /// editable under Licensee Information), or with License File and a chosen path.
        /// </summary>
        public override bool NextButtonEnabled
        {
            get 
            {
                if (radioNone.Checked) return true;
                if (!string.IsNullOrEmpty(txtActivationCode.Text) && !string.IsNullOrEmpty(txtLicensee.Text)) return true;
                if (radioLicenseFile.Checked && !string.IsNullOrEmpty(txtFile.Text)) return true;
                return false;
            }
        }

        /// <summary>
        /// Picks the radio from saved data: a license file that still exists wins, then a complete
        /// licensee and code pair, else None. Setting Checked runs RadioCheckedChanged, which
        /// enables the matching controls.
        /// </summary>
        protected override void Init()
        {
            if (!string.IsNullOrEmpty(CurrentPackage.LicenseFileName) && File.Exists(CurrentPackage.LicenseFileName))
            {
                this.radioLicenseFile.Checked = true;
            }
            else if (!string.IsNullOrEmpty(CurrentPackage.Licensee) && !string.IsNullOrEmpty(CurrentPackage.LicenseActivationCode))
            {
                this.radioLicenseeInformation.Checked = true;
            }
            else
            {
                this.radioNone.Checked = true;
            }
            
            txtActivationCode.Text = CurrentPackage.LicenseActivationCode;
            txtLicensee.Text = CurrentPackage.Licensee;
            txtFile.Text = CurrentPackage.LicenseFileName;
        }

        public override bool CheckPermission(Package package)
        {
            return true;
        }

        public override bool BackButtonEnabled
        {
            get { return true; }
        }

        public override bool BackButtonVisible
        {
            get { return true; }
        }

        public override WizardPageControl GetNextWizardPage()
        {
            return new WizardPageControlFilesAssets();
        }
        public override WizardPageControl GetBackWizardPage()
        {
            return new WizardPageControlConfig();
        }

        private void txtLicensee_TextChanged(object sender, EventArgs e)
        {
            this.CurrentPackage.Licensee = txtLicensee.Text;
            FireStatusChanged();
        }

        /// <summary>
        /// Runs both for the radio being unchecked and for the one being checked, and only the
        /// checked one decides. Clearing a text box here triggers its TextChanged handler, which
        /// also clears the matching package value.
        /// </summary>
        private void RadioCheckedChanged(object sender, EventArgs e)
        {
            this.panelLicenseInfo.Enabled = this.radioLicenseeInformation.Checked;

            if (this.radioNone.Checked)
            {
                this.txtActivationCode.Text = null;
                this.txtLicensee.Text = null;
                this.btnImport.Enabled = false;
                this.txtFile.Text = null;
            }
            else if (this.radioLicenseeInformation.Checked)
            {
                this.txtLicensee.Focus();
                this.txtFile.Text = null;
                this.btnImport.Enabled = false;
            }
            else
            {
                this.txtActivationCode.Text = null;
                this.txtLicensee.Text = null;
                this.btnImport.Enabled = true;
            }
            FireStatusChanged();
        }

        private void txtActivationCode_TextChanged(object sender, EventArgs e)
        {
            this.CurrentPackage.LicenseActivationCode = txtActivationCode.Text;
            FireStatusChanged();
        }

        /// <summary>
        /// ImportButton raises Click only after the dialog returns OK, so FileName is the chosen
        /// file; setting the read-only box updates the package through txtFile_TextChanged.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            txtFile.Text = btnImport.Dialog.FileName;
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            this.CurrentPackage.LicenseFileName = txtFile.Text;
            FireStatusChanged();
        }
    }
}
