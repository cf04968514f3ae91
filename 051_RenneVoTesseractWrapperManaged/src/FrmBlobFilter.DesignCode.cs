/*
 * Declares the controls of the blob filter dialog and releases its component container on dispose.
 * The layout puts the screenshot on the left, stretched to fill a scrolling panel. On the right
 * are the width and height boxes, the Test button, the blob list, and OK and Cancel. The load,
 * list selection and button click events are wired to handlers in FrmBlobFilter.cs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.TesseractWrapper.Managed
{
    partial class FrmBlobFilter
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel that hosts the screenshot picture box, which is docked to fill it.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picScreenShot;
        private System.Windows.Forms.ListBox listBlob;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TextBox txtMaxWidth;
        private System.Windows.Forms.TextBox txtMaxHeight;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, and other managed objects must not
            // be touched then.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBlobFilter));
            panel1 = new System.Windows.Forms.Panel();
            picScreenShot = new System.Windows.Forms.PictureBox();
            listBlob = new System.Windows.Forms.ListBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnTest = new System.Windows.Forms.Button();
            txtMaxWidth = new System.Windows.Forms.TextBox();
            txtMaxHeight = new System.Windows.Forms.TextBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picScreenShot).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.Controls.Add(picScreenShot);
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(617, 421);
            panel1.TabIndex = 32;
            // 
            // picScreenShot
            // 
            picScreenShot.Dock = System.Windows.Forms.DockStyle.Fill;
            picScreenShot.Location = new System.Drawing.Point(0, 0);
            picScreenShot.Name = "picScreenShot";
            picScreenShot.Size = new System.Drawing.Size(617, 421);
            picScreenShot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picScreenShot.TabIndex = 0;
            picScreenShot.TabStop = false;
            // 
            // listBlob
            // 
            listBlob.FormattingEnabled = true;
            listBlob.Location = new System.Drawing.Point(653, 112);
            listBlob.Name = "listBlob";
            listBlob.Size = new System.Drawing.Size(241, 277);
            listBlob.TabIndex = 33;
            listBlob.SelectedIndexChanged += new System.EventHandler(listBlob_SelectedIndexChanged);
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(723, 410);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 34;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(819, 410);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 35;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(650, 41);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 13);
            label1.TabIndex = 37;
            label1.Text = "Max Height :";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(650, 12);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(64, 13);
            label2.TabIndex = 39;
            label2.Text = "Max Width :";
            // 
            // btnTest
            // 
            btnTest.Location = new System.Drawing.Point(818, 63);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(75, 23);
            btnTest.TabIndex = 40;
            btnTest.Text = "&Test";
            btnTest.UseVisualStyleBackColor = true;
            btnTest.Click += new System.EventHandler(btnTest_Click);
            // 
            // txtMaxWidth
            // 
            txtMaxWidth.Location = new System.Drawing.Point(766, 9);
            txtMaxWidth.Name = "txtMaxWidth";
            txtMaxWidth.Size = new System.Drawing.Size(100, 20);
            txtMaxWidth.TabIndex = 41;
            // 
            // txtMaxHeight
            // 
            txtMaxHeight.Location = new System.Drawing.Point(766, 35);
            txtMaxHeight.Name = "txtMaxHeight";
            txtMaxHeight.Size = new System.Drawing.Size(100, 20);
            txtMaxHeight.TabIndex = 42;
            // 
            // FrmBlobFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 445);
            this.Controls.Add(txtMaxHeight);
            this.Controls.Add(txtMaxWidth);
            this.Controls.Add(btnTest);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.Controls.Add(listBlob);
            this.Controls.Add(panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBlobFilter";
            this.Text = "Blob Filter";
            this.Load += new System.EventHandler(FrmBlobFilter_Load);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picScreenShot).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
