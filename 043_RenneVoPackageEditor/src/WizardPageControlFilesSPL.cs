/*
 * Wizard page for SPL mode files, bound directly to the current package's SPLFiles, which Build
 * adds to INSTALLDIR. It sits between the support-files page and the EULA page and always enables
 * Next and Back, since the list may stay empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
	public partial class WizardPageControlFilesSPL : WizardPageControlFiles
	{
		public WizardPageControlFilesSPL()
		{
			InitializeComponent();
			this.Dialog.Title = "Select SPL Files";
			this.Dialog.Filter = "SPL Files (splmode.mht, splmode.xml, splmode.ico)|splmode.mht; splmode.xml; splmode.ico|All Files (*.*)|*.*";
		}

		public override string PageCaption
		{
			get { return "SPL Mode Files"; }
		}

		public override string PageDescription
		{
			get { return "If you are a resellers and are distributing RenneVo under the Single Purpose License, you can provide the SPL assets here.  These files will be copied to the INSTALLDIR and place commander in SPL mode."; }
		}

		/// <summary>
		/// Returns true only when the package is in seed mode, so this page's permission follows
		/// IsSeedMode.
		/// </summary>
		public override bool CheckPermission(Package package)
		{
			return package.IsSeedMode;
		}

		public override string[] Files
		{
			get
			{
				return CurrentPackage.SPLFiles;
			}

			set
			{
				CurrentPackage.SPLFiles = value;
			}
		}

		public override bool NextButtonEnabled
		{
			get { return true; }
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
			return new WizardPageControlFileEULA();
		}
		public override WizardPageControl GetBackWizardPage()
		{
			return new WizardPageControlFilesOEM();
		}
	}
}
