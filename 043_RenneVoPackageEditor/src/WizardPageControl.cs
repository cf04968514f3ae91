using System;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// One page of the package wizard. The host hands the page the package it edits, shows its caption and
    /// description, and asks it for the pages before and after it; a page that refuses the package
    /// (CheckPermission) is skipped.
    /// </summary>
    public abstract class WizardPageControl : UserControl
    {
        /// <summary>
        /// Raised by a page whenever its input changes, so the host can refresh its buttons.
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// The package page edits; the host hands it on to the next page, so a page may replace it (the first page
        /// opens a saved package).
        /// </summary>
        public Package CurrentPackage { get; protected set; }

        public void Init(Package package)
        {
            CurrentPackage = package;
            Init();
        }

        protected virtual void Init()
        {
        }

        protected void FireStatusChanged()
        {
            if (StatusChanged != null) StatusChanged(this, EventArgs.Empty);
        }

        public abstract string PageCaption { get; }

        public abstract string PageDescription { get; }

        public virtual bool NextButtonEnabled
        {
            get { return true; }
        }

        public virtual bool BackButtonEnabled
        {
            get { return true; }
        }

        public virtual bool BackButtonVisible
        {
            get { return true; }
        }

        public virtual bool CheckPermission(Package package)
        {
            return true;
        }

        /// <summary>
        /// Null on the last page.
        /// </summary>
        public abstract WizardPageControl GetNextWizardPage();

        /// <summary>
        /// Null on the first page.
        /// </summary>
        public abstract WizardPageControl GetBackWizardPage();
    }
}
