using System.ComponentModel;
using System.Windows.Forms;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Empty user control. Its designer code only creates the component container that Dispose
	/// releases.
	/// </summary>
	public class WizardExtractControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Construction, destruction
		public WizardExtractControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose call; the finalizer path leaves
			// them alone.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// WizardExtractControl
			// 
			this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
