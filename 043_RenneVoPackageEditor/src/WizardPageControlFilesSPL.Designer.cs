namespace RenneVo.PackageEditor
{
	partial class WizardPageControlFilesSPL
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizardPageControlFilesSPL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.Name = "WizardPageControlFilesSPL";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
