/*
 * Places eight small square handles around a selected WinForms control so the user can resize it
 * by dragging a handle, or move it by dragging the control itself. SelectControl attaches mouse
 * handlers to the control and adds the handle labels to the control's parent, and MoveHandles
 * positions them from the control's bounds. Pressing a handle records the starting bounds, and
 * each mouse move computes new ones from them. Pressing the control starts a timer that follows
 * the cursor. Both paths end in the private SetBounds, which keeps the control inside a
 * BORDERWIDTH margin of the parent's client area. Most handlers return early when Enabled is
 * false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RenneVo.Core.FindIts
{
	public class PickBox
	{
		/// <summary>
		/// Public and static, so changing it changes the margin for every PickBox. SetBounds keeps
		/// the control at least this many pixels from the edges of the parent's client area.
		/// </summary>
		public static int BORDERWIDTH = 20;
        private const int BOX_SIZE = 8;
        private Color BOX_COLOR = Color.White;
        private ContainerControl m_container = null;
        private Control m_control = null;
        /// <summary>
        /// Handle labels. Index i is also the label's TabIndex, which the mouse handlers use to
        /// tell which handle was pressed: 0 upper left, then clockwise through 1 upper middle, 2
        /// upper right, 3 middle right, 4 lower right, 5 lower middle, 6 lower left and 7 middle
        /// left.
        /// </summary>
        private Label[] lbl = new Label[8];
        /// <summary>
        /// Control bounds captured when a handle is pressed. Resizing computes new bounds from
        /// these rather than from the current ones, so every move event is measured from the same
        /// origin.
        /// </summary>
        private int startl;
        private int startt;
        private int startw;
        private int starth;
        /// <summary>
        /// Pointer offset inside the control at the press that starts a move.
        /// </summary>
        private int startx;
        private int starty;
        private bool dragging;
        private Cursor oldCursor;
        /// <summary>
        /// Smallest width or height a handle drag will produce.
        /// </summary>
        private const int MIN_SIZE = 10;
        /// <summary>
        /// The handle being dragged, or null while the control itself is being moved. SetBounds
        /// reads its TabIndex to decide which edges may be clamped.
        /// </summary>
        private Label DragLabel = null;
        public bool IsSizing = false;
        /// <summary>
        /// Cursor for each handle, indexed like lbl. Corners 0 and 4 share the NW-SE diagonal and 2
        /// and 6 the NE-SW diagonal; 1 and 5 are vertical and 3 and 7 horizontal.
        /// </summary>
        private Cursor[] arrArrow = {
								 Cursors.SizeNWSE, 
								 Cursors.SizeNS, 
								 Cursors.SizeNESW, 
								 Cursors.SizeWE, 
								 Cursors.SizeNWSE, 
								 Cursors.SizeNS, 
								 Cursors.SizeNESW, 
								 Cursors.SizeWE
							 };
		
        public PickBox() 
		{
            for (int i = 0; i < 8; i++)
            {
				lbl[i] = new Label();
                lbl[i].TabIndex = i;
                lbl[i].FlatStyle = FlatStyle.Flat;
                lbl[i].BorderStyle = BorderStyle.FixedSingle;
                lbl[i].BackColor = BOX_COLOR;
                lbl[i].Cursor = arrArrow[i];
                lbl[i].Text = "";
                lbl[i].BringToFront();
                // All eight labels share these three handlers and tell handles apart by sender.
                lbl[i].MouseDown += new MouseEventHandler(lbl_MouseDown);
                lbl[i].MouseMove += new MouseEventHandler(lbl_MouseMove);
                lbl[i].MouseUp += new MouseEventHandler(lbl_MouseUp);
            }
        }

        public Control CurrentControl
        {
            get { return m_control; }
        }

        public bool IsDragging
        {
            get { return dragging; }
        }

        /// <summary>
        /// Only hooks Click. The handles appear once the control is clicked, through SelectControl.
        /// </summary>
        public void WireControl(Control ctl)
        {
            ctl.Click += new EventHandler(this.ClickControlHandler);
        }

        private void ClickControlHandler(object sender, EventArgs e)
        {
            SelectControl((Control)sender);
        }

		private bool _enabled = true;

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				// Disabling hides the handles and restores the cursor through Remove. The control
				// and its mouse handlers stay attached, and those handlers then return early.
				if (value == false)
				{
					Remove();
				}
			}
		}

		/// <summary>
		/// Reports only the first handle's visibility. It stands for all eight because ShowHandles
		/// and HideHandles switch them together.
		/// </summary>
		public bool HandlesShowing
		{
			get { return lbl[0].Visible; }
		}

        /// <summary>
        /// Requires control.Parent to be non-null, since the handles are added to the parent's
        /// Controls.
        /// </summary>
        public void SelectControl(Control control)
        {
			if (Enabled == false)
			{
				return;
			}
            // Set up to drag the selected control.
            if (m_control != null)
            {
                // Remove the old control if it exists.
                m_control.Cursor = oldCursor;
                // Removing with a newly created delegate works because delegates compare equal by
                // target and method.
                m_control.MouseDown -= new MouseEventHandler(ctl_MouseDown);
                m_control.MouseUp -= new MouseEventHandler(ctl_MouseUp);
                m_control=null;
            }

            // Set the new control
            m_control = control;
            m_control.MouseDown += new MouseEventHandler(ctl_MouseDown);
            m_control.MouseUp += new MouseEventHandler(ctl_MouseUp);
			
            // Add handles to the control's parent.
            for (int i = 0; i < 8; i++)
            {
                // Adding a label that already belongs to another parent's Controls moves it, so
                // selecting a control in a different container takes the handles along.
                m_control.Parent.Controls.Add(lbl[i]);
                lbl[i].BringToFront();
            }

            MoveHandles();
            ShowHandles();

            // The cursor is saved after the previous control's cursor was restored, so selecting
            // the same control twice still keeps its original cursor.
            oldCursor = m_control.Cursor;
            m_control.Cursor = Cursors.SizeAll;
			
            m_control.Refresh();
        }
				             
		public void NudgeLeft()
		{
			if (CurrentControl == null) { return; }
			NudgeLocation(-1, 0);
		}

		public void NudgeRight()
		{
			if (CurrentControl == null) { return; }
			NudgeLocation(1, 0);
		}

		public void NudgeUp()
		{
			if (CurrentControl == null) { return; }
			NudgeLocation(0, -1);
		}

		public void NudgeDown()
		{
			if (CurrentControl == null) { return; }
			NudgeLocation(0, 1);
		}

		public void NudgeNarrower()
		{
			if (CurrentControl == null) { return; }
			NudgeSize(-1, 0);
		}

		public void NudgeWider()
		{
			if (CurrentControl == null) { return; }
			NudgeSize(1, 0);
		}

		public void NudgeShorter()
		{
			if (CurrentControl == null) { return; }
			NudgeSize(0, -1);
		}

		public void NudgeTaller()
		{
			if (CurrentControl == null) { return; }
			NudgeSize(0, 1);
		}

        /// <summary>
        /// Changes Location and Size directly rather than through the private SetBounds, so neither
        /// the BORDERWIDTH margin nor MIN_SIZE applies. The public Nudge methods that call these
        /// have already checked that a control is selected.
        /// </summary>
        private void NudgeLocation(int x, int y)
        {
            // Update control position
			CurrentControl.Location = new Point(CurrentControl.Location.X + x,
				CurrentControl.Location.Y + y);

			// Update handle position
			MoveHandles();
            CurrentControl.Invalidate();
		}

        private void NudgeSize(int x, int y)
        {
			// Update control size
            CurrentControl.Size = new Size(CurrentControl.Width + x,
				CurrentControl.Height + y);

			// Update handle position
            MoveHandles();
            CurrentControl.Invalidate();
        }
        		
        public void Remove()
        {
            HideHandles();
            if (m_control != null)
            {
                m_control.Cursor = oldCursor;
            }
        }

        public void ShowHandles()
        {
            if (m_control != null)
            {
                for (int i = 0; i < 8; i++)
                {
                    lbl[i].Visible = true;
                }
            }
        }

        public void HideHandles()
        {
            for (int i = 0; i < 8; i++)
            {
                lbl[i].Visible = false;
            }
        }

        /// <summary>
        /// Needs a selected control. Example: a control at Left 100 and Top 50, 60 by 40, gives l
        /// 92, t 42, w 68 and h 48. Handle 0 lands at (96, 46) and, being 8 pixels square, is
        /// centred on the corner (100, 50). Handle 3 lands at (156, 66), centred on the right
        /// edge's midpoint (160, 70).
        /// </summary>
        private void MoveHandles()
        {
            int l = m_control.Left - BOX_SIZE;
            int t = m_control.Top - BOX_SIZE;
            int w = m_control.Width + BOX_SIZE;
            int h = m_control.Height + BOX_SIZE;
            int wd2 = 4; // node offset

            int[] xval ={
							 l+wd2, 
							 l+w/2, 
							 l+w-wd2, 
							 l+w-wd2, 
							 l+w-wd2, 
							 l+w/2, 
							 l+wd2, 
							 l+wd2
						 };

            int[] yval ={
							 t+wd2, 
							 t+wd2, 
							 t+wd2, 
							 t+h/2, 
							 t+h-wd2, 
							 t+h-wd2, 
							 t+h-wd2, 
							 t+h/2
						 };

            for (int i = 0; i < 8; i++)
            {
                lbl[i].SetBounds(xval[i], yval[i], BOX_SIZE, BOX_SIZE);
            }
        }

        private void lbl_MouseDown(object sender, MouseEventArgs e)
        {
			if (Enabled == false)
			{
				return;
			}
            // Bounds are recorded before the handles are hidden. The labels are not repositioned
            // again until mouse up.
            DragLabel = (Label)sender;
            IsSizing = true;
            dragging = true;
            startl = m_control.Left;
            startt = m_control.Top;
            startw = m_control.Width;
            starth = m_control.Height;
            HideHandles();
        }

        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
			if (Enabled == false)
			{
				return;
			}
            // These defaults keep the current values for the edges the pressed handle does not
            // affect.
            int newL = m_control.Left;
            int newW = m_control.Width;
            int newT = m_control.Top;
            int newH = m_control.Height;

            if (dragging)
            {
                // e.X and e.Y are relative to the pressed label. Left-edge example: with startl
                // 100 and startw 60, e.X -20 gives newL 80 and newW 80. e.X 55 would push the edge
                // past 150, so newL stops at 150 and newW at MIN_SIZE, 10.
                switch (((Label)sender).TabIndex)
                {
					case 0:		// Upper Left
                        newL = (startl + e.X < startl + startw - MIN_SIZE ? startl + e.X : startl + startw - MIN_SIZE);
                        newW = startl + startw - newL;
                        newT = (startt + e.Y < startt + starth - MIN_SIZE ? startt + e.Y : startt + starth - MIN_SIZE);
                        newH = startt + starth - newT;
						break;
					case 1:		// Upper Middle
                        newT = (startt + e.Y < startt + starth - MIN_SIZE ? startt + e.Y : startt + starth - MIN_SIZE);
                        newH = startt + starth - newT;
						break;

					case 2:		// Upper Right
                        // Right and bottom handles only change the size. Width is startw plus the
                        // horizontal offset, and never less than MIN_SIZE.
                        newW = (startw + e.X > MIN_SIZE ? startw + e.X : MIN_SIZE);
                        newT = (startt + e.Y < startt + starth - MIN_SIZE ? startt + e.Y : startt + starth - MIN_SIZE);
                        newH = startt + starth - newT;

						break;

					case 3:		// Middle Right
                        newW = (startw + e.X > MIN_SIZE ? startw + e.X : MIN_SIZE); ;
						break;

					case 4:		// Lower Right
                        newW = (startw + e.X > MIN_SIZE ? startw + e.X : MIN_SIZE);
                        newH = (starth + e.Y > MIN_SIZE ? starth + e.Y : MIN_SIZE);
						break;

					case 5:		// Lower Middle
                        newH = (starth + e.Y > MIN_SIZE ? starth + e.Y : MIN_SIZE);
						break;

					case 6:		// Lower Left
                        newL = (startl + e.X < startl + startw - MIN_SIZE ? startl + e.X : startl + startw - MIN_SIZE);
                        newW = startl + startw - newL;
                        newH = (starth + e.Y > MIN_SIZE ? starth + e.Y : MIN_SIZE);
						break;

					case 7:		// Middle Left
                        newL = (startl + e.X < startl + startw - MIN_SIZE ? startl + e.X : startl + startw - MIN_SIZE);
                        newW = startl + startw - newL;
						break;
                }

                // Don't let them go off the screen
                newL = (newL < 0 ? 0 : newL);
                newT = (newT < 0 ? 0 : newT);

                // The zero clamps above run first; SetBounds then applies the BORDERWIDTH margin
                // on top of them.
                SetBounds(newL, newT, newW, newH);
            }
        }

        /// <summary>
        /// When moving (IsSizing false), an edge past the margin shifts the whole control back
        /// inside. When sizing, only edges that belong to the dragged handle are clamped: left for
        /// 0, 7 and 6, top for 0, 1 and 2, right for 2, 3 and 4, bottom for 4, 5 and 6.
        /// </summary>
        private void SetBounds(int l, int t, int w, int h)
        {
            int r = l + w;
            int b = t + h;
            Size psize = m_control.Parent.ClientSize;
            // Example: a parent 400 wide gives maxwidth 380. Moving a 60-wide control to l 350
            // makes r 410, so l becomes 320.
            int maxwidth = psize.Width - BORDERWIDTH;
            int maxheight = psize.Height - BORDERWIDTH;
            if (l < BORDERWIDTH)
            {
                if (!IsSizing)
                {
                    l = BORDERWIDTH;
                }
                if (DragLabel != null)
                {
                    if (DragLabel.TabIndex == 0 || DragLabel.TabIndex == 7 || DragLabel.TabIndex == 6)
                    {
                        l = BORDERWIDTH;
                    }
                }
            }
            if (t < BORDERWIDTH)
            {
                if (!IsSizing)
                {
                    t = BORDERWIDTH;
                }
                if (DragLabel != null)
                {
                    if (DragLabel.TabIndex == 0 || DragLabel.TabIndex == 1 || DragLabel.TabIndex == 2)
                    {
                        t = BORDERWIDTH;
                    }
                }
            }
            if (r > maxwidth)
            {
                if (!IsSizing)
                {
                    l = maxwidth - w;
                }
                if (DragLabel != null)
                {
                    if (DragLabel.TabIndex == 2 || DragLabel.TabIndex == 3 || DragLabel.TabIndex == 4)
                    {
                        w = maxwidth - l;
                    }
                }
            }
            if (b > maxheight)
            {
                if (!IsSizing)
                {
                    t = maxheight - h;
                }
                if (DragLabel != null)
                {
                    if (DragLabel.TabIndex == 4 || DragLabel.TabIndex == 5 || DragLabel.TabIndex == 6)
                    {
                        h = maxheight - t;
                    }
                }
            }
            // The control's own SetBounds is called only when a value actually changed.
            if (m_control.Left != l || m_control.Top != t || m_control.Width != w || m_control.Height != h)
            { 
                // The control is hidden during the change only when its new left or top is greater
                // than the values recorded at the last handle press.
                bool bInvalidate = (startl < l || startt < t) ? true : false;
                if (bInvalidate)
                {
                    m_control.Visible = false;
                }
                m_control.SetBounds(l, t, w, h);
                if (bInvalidate)
                {
                    m_control.Visible = true;
                }
            }
        }

        private void lbl_MouseUp(object sender, MouseEventArgs e)
        {
			if (Enabled == false)
			{
				return;
			}

            IsSizing = false;
            dragging = false;
            // Handles are placed from the final bounds before they are shown again.
            MoveHandles();
            ShowHandles();
            m_control.Refresh();
        }

        private void ctl_MouseDown(object sender, MouseEventArgs e)
        {
			if (Enabled == false)
			{
				return;
			}
            DragLabel = null;
            IsSizing = false;
            dragging = true;
            // A new WinForms timer is created for each press. It ticks on the UI thread every 20
            // ms and stops itself on the first tick after dragging turns false.
            Timer tmr = new Timer();
            tmr.Interval = 20;
            tmr.Tick += new EventHandler(TimerMoveTickHandler);
            tmr.Start();

            startx = e.X;
            starty = e.Y;
            HideHandles();
        }

        private void TimerMoveTickHandler(object sender, EventArgs e)
        {
            if (dragging)
            {
                // The cursor's position inside the control minus the grab offset is how far the
                // control must move. Grabbed at x 10 with the cursor now at x 25 in the control,
                // Left grows by 15.
                int newL = m_control.Left + m_control.PointToClient(Cursor.Position).X - startx;
                int newT = m_control.Top + m_control.PointToClient(Cursor.Position).Y - starty;
                int thisw = m_control.Width;
                int thish = m_control.Height;

                // Don't let them go off the screen
                newL = (newL < 0 ? 0 : (newL + thisw > m_control.Parent.ClientRectangle.Width ? m_control.Parent.ClientRectangle.Width - thisw : newL));
                newT = (newT < 0 ? 0 : (newT + thish > m_control.Parent.ClientRectangle.Height ? m_control.Parent.ClientRectangle.Height - thish : newT));
                // Clamping to the parent's client rectangle comes first; SetBounds then enforces
                // the BORDERWIDTH margin.
                SetBounds(newL, newT, m_control.Width, m_control.Height);
            }
            else
            {
                ((Timer)sender).Stop();
            }
        }

        private void ctl_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared before the Enabled check, so a move always ends on release and its timer
            // stops, even if the box was disabled mid-drag.
            dragging = false;
			if (Enabled == false)
			{
				return;
			}
            MoveHandles();
            ShowHandles();
        }
    }
}
