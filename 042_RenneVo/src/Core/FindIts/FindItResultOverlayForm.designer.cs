using System.Drawing;
using System.Windows.Forms;
namespace RenneVo.Core.FindIts
{
    public partial class FindItResultOverlayForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Timer timerFade;
        private PanelTransparent panelTransparent1;
        private Timer timerClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.timerFade = new System.Windows.Forms.Timer(this.components);
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.panelTransparent1 = new PanelTransparent();
            this.SuspendLayout();
            // 
            // timerFade
            // 
            this.timerFade.Tick += new System.EventHandler(this.timerFade_Tick);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 50;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // panelTransparent1
            // 
            this.panelTransparent1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(255)))));
            this.panelTransparent1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparent1.Location = new System.Drawing.Point(0, 0);
            this.panelTransparent1.Margin = new System.Windows.Forms.Padding(4);
            this.panelTransparent1.Name = "panelTransparent1";
            this.panelTransparent1.Size = new System.Drawing.Size(379, 321);
            this.panelTransparent1.TabIndex = 0;
            this.panelTransparent1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTransparent1_MouseDown);
            // 
            // FindItResultOverlayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 321);
            this.Controls.Add(this.panelTransparent1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FindItResultOverlayForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FindItResultOverlayForm";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FindItResultOverlayForm_Deactivate);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
