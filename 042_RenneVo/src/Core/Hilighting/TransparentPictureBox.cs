using System;
using System.Windows.Forms;
using System.Drawing;
using System.Media;

namespace RenneVo.Core.Hilighting
{
	/// <summary>
	/// A control that draws an image centered on a transparent background.
	/// </summary>
	public class TransparentPictureBox : Control
	{
		private readonly System.Windows.Forms.Timer refresher;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TransparentPictureBox"/> class.
		/// </summary>
		public TransparentPictureBox()
		{
			refresher = new System.Windows.Forms.Timer();
			refresher.Tick += TimerOnTick;
			refresher.Interval = 50;
			refresher.Start();
		}
		
		/// <summary>
		/// Gets the creation parameters with the transparent extended window style.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
			   var cp = base.CreateParams;
			   // 0x20 is WS_EX_TRANSPARENT. Windows beneath paint first, so areas this control
			   // leaves unpainted show them.
			   cp.ExStyle |= 0x00000020; 
			   return cp;
			}
		}

		
		/// <summary>
		/// Handles moving the control; does nothing.
		/// </summary>
		/// <param name="e">Arguments for the move.</param>
		protected override void OnMove(EventArgs e) {}
		
		/// <summary>
		/// Handles OnPaint event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_image != null)
			{
				// The image is drawn centered. For example, a 32x32 image in a 108x40 control is
				// drawn at (38, 4); odd differences round toward the top-left.
				e.Graphics.DrawImage(_image, Width / 2 - _image.Width / 2, Height / 2 - _image.Height / 2);
			}
		}
		
		/// <summary>
		/// Called when the background is being painted.  This method cancels background painting.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPaintBackground(PaintEventArgs e) {}
		
		private void TimerOnTick(object source, EventArgs e)
		{
			refresher.Stop();
		}

		private System.Drawing.Image _image;
		/// <summary>
		/// Gets or sets the image to display.
		/// </summary>
		public System.Drawing.Image Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
				// Paints straight away instead of waiting for a paint message, so an image change
				// shows even while the drag loop is blocking.
				InvokePaint(this, new PaintEventArgs(CreateGraphics(), ClientRectangle));
			}
		}
	}
}
