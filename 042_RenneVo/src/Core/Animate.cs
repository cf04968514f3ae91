/*
 * Places a form at the bottom-left or bottom-right corner of the primary screen's working area,
 * inset by an offset, then shows it either modeless or as a modal dialog. The calculation helpers
 * work out the same bottom-right spot without showing anything, and they clamp a negative top edge
 * to zero.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RenneVo.Core
{
	public class Animate
	{

		public static void ShowRight(Form form, int offset)
		{
			form.AutoScaleMode = AutoScaleMode.Dpi;
			// The Manual start position stops Show from overriding the Location set below.
			form.StartPosition = FormStartPosition.Manual;
			// Example: a working area 1920 wide with its bottom at 1040, a form of 300x200 and an
			// offset of 10 give X = 1920 - 310 = 1610 and Y = 1040 - 210 = 830.
			Point destinationPoint = new Point(Screen.PrimaryScreen.WorkingArea.Width - (form.Width + offset), Screen.PrimaryScreen.WorkingArea.Bottom - (form.Height + offset));
			form.Location = destinationPoint;
			form.Show();
		}

		public static void ShowLeft(Form form, int offset)
		{
			form.AutoScaleMode = AutoScaleMode.Dpi;
			form.StartPosition = FormStartPosition.Manual;
			Point destinationPoint = new Point(offset, Screen.PrimaryScreen.WorkingArea.Bottom - form.Height - offset);
			form.Location = destinationPoint;
			form.Show();
		}

		public static DialogResult ShowDialogLeft(Form form, int offset)
		{
			form.AutoScaleMode = AutoScaleMode.Dpi;
			form.StartPosition = FormStartPosition.Manual;
			Point destinationPoint = new Point(offset, Screen.PrimaryScreen.WorkingArea.Bottom - form.Height - offset);
			form.Location = destinationPoint;
			return form.ShowDialog();
		}

		public static DialogResult ShowDialogRight(Form form, int offset = 0)
		{
			form.AutoScaleMode = AutoScaleMode.Dpi;
			form.StartPosition = FormStartPosition.Manual;
			Point destinationPoint = new Point(Screen.PrimaryScreen.WorkingArea.Width - (form.Width + offset), Screen.PrimaryScreen.WorkingArea.Bottom - (form.Height + offset));
			form.Location = destinationPoint;
			return form.ShowDialog();
		}

		public static Point CalculateDestinationPoint(Form form, int offset)
		{
			Point destinationPoint = new Point(Screen.PrimaryScreen.WorkingArea.Width - (form.Width + offset), Screen.PrimaryScreen.WorkingArea.Bottom - (form.Height + offset));
			// A form taller than the working area would get a negative Y, and clamping it keeps
			// the form's top edge on screen.
			if (destinationPoint.Y < 0)
			{
				destinationPoint.Y = 0;
			}
			return destinationPoint;
		}

		public static Rectangle CalculateDestinationBounds(Form form, int offset = 0)
		{
			Point destinationLocation = Animate.CalculateDestinationPoint(form, offset);
			Rectangle destinationBounds = new Rectangle(destinationLocation.X, destinationLocation.Y, form.Width, form.Height);
			if (destinationBounds.Y < 0)
			{
				destinationBounds.Y = 0;
			}
			return destinationBounds;
		}

		/// <summary>
		/// Shows the form at the bottom-right spot at once; no sliding motion takes place.
		/// </summary>
		public static void SlideUpRightSync(Form form, int offset)
		{
			Animate.ShowRight(form, offset);
		}

		public static void SlideDown(Form f, EventHandler finishedHandler)
		{
		}

	}
}
