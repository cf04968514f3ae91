/*
 * A file-picking panel: Browse opens an OpenFileDialog configured from the public fields and
 * writes the chosen path or paths into the read-only text box. It also updates a count label and a
 * file-type icon. The host must set the public fields before Browse runs, whether Browse is
 * reached from the Select link or from ActionUIInit when AutoSelect is on. SetEnabledState lets
 * the Continue link work only while a path is shown, and Continue closes the hosting form with
 * DialogResult.OK so the caller can read FileName or FileNames.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace RenneVo.Core
{
	public class PromptForFileControl : UserControl
	{
        /// <summary>
        /// Dialog title; the other fields stay null or false until the host sets them.
        /// </summary>
        public string Title = "Please select a file";

        public string InitialDirectory;
        public string Filter;
        public bool Multiselect;
        public string FileName;
        public string [] FileNames;
        public bool AutoSelect;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.LinkLabel linkLabelSelect;
        private System.Windows.Forms.LinkLabel linkLabelContinue;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCount;

		public PromptForFileControl()
		{
            InitializeComponent();
			SetEnabledState();
		}

		/// <summary>
		/// Runs after every Browse, accepted or not, so the links match the text box: an empty box
		/// shows Select and disables Continue.
		/// </summary>
		public void SetEnabledState()
		{
			linkLabelContinue.Enabled = !String.IsNullOrEmpty(textBoxFileName.Text);
			linkLabelSelect.Text = String.IsNullOrEmpty(textBoxFileName.Text) ? "Select" : "Reselect";
        }

		private void textBoxFileName_KeyPress( object sender, KeyPressEventArgs e )
		{
		}

		private void linkLabelSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Browse();
		}

		public void Browse()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Filter;
			openFileDialog.Title = Title;
			openFileDialog.Multiselect = Multiselect;
			openFileDialog.InitialDirectory = InitialDirectory;

			// Cancelling leaves the text box, the fields and the labels as they were.
			if (openFileDialog.ShowDialog(this.FindForm()) == DialogResult.OK)
			{
                if (Multiselect)
                {
                    // Each path goes on its own CRLF-ended line, so two files give two lines.
                    textBoxFileName.Text = "";
                    textBoxFileName.WordWrap = true;
                    foreach (string s in openFileDialog.FileNames)
                        textBoxFileName.Text += s + "\r\n";
                    FileNames = openFileDialog.FileNames;
                }
                else
                {
                    textBoxFileName.WordWrap = false;
				    textBoxFileName.Text = openFileDialog.FileName;
                    FileName = openFileDialog.FileName;
                }
                // FileName is checked before FileNames, so a path kept from an earlier single-file
                // pick takes precedence. With several files the label reads, for example, 3
                // documents selected, and the icon is left as it was.
                if (FileName != null)
                {
                    lblCount.Text = "1 " + Path.GetExtension(FileName) + " selected";
                    pictureBox1.Image = IconHandler.IconFromExtension(Path.GetExtension(FileName), IconSize.Small).ToBitmap();
                }
                else if (FileNames != null)
                {
                    if (FileNames.Length == 1)
                    {
                        lblCount.Text = "1 " + Path.GetExtension(FileNames[0]) + " selected";
                        pictureBox1.Image = IconHandler.IconFromExtension(Path.GetExtension(FileNames[0]), IconSize.Small).ToBitmap();
                    }
                    else
                    {
                        lblCount.Text = FileNames.Length + " documents selected";
                    }
                }
			}

			SetEnabledState();
		}

		public string Message
		{
			get { return lblMessage.Text; }
			set	{ lblMessage.Text = value; }
		}

		/// <summary>
		/// Does nothing when the control is not on a form.
		/// </summary>
		private void linkLabelContinue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Form form = this.FindForm();

			if (form != null)
			{
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
		}

		/// <summary>
		/// Opens the dialog at once when AutoSelect is set.
		/// </summary>
		public void ActionUIInit()
		{
            if (AutoSelect)
                Browse();
		}

		#region Designer-generated code
		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor. </summary>
		private void InitializeComponent()
        {
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.linkLabelSelect = new System.Windows.Forms.LinkLabel();
            this.linkLabelContinue = new System.Windows.Forms.LinkLabel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(8, 42);
            this.textBoxFileName.Multiline = true;
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.ReadOnly = true;
            this.textBoxFileName.Size = new System.Drawing.Size(328, 78);
            this.textBoxFileName.TabIndex = 0;
            this.textBoxFileName.TabStop = false;
            this.textBoxFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFileName_KeyPress);
            // 
            // linkLabelSelect
            // 
            this.linkLabelSelect.AutoSize = true;
            this.linkLabelSelect.Location = new System.Drawing.Point(237, 123);
            this.linkLabelSelect.Name = "linkLabelSelect";
            this.linkLabelSelect.Size = new System.Drawing.Size(37, 13);
            this.linkLabelSelect.TabIndex = 1;
            this.linkLabelSelect.TabStop = true;
            this.linkLabelSelect.Text = "Select";
            this.linkLabelSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelect_LinkClicked);
            // 
            // linkLabelContinue
            // 
            this.linkLabelContinue.AutoSize = true;
            this.linkLabelContinue.Location = new System.Drawing.Point(285, 123);
            this.linkLabelContinue.Name = "linkLabelContinue";
            this.linkLabelContinue.Size = new System.Drawing.Size(49, 13);
            this.linkLabelContinue.TabIndex = 2;
            this.linkLabelContinue.TabStop = true;
            this.linkLabelContinue.Text = "Continue";
            this.linkLabelContinue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContinue_LinkClicked);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(5, 2);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(331, 37);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Select a Loss Notice PDF to import.  Note:  You can find the sample document in t" +
    "he samples folder.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 123);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(30, 123);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(160, 16);
            this.lblCount.TabIndex = 5;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PromptForFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.linkLabelContinue);
            this.Controls.Add(this.linkLabelSelect);
            this.Controls.Add(this.textBoxFileName);
            this.Name = "PromptForFileControl";
            this.Size = new System.Drawing.Size(344, 143);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
