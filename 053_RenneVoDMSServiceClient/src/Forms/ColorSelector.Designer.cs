using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.DMS.ServiceClient.Forms
{
    partial class ColorSelector
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Name = "ColorSelector";
            this.Size = new System.Drawing.Size(306, 104);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorSelector_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorSelector_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ColorSelector_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColorSelector_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
