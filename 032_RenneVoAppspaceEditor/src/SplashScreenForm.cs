/*
 * Borderless splash window showing a bitmap resource stamped with the executing assembly's
 * version. ShowIt creates the shared instance in NowShowing and runs it in its own message loop
 * through Application.Run, which blocks until the form closes. HideIt starts a one-second timer
 * and brings the form to the top, and the timer tick closes it, ending that loop. SetOwner
 * marshals onto the splash's thread when called from another one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Summary description for SplashScreenForm.
	/// </summary>
	public class SplashScreenForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Shared instance; HideIt dereferences it, so ShowIt must have created it first.
        /// </summary>
        public static SplashScreenForm NowShowing;

		public SplashScreenForm()
		{
			InitializeComponent();

			Image img = null;
            img = ResourceManager.GetImage("AppspaceEditorSplash.bmp");
            // The window takes the bitmap's size rather than the designer's 440 by 234 client
            // size.
            Size = img.Size;

			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);
			string SoftwareVersionString = "Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// The version text is drawn into the loaded image itself at pixel (180, 136) before it
			// becomes the background.
			g.DrawString(SoftwareVersionString, new Font("Tahoma",12), Brushes.White, 180, 136);
			BackgroundImage = img;
			
			CenterToScreen();
			Application.DoEvents();
		}

        public void SetOwner(Form form)
        {
            // Setting Owner from a thread other than the splash's goes through Invoke, which
            // reruns this method on the right thread.
            if (InvokeRequired)
            {
                Invoke(new SetOwnerDelegate(SetOwner), form);
                return;
            }
            this.Owner = form;
        }

        public delegate void SetOwnerDelegate(Form form);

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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SplashScreenForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(440, 234);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreenForm";
            this.ShowInTaskbar = false;
            this.Text = "SplashScreenForm";
		}
		#endregion

		public static void ShowIt()
		{
            if (NowShowing == null)
            {
                NowShowing = new SplashScreenForm();
            }
			Application.Run(NowShowing);
		}

		public static void HideIt()
		{
			// With an interval of 1000 ms, the form closes about one second after HideIt.
			NowShowing.timer1.Start();
			NowShowing.TopMost = true;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Closing the form ends the Application.Run loop started by ShowIt.
			Close();
		}
	}
}
