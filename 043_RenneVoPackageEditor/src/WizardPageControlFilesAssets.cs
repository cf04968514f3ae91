namespace RenneVo.PackageEditor
{
    public class WizardPageControlFilesAssets : WizardPageControlFiles
    {
        /// <summary>
        /// Asset files are picked from the development assets folder first.
        /// </summary>
        public WizardPageControlFilesAssets()
        {
            this.Dialog.Title = "Select Asset Files";
            this.Dialog.Filter = "All Files (*.*)|*.*";
            this.Dialog.InitialDirectory = Package.DevAssetsFolder;
            this.Name = "WizardPageControlFilesAssets";
        }

        public override string PageCaption
        {
            get { return "Assets"; }
        }

        public override string PageDescription
        {
            get { return "Add the assets (appspaces, actions, blocks and their files) that the package installs. These files will be stored in the \"ASSETS\" folder."; }
        }

        public override string[] Files
        {
            get { return CurrentPackage.AssetFiles; }
            set { CurrentPackage.AssetFiles = value; }
        }

        public override WizardPageControl GetNextWizardPage()
        {
            return new WizardPageControlFilesOEM();
        }

        public override WizardPageControl GetBackWizardPage()
        {
            return new WizardPageControlLicense();
        }
    }
}
