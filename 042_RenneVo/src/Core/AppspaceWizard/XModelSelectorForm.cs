/*
 * Resolves a list of XModel URLs to one. URLs that fail to load are dropped, and a single model
 * that loads is returned without showing the form. Otherwise the user picks from a list box, and
 * OK, a double-click or Cancel ends the choice.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core.AppspaceWizard
{
    /// <summary>
    /// Lets the user pick one of several XModels.
    /// </summary>
    public class XModelSelectorForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private ListBox listBox1;
        private Button btnOK;
        private Button button1;

        public XModelSelectorForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public static string PromptForXModelURL(string[] xmodelURLs)
        {
            var form = new XModelSelectorForm();

            var xModels = new List<XModel>();

            foreach (var xmodelURL in xmodelURLs)
            {
                // A URL that fails to load is skipped silently, so the list holds only models that
                // loaded.
                try
                {
                    var xmodelAsset = AssetManager.Current.GetXModelAsset(xmodelURL);

                    xModels.Add(xmodelAsset.XModel);
                }
                catch {}
            }

            // With exactly one model no dialog appears; with none the form still opens on an empty
            // list, and OK then returns null.
            if (xModels.Count == 1)
                return xModels[0].URL;

            form.FillList(xModels.ToArray());

            if (Animate.ShowDialogRight(form, 20) == DialogResult.Cancel)
                return null;

            // Null when nothing is selected, as with an empty list.
            var selected = form.listBox1.SelectedItem as XModel;

            return selected == null ? null : selected.URL;
        }

        private void FillList(XModel[] xModels)
        {
            foreach (var model in xModels)
            {
                listBox1.Items.Add(model);
            }

            // Preselects the first model so that OK returns a value without a click.
            if (listBox1.Items.Count > 0)
                listBox1.SelectedIndex = 0;
        }

        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                // Reuses the OK button, whose DialogResult closes the dialog with OK.
                btnOK.PerformClick();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(359, 68);
            this.listBox1.TabIndex = 1;
            this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(251, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(58, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(313, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(58, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // XModelSelectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(385, 118);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "XModelSelectorForm";
            this.Text = "This action supports multiple interfaces, select one.";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
