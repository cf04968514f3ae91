using System;
using System.Reflection;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// Help / About of the editors (XModel, Action and Appspace Editor): the provider's about image, the program
    /// and its version, the publisher's copyright and the licence the suite runs under.
    /// </summary>
    public class HelpAboutForm : Form
    {
        private PictureBox pictureBox1;
        private Label labelText;
        private Button buttonOK;

        public HelpAboutForm()
        {
            InitializeComponent();

            Text = "About " + Application.ProductName;
            try { pictureBox1.Image = AssetManager.Current.CommanderHelpAbout; } catch { }
            labelText.Text = GetAboutText();
        }

        /// <summary>
        /// The lines shown: title, version, copyrights and licence. Missing skin or licence values leave their line empty.
        /// </summary>
        public static string GetAboutText()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string suite = null, copyright = null, publisher = null;
            try
            {
                suite = AssetManager.Current.ProductSuiteDevShortName;
                copyright = AssetManager.Current.MainCopyright;
                publisher = AssetManager.Current.Publisher;
            }
            catch { }
            RxLicense license = RxLicense.Current;
            return string.Join(Environment.NewLine, new string[] {
                (suite + " " + Application.ProductName).Trim(),
                "Version " + entry.GetName().Version,
                "",
                publisher,
                copyright,
                license?.OtherCopyrights,
                "",
                license == null ? "" : "Licensed to: " + license.LicenseName + (license.IsTrial ? " (trial)" : "")
            });
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.labelText = new Label();
            this.buttonOK = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(96, 96);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(120, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(300, 150);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(345, 170);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            // 
            // HelpAboutForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(432, 205);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpAboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
