/*
 * Lets the user pick a screen zone by clicking an icon that has a caption beside it. A click hands
 * control to a SelectRegion. Meanwhile, the start point the user picks is passed on as
 * ZoneTopSelected. When that SelectRegion's Start call returns the rectangle, the control stores
 * Zone and HWnd, restores its idle icon and caption, and raises ZoneSelected or ZoneCancelled. The
 * hover handlers swap the icon and caption only while no selection is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core.Hilighting;
using RenneVo.Core.Properties;

namespace RenneVo.Core.AppspaceWizard
{
	public partial class ZoneSelectorControl : UserControl
	{
		private SelectRegion _selectRegion;
		/// <summary>
		/// Set for the span of one selection. The click, mouse-down and hover handlers all check
		/// it, so a second selection cannot start and the idle look is not restored meanwhile.
		/// </summary>
		private bool _inProgress;
		private string _messageHover = "Click To Begin";
		private string _messageNormal = "Define a Zone";
		private string _messageDefining = "Waiting for Zone";
		public ZoneSelectorControl()
		{
			InitializeComponent();
			pictureBox1.Image = Resources.DefineRegionNormal;

			SetStyle(ControlStyles.Opaque, true);

			lblCaption.Text = MessageNormal;
		}

		public event EventHandler SelectionStarted;
		public event EventHandler ZoneTopSelected;

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			if (!_inProgress)
			{
				pictureBox1.Image = null;
				if (SelectionStarted != null) SelectionStarted(this, EventArgs.Empty);

				_inProgress = true;
				lblCaption.Text = MessageDefining;
				_selectRegion = new SelectRegion();

				_selectRegion.RegionStartPointSelected += new EventHandler(SelectRegion_RegionStartPointSelected);

				// The first selection gets the window handle back from SelectRegion. Later
				// selections pass the stored HWnd in, so every later zone is taken in that same
				// window.
				if (HWnd == IntPtr.Zero)
				{
					IntPtr hwnd;
					Zone = _selectRegion.Start(out hwnd);
					HWnd = hwnd;
				}
				else
				{
					Zone = _selectRegion.Start(HWnd);
				}

				_inProgress = false;
				lblCaption.Text = MessageNormal;
				pictureBox1.Image = Resources.DefineRegionNormal;

				// A selection counts only when it has both a non-empty rectangle and a window
				// handle; anything else is reported as cancelled.
				if (Zone != Rectangle.Empty && HWnd != IntPtr.Zero)
				{
					if (ZoneSelected != null) ZoneSelected(this, EventArgs.Empty);
				}
				else
					if (ZoneCancelled != null) ZoneCancelled(this, EventArgs.Empty);
			}
		}

		private void SelectRegion_RegionStartPointSelected(object sender, EventArgs e)
		{
			if (ZoneTopSelected != null)
			{
				ZoneTopSelected(this, EventArgs.Empty);
			}
		}

		public Point ZoneTopPoint
		{
			get
			{
				// Before the first click there is no SelectRegion, so callers get Point.Empty.
				if (_selectRegion == null)
					return Point.Empty;

				return _selectRegion.RegionStartPoint;
			}
		}

		public event EventHandler ZoneSelected;
		public event EventHandler ZoneCancelled;

		public IntPtr HWnd { get; set; }
		public Rectangle Zone { get; set; }

		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			if (!_inProgress) pictureBox1.Image = null;
		}

		public string MessageHover
		{
			get { return _messageHover; }
			set { _messageHover = value; }
		}

		public string MessageNormal
		{
			get { return _messageNormal; }
			set { _messageNormal = value; }
		}

		public string MessageDefining
		{
			get { return _messageDefining; }
			set { _messageDefining = value; }
		}

		public bool IsBusy
		{
			get { return _inProgress; }
		}

		private void pictureBox_MouseEnter(object sender, EventArgs e)
		{
			if (!_inProgress)
			{
				lblCaption.Text = MessageHover;
				pictureBox1.Image = Resources.DefineRegionHover;
			}
		}

		private void pictureBox_MouseLeave(object sender, EventArgs e)
		{
			if (!_inProgress)
			{
				lblCaption.Text = MessageNormal;
				pictureBox1.Image = Resources.DefineRegionNormal;
			}
		}

		private void ZoneSelectorControl_Load(object sender, EventArgs e)
		{
			lblCaption.Text = MessageNormal;
		}
	}
}
