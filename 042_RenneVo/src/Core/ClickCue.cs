using System;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// This is a borderless topmost form whose lime background is also its transparency key, so
    /// only the drawn rings are visible. One shared instance is kept in _nowShowing.
    /// </summary>
    public class ClickCue : System.Windows.Forms.Form
    {
        private readonly System.Drawing.Graphics _graphics;

        #region Constructor, Disposal

        /// <summary>
        /// Initializes the drawing and ring display
        /// </summary>
        public ClickCue()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Reading Handle forces the window to be created here. Drawing through this Graphics
            // goes straight to the window and is not kept for repaints.
            _graphics = System.Drawing.Graphics.FromHwnd(this.Handle);
            this.TopMost = true;
        }

        private int _ring;
        private static ClickCue _nowShowing;
        public int Ring
        {
            get
            {
                return _ring;
            }
            set
            {
                _ring = value;
            }
        }

        private void HideIt(bool fade)
        {
             // This stops the shared instance's timer. A fade runs 4 steps of 0.2, leaving opacity
             // at 0.2 after 600 ms asleep on the calling thread.
             _nowShowing.Timer.Stop();
            if (fade)
            {
                for (int cnt = 1; cnt < 5; cnt++)
                {
                    Opacity -= 0.2;
                    System.Threading.Thread.Sleep(150);
                }
           }
            // Clearing to lime makes the whole window transparent before it is hidden.
            _graphics.Clear(System.Drawing.Color.Lime);
            Visible = false;
        }

        public int Radius{ get; set; }
        public int RingCount{ get; set; }
        public System.Drawing.Color ThinColor{ get; set; }
        public System.Drawing.Color ThickColor{ get; set; }
        

        private void DrawRing()
        {
            System.Drawing.Pen pThick = new System.Drawing.Pen(ThickColor, 2);
            System.Drawing.Pen pThin = new System.Drawing.Pen(ThinColor, 1);
            
            
            // Ok this is a little tricky to follow. We have to rework the coordinates to protect from
            // changes in the underlying window size, which can resize the cue window. All this does
            // is set the center to some given fraction of the size... like, 1/2, 1/3, whatever.
            int size = (Radius * 2) * RingCount;
            // With radius 15 and 5 rings, size is 150 and center is (75, 75).
            System.Drawing.Point center = new System.Drawing.Point(size / 2, size /2);

            // Only the current ring is visible after the clear. Ring 5 uses rect (0, 0, 150, 150)
            // and Ring 1 uses (60, 60, 30, 30), and the outermost ring gets the 2-pixel pen.
            _graphics.Clear(System.Drawing.Color.Lime);

            // The the lower left (Ring-i) * Radius
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
                (center.X - (Radius * Ring)), 
                (center.Y - (Radius * Ring)), (2 * Radius * Ring), (2 * Radius * Ring));

            // Draws the circle, inside the passed rectangle.
            _graphics.DrawEllipse( Ring == RingCount ? pThick : pThin, rect );

            // The decrement comes after drawing so the rings shrink inward. The animation ends
            // when Ring drops below 1.
            Ring--;

            // Kicks it to the front periodically by toggling TopMost.
            TopMost = false;
            TopMost = true;

        }

        public static void Init()
        {
            // This creates the shared instance only once. ShowIt reads _nowShowing, so Init must
            // run first; its first show is placed off screen at (-1000, -1000).
            if (_nowShowing == null)
            {
                _nowShowing = new ClickCue();
                ShowIt(new System.Drawing.Point
                    (-1000, -1000), 15, 5, System.Drawing.Color.DarkRed, System.Drawing.Color.Red, 10);
            }
        }



        public delegate System.Threading.WaitHandle ShowItDelegate(System.Drawing.Point point, int radius,
            int ringCount, System.Drawing.Color thinColor, System.Drawing.Color thickColor, int ringDelayMS);

        public static System.Threading.WaitHandle ShowIt(System.Drawing.Point point, int radius,
           int ringCount, System.Drawing.Color thinColor, System.Drawing.Color thickColor, int ringDelayMS)
        {
            // need to call the form delegate to marshal this call across.
            if (_nowShowing.InvokeRequired)
            {
                // Invoke blocks until the form's thread has run ShowIt, then returns that call's
                // wait handle.
                return (System.Threading.WaitHandle)_nowShowing.Invoke(
					new ShowItDelegate(ShowIt), new object[]{point, radius, ringCount, thinColor, thickColor, ringDelayMS});
            }
            else
            {
                // A new event is created on each call; a handle returned earlier is set first so
                // its waiter is released if that animation is cut short here.
                if (_nowShowing.WaitHandle != null)
                {
                    _nowShowing.WaitHandle.Set();
                }
                _nowShowing.WaitHandle = new System.Threading.AutoResetEvent(false);
                // might be showing something now.
                if (_nowShowing.Timer.Enabled)
                {
                    _nowShowing.Timer.Stop();
                    _nowShowing.HideIt(false);
                }


                _nowShowing.Radius = radius;
                _nowShowing.RingCount = ringCount;
                _nowShowing.ThinColor = thinColor;
                _nowShowing.ThickColor = thickColor;
                _nowShowing.Timer.Interval = ringDelayMS;

                _nowShowing.Opacity = 1;

                // Let the form show its pretty face.
                _nowShowing.Location = new System.Drawing.Point(-1000, -1000);
                // Show returns at once, so the sizing and drawing below run while the window
                // is visible.
                _nowShowing.Show();

                // Draw the animation  
                int size = (radius * 2) * ringCount;

                // Symmertrical enough.
                _nowShowing.Size = new System.Drawing.Size(size + 1, size + 1);
                // This centers the window on the point. For point (500, 300) and size 150, the
                // location is (425, 225).
                _nowShowing.Location = new System.Drawing.Point(point.X - size / 2, point.Y - size / 2);

                _nowShowing.Ring = ringCount;
                _nowShowing.DrawRing();
                System.Windows.Forms.Application.DoEvents();

                _nowShowing.Timer.Tick -= new EventHandler(_nowShowing.AnimateTimerTick);
                _nowShowing.Timer.Tick += new EventHandler(_nowShowing.AnimateTimerTick);

                // Start the animation sequence
                _nowShowing.Timer.Start();
                // The caller can wait on this handle. It is set after the last ring is drawn and
                // the window is hidden.
                return _nowShowing.WaitHandle;
            }
        }

        protected System.Threading.AutoResetEvent WaitHandle { get; set; }

        private void AnimateTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped while drawing, so a tick cannot re-enter while DoEvents pumps
            // messages.
            Timer.Stop();
            _nowShowing.DrawRing();
            System.Windows.Forms.Application.DoEvents();
            // Ring below 1 means all RingCount rings have been drawn. With 5 rings that is 5 ticks
            // of Timer.Interval each.
            if (_nowShowing.Ring < 1)
            {
                System.Windows.Forms.Application.DoEvents();
                _nowShowing.HideIt(false);
                
                
                System.Windows.Forms.Application.DoEvents();
                WaitHandle.Set();
            }
            else
            {
                Timer.Start();
            }
        }
 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Timer
            // 
            this.Timer.Enabled = true;
            this.Timer.Interval = 40;
            this.Timer.Tick += new System.EventHandler(this.AnimateTimerTick);
            // 
            // ClickCue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lime;
            this.ClientSize = new System.Drawing.Size(80, 80);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ClickCue";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ClickCue";
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.Load += new System.EventHandler(this.ClickCue_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeComponent enables this timer at 40 ms, so it runs before ShowIt sets its own
        /// interval.
        /// </summary>
        public System.Windows.Forms.Timer Timer;

        

        private void ClickCue_Load(object sender, EventArgs e)
        {
            
        }


    }
}
