/*
 * Three small indicator images light up when mouse, keyboard or API activity is signalled through
 * the static MKAActivity events. Any code can call a Signal method. Each MKAActivityControl
 * subscribes in its constructor and unsubscribes in Dispose. A signal sets the matching active
 * image and restarts that indicator's timer, and the timer's tick clears the image. An indicator
 * therefore stays lit while signals keep arriving within one timer interval.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace RenneVo.Core
{
	
	/// <summary>
	/// Carries the cursor position and click count of one mouse signal.
	/// </summary>
	public class MKAMouseEventArgs : EventArgs
	{
		public Point Point;
		public int Clicks;

		public MKAMouseEventArgs(Point p, int clicks)
		{
			Point = p;
			Clicks = clicks;
		}
	}
	public static class MKAActivity
	{
		public delegate void MKAActivityEventHandler(object sender, EventArgs e);
		public static event MKAMouseActivityEventHandler MouseActivitySignalled;
		public static event EventHandler KeyActivitySignalled;
		public static event EventHandler APIActivitySignalled;
		/// <summary>
		/// Each Signal method raises its event with a null sender and does nothing when there are
		/// no subscribers.
		/// </summary>
		public static void SignalMouseActivity(Point p, int clicks)
		{
			if(MouseActivitySignalled != null)
			{
				MouseActivitySignalled(null, new MKAMouseEventArgs(p, clicks));
			}
		}
		public static void SignalKeyActivity()
		{
			if(KeyActivitySignalled != null)
			{
				KeyActivitySignalled(null, EventArgs.Empty);
			}
		}

		public static void SignalAPIActivity()
		{
			if(APIActivitySignalled != null)
			{
				APIActivitySignalled(null, EventArgs.Empty);
			}
		}
	}

	public class MKAActivityControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picMouse;
		private System.Windows.Forms.PictureBox picKey;
		private System.Windows.Forms.Timer timerMouse;
		private System.Windows.Forms.Timer timerKey;
		private System.Windows.Forms.PictureBox picAPI;
		private System.Windows.Forms.Timer timerAPI;
		private System.Windows.Forms.ImageList imageList1;

		public MKAActivityControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Every indicator starts blank with its timer stopped.
			Deactivate(picMouse, null, timerMouse);
			Deactivate(picKey, null, timerKey);
			Deactivate(picAPI, null, timerAPI);
			// Subscribing to static events keeps this instance reachable until Dispose removes the
			// handlers.
			MKAActivity.MouseActivitySignalled += new MKAMouseActivityEventHandler(MouseActivitySignalledHandler);
			MKAActivity.KeyActivitySignalled += new EventHandler(KeyActivitySignalledHandler);
			MKAActivity.APIActivitySignalled += new EventHandler(APIActivitySignalledHandler);
		}

		void APIActivitySignalledHandler(object sender, System.EventArgs e)
		{
			Activate(picAPI, Properties.Resources.APIActive, timerAPI);
		}

		void KeyActivitySignalledHandler(object sender, System.EventArgs e)
		{
			Activate(picKey, Properties.Resources.KeyboardEnabled, timerKey);
		}

		/// <summary>
		/// The point and click count are not used; any mouse signal only lights the indicator.
		/// </summary>
		void MouseActivitySignalledHandler(object sender, System.EventArgs e)
		{
			Activate(picMouse, Properties.Resources.MouseEnabled, timerMouse);
		}

		private delegate void ActDeactDelegate(PictureBox  pb, Image i, Timer  t);

		/// <summary>
		/// Signals may come from non-UI threads. Both Activate and Deactivate re-run themselves on
		/// the control's thread through the synchronous Invoke.
		/// </summary>
		private static void Activate(PictureBox  pb, Image i, Timer  t)
		{
			if(pb.InvokeRequired)
			{
				pb.Invoke(new ActDeactDelegate(MKAActivityControl.Activate), new object[] {pb, i, t});
			}
			else
			{
				// Stopping before starting restarts the full interval, so each new signal extends
				// the lit period.
				t.Stop();
				pb.Image = i;
				t.Start();
			}
		}

		private static void Deactivate(PictureBox pb, Image i, Timer t)
		{
			if(pb.InvokeRequired)
			{
				pb.Invoke(new ActDeactDelegate(MKAActivityControl.Deactivate), new object[] {pb, i, t});
			}
			else
			{
				t.Stop();
				// The image argument is ignored; deactivating always clears the picture.
				pb.Image = null;
			}
		}

		/// <summary>
		/// The designer sets no Interval, so each timer uses the WinForms default of 100 ms.
		/// </summary>
		private void timerMouse_Tick(object sender, System.EventArgs e)
		{
			Deactivate(picMouse, null, timerMouse);
		}

		private void timerKey_Tick(object sender, System.EventArgs e)
		{
			Deactivate(picKey, null, timerKey);
		}

		private void timerAPI_Tick(object sender, System.EventArgs e)
		{
			Deactivate(picAPI, null, timerAPI);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				// Any exception while removing the handlers is discarded, so components are still
				// disposed.
				try
				{
					MKAActivity.MouseActivitySignalled -= new MKAMouseActivityEventHandler(MouseActivitySignalledHandler);
					MKAActivity.KeyActivitySignalled -= new EventHandler(KeyActivitySignalledHandler);
					MKAActivity.APIActivitySignalled -= new EventHandler(APIActivitySignalledHandler);
				}
				catch
				{}
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MKAActivityControl));
			this.picMouse = new System.Windows.Forms.PictureBox();
			this.picKey = new System.Windows.Forms.PictureBox();
			this.picAPI = new System.Windows.Forms.PictureBox();
			this.timerMouse = new System.Windows.Forms.Timer(this.components);
			this.timerKey = new System.Windows.Forms.Timer(this.components);
			this.timerAPI = new System.Windows.Forms.Timer(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picMouse)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picKey)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picAPI)).BeginInit();
			this.SuspendLayout();
			// 
			// picMouse
			// 
			this.picMouse.BackColor = System.Drawing.SystemColors.Control;
			this.picMouse.Location = new System.Drawing.Point(0, 0);
			this.picMouse.Name = "picMouse";
			this.picMouse.Size = new System.Drawing.Size(12, 12);
			this.picMouse.TabIndex = 0;
			this.picMouse.TabStop = false;
			// 
			// picKey
			// 
			this.picKey.BackColor = System.Drawing.SystemColors.Control;
			this.picKey.Location = new System.Drawing.Point(0, 15);
			this.picKey.Name = "picKey";
			this.picKey.Size = new System.Drawing.Size(12, 12);
			this.picKey.TabIndex = 1;
			this.picKey.TabStop = false;
			// 
			// picAPI
			// 
			this.picAPI.BackColor = System.Drawing.SystemColors.Control;
			this.picAPI.Location = new System.Drawing.Point(0, 30);
			this.picAPI.Name = "picAPI";
			this.picAPI.Size = new System.Drawing.Size(12, 12);
			this.picAPI.TabIndex = 2;
			this.picAPI.TabStop = false;
			// 
			// timerMouse
			// 
			this.timerMouse.Tick += new System.EventHandler(this.timerMouse_Tick);
			// 
			// timerKey
			// 
			this.timerKey.Tick += new System.EventHandler(this.timerKey_Tick);
			// 
			// timerAPI
			// 
			this.timerAPI.Tick += new System.EventHandler(this.timerAPI_Tick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "mouse-1-active.png");
			this.imageList1.Images.SetKeyName(1, "keyboard-active.png");
			this.imageList1.Images.SetKeyName(2, "windows-active2.png");
			this.imageList1.Images.SetKeyName(3, "mouse-1-inactive.png");
			this.imageList1.Images.SetKeyName(4, "keyboard-inactive.png");
			this.imageList1.Images.SetKeyName(5, "windows-inactive.png");
			// 
			// MKAActivityControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.picAPI);
			this.Controls.Add(this.picKey);
			this.Controls.Add(this.picMouse);
			this.Name = "MKAActivityControl";
			this.Size = new System.Drawing.Size(15, 44);
			((System.ComponentModel.ISupportInitialize)(this.picMouse)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picKey)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picAPI)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
