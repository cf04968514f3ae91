using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.PackageEditor.MSI;

namespace RenneVo.PackageEditor
{
    /// <summary>
    /// Last page: builds the package and shows the build log. Each build raises the package's build counter, so
    /// every build gets a new version.
    /// </summary>
    public class WizardPageControlBuild : WizardPageControl, ILogger
    {
        private Button btnBuild = new Button();
        private ListBox listLog = new ListBox();

        public WizardPageControlBuild()
        {
            btnBuild.Location = new Point(20, 15);
            btnBuild.Size = new Size(100, 24);
            btnBuild.Text = "Build";
            btnBuild.Name = "btnBuild";
            btnBuild.Click += delegate { Build(); };
            listLog.Location = new Point(20, 45);
            listLog.Size = new Size(480, 170);
            listLog.HorizontalScrollbar = true;
            listLog.Name = "listLog";
            Controls.Add(btnBuild);
            Controls.Add(listLog);
            Name = "WizardPageControlBuild";
        }

        public override string PageCaption
        {
            get { return "Build"; }
        }

        public override string PageDescription
        {
            get { return "Build the installer. The package and its settings are saved to the packages folder (" + Package.PackagesFolder + ")."; }
        }

        public bool Build()
        {
            listLog.Items.Clear();
            CurrentPackage.PackageBuildCounter++;
            Cursor = Cursors.WaitCursor;
            try
            {
                return CurrentPackage.Build(this);
            }
            finally
            {
                Cursor = Cursors.Default;
                FireStatusChanged();
            }
        }

        public void LogStatusMessage(MessageType MessageType, string Message)
        {
            listLog.Items.Add((MessageType == MessageType.Information ? "" : MessageType + ": ") + Message);
            listLog.TopIndex = listLog.Items.Count - 1;
            listLog.Update();
        }

        public string[] Log
        {
            get
            {
                string[] log = new string[listLog.Items.Count];
                listLog.Items.CopyTo(log, 0);
                return log;
            }
        }

        public override WizardPageControl GetNextWizardPage()
        {
            return null;
        }

        public override WizardPageControl GetBackWizardPage()
        {
            return new WizardPageControlFileEULA();
        }
    }
}
