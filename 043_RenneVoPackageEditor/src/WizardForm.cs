using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// The wizard host: shows one page at a time under its caption and description, and moves Back and Next through
    /// the pages, skipping those that refuse the package. Next reads Finish on the last page.
    /// </summary>
    public class WizardForm : Form
    {
        private Panel panelHeader = new Panel();
        private Label lblCaption = new Label();
        private Label lblDescription = new Label();
        private Panel panelPage = new Panel();
        private Panel panelButtons = new Panel();
        private Button btnBack = new Button();
        private Button btnNext = new Button();
        private Button btnCancel = new Button();
        private StatusStrip statusStrip = new StatusStrip();
        private ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        private WizardPageControl _page;
        private bool _isLastPage;

        public WizardForm()
        {
            InitializeComponent();
            ShowPage(new WizardPageControlPackage(), new Package());
        }

        private void InitializeComponent()
        {
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Height = 78;
            panelHeader.BackColor = Color.White;
            lblCaption.Location = new Point(12, 8);
            lblCaption.AutoSize = true;
            lblCaption.Font = new Font(Font, FontStyle.Bold);
            lblCaption.Name = "lblCaption";
            lblDescription.Location = new Point(24, 26);
            lblDescription.Size = new Size(540, 48);
            lblDescription.Name = "lblDescription";
            panelHeader.Controls.Add(lblCaption);
            panelHeader.Controls.Add(lblDescription);

            panelPage.Dock = DockStyle.Fill;

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            btnBack.Location = new Point(330, 8);
            btnBack.Size = new Size(75, 24);
            btnBack.Text = "< Back";
            btnBack.Name = "btnBack";
            btnBack.Click += new EventHandler(btnBack_Click);
            btnNext.Location = new Point(410, 8);
            btnNext.Size = new Size(75, 24);
            btnNext.Name = "btnNext";
            btnNext.Click += new EventHandler(btnNext_Click);
            btnCancel.Location = new Point(495, 8);
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Name = "btnCancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Click += delegate { Close(); };
            panelButtons.Controls.Add(btnBack);
            panelButtons.Controls.Add(btnNext);
            panelButtons.Controls.Add(btnCancel);

            statusStrip.Items.Add(lblStatus);

            Controls.Add(panelPage);
            Controls.Add(panelHeader);
            Controls.Add(panelButtons);
            Controls.Add(statusStrip);
            AcceptButton = btnNext;
            CancelButton = btnCancel;
            ClientSize = new Size(580, 414);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RenneVo Package Editor";
        }

        public WizardPageControl CurrentPage
        {
            get { return _page; }
        }

        private void ShowPage(WizardPageControl page, Package package)
        {
            page.Init(package);
            page.StatusChanged += new EventHandler(page_StatusChanged);
            page.Dock = DockStyle.Fill;

            panelPage.SuspendLayout();
            if (_page != null)
            {
                panelPage.Controls.Remove(_page);
                _page.Dispose();
            }
            _page = page;
            panelPage.Controls.Add(page);
            panelPage.ResumeLayout();

            lblCaption.Text = page.PageCaption;
            lblDescription.Text = page.PageDescription;
            using (WizardPageControl next = page.GetNextWizardPage())
            {
                _isLastPage = next == null;
            }
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            btnBack.Visible = _page.BackButtonVisible;
            btnBack.Enabled = _page.BackButtonEnabled;
            btnNext.Enabled = _page.NextButtonEnabled;
            btnNext.Text = _isLastPage ? "Finish" : "Next >";
            lblStatus.Text = (Package.IsLicensedSeedCreator ? "Seed creator" : "Package only") +
                (string.IsNullOrEmpty(_page.CurrentPackage.PackageName) ? "" : " - " + _page.CurrentPackage.PackageName);
        }

        private void page_StatusChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Moves to the next page that accepts the package; Finish on the last page closes the wizard.
        /// </summary>
        public void Next()
        {
            WizardPageControl page = _page.GetNextWizardPage();
            while (page != null && !page.CheckPermission(_page.CurrentPackage))
            {
                WizardPageControl skipped = page;
                page = page.GetNextWizardPage();
                skipped.Dispose();
            }

            if (page == null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                ShowPage(page, _page.CurrentPackage);
            }
        }

        public void Back()
        {
            WizardPageControl page = _page.GetBackWizardPage();
            while (page != null && !page.CheckPermission(_page.CurrentPackage))
            {
                WizardPageControl skipped = page;
                page = page.GetBackWizardPage();
                skipped.Dispose();
            }

            if (page != null) ShowPage(page, _page.CurrentPackage);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Back();
        }
    }
}
