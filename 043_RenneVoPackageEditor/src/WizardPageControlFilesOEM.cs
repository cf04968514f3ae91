/*
 * Wizard page for extra support files, read from and written straight to the current package's
 * OEMFiles; at build time the files ending in traineddata go to TESSDATA and the rest to
 * INSTALLDIR. It is always permitted and sits between the assets page and the SPL page.
 */
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
	public partial class WizardPageControlFilesOEM : WizardPageControlFiles
	{
		public WizardPageControlFilesOEM()
		{
			InitializeComponent();

			this.Dialog.Title = "Select Add'l Support Files";
			this.Dialog.Filter = "All Files (*.*)|*.*";
		}

		public override string PageCaption
		{
			get { return "Add'l Support Files"; }
		}

		public override string PageDescription
		{
			get { return "Here you can optionally add any necessary files like Active-X dlls, .NET assemblies or executables that are used by your actions or connectors.  These files will be stored in the \"INSTALLDIR\" folder."; }
		}

		public override string[] Files
		{
			get
			{
				return this.CurrentPackage.OEMFiles;
			}
			set
			{
				CurrentPackage.OEMFiles = value;
			}
		}

		public override bool CheckPermission(Package package)
		{
			return true;
		}

		public override WizardPageControl GetNextWizardPage()
		{
			return new WizardPageControlFilesSPL();
		}
		public override WizardPageControl GetBackWizardPage()
		{
			return new WizardPageControlFilesAssets();
		}
	}
}
