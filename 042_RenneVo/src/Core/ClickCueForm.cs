/*
 * Covers the screen holding a click point with a borderless, top-most, maximized form showing a
 * snapshot of the primary screen, and draws shrinking rings around the point. ShowIt builds a new
 * form on each call and runs it with Application.Run, so it blocks until the form closes and then
 * returns null. Each timer tick stops the timer, draws the ring for the current Ring value and
 * decrements it. When Ring falls below 1, HideIt fades the form through nine pauses of LingerMS
 * each and closes it, which ends the message loop.
 */
using System;
using System.Windows.Forms;

namespace RenneVo.Core
{
    public class ClickCueForm : System.Windows.Forms.Form
    {
        #region Constructor, Disposal

        /// <summary>
        /// Initializes the drawing and ring display
        /// </summary>
        public ClickCueForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            TopMost = true;
        }

      
         private int _ring;
        /// <summary>
        /// Pause before each of HideIt's nine fade steps, so the linger lasts about nine times this
        /// value.
        /// </summary>
        private int LingerMS;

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

        /// <summary>
        /// Fades whatever fade says: each of nine steps sleeps LingerMS on the UI thread, then
        /// lowers Opacity by 0.15 while it is above 0.1. Close then ends the Application.Run loop
        /// that ShowIt started.
        /// </summary>
        private void HideIt(bool fade)
        {
            Timer.Stop();
            
                for (int cnt = 1; cnt < 10; cnt++)
                {
                    System.Threading.Thread.Sleep(LingerMS);
                    if (Opacity > 0.1)
                    {
                        Opacity -= 0.15;
                    }
                }
                Close();
        }

        public int Radius { get; set; }
        public int RingCount { get; set; }
        public System.Drawing.Color RingColor { get; set; }

        /// <summary>
        /// Copies the primary screen into a bitmap of its size and makes it the background, so the
        /// rings look as if they are drawn on the desktop.
        /// </summary>
        private void CopyScreen()
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(
                Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y, 0, 0, bitmap.Size,
                System.Drawing.CopyPixelOperation.SourceCopy);

            this.BackgroundImage = bitmap;
            Application.DoEvents();
        }

        private void DrawRing()
        {
            // Ok this is a little tricky to follow. We have to rework the coordinates to protect from
            // changes in the underlying window size, which can resize the cue window. All this does
            // is set the center to some given fraction of the size... like, 1/2, 1/3, whatever.
            System.Drawing.Point center = ClickPoint;
            // Nothing clears earlier rings between ticks, so each smaller ring is drawn over the
            // larger rings already on the window.
            System.Drawing.Graphics gr = System.Drawing.Graphics.FromHwnd(Handle);
            gr.SmoothingMode =
                System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gr.TextRenderingHint =
                System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
            // The the lower left (Ring-i) * Radius
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
                (center.X - (Radius * Ring)), 
                (center.Y - (Radius * Ring)), (2 * Radius * Ring), (2 * Radius * Ring));

            // The bounds are a square of side 2*Radius*Ring centred on ClickPoint; with Radius 15
            // and Ring 3 around (500, 400), that is 90 by 90 from (455, 355). Only the outermost
            // ring, where Ring equals RingCount, gets the 2-pixel pen.
            gr.DrawEllipse(Ring == RingCount ? new System.Drawing.Pen(RingColor, 2) : new System.Drawing.Pen(RingColor, 1), rect);
            // Adds a crosshair on every tick, reaching 8 pixels each side of the click point.
            gr.DrawLine(new System.Drawing.Pen(RingColor, 1), new System.Drawing.Point(center.X-8, center.Y),
                new System.Drawing.Point(center.X + 8, center.Y));
            gr.DrawLine(new System.Drawing.Pen(RingColor, 1), new System.Drawing.Point(center.X, center.Y - 8),
                new System.Drawing.Point(center.X, center.Y + 8));
            // Decremented after drawing, so the next tick draws a ring Radius pixels smaller; with
            // RingCount 5, rings 5 down to 1 are drawn before Ring reaches 0 and the fade starts.
            this.Ring--;

            // Kicks it to the front periodically by toggling TopMost
            TopMost = false;
            TopMost = true;
            Application.DoEvents();

        }

        public static System.Threading.WaitHandle ShowIt(System.Drawing.Point point, int radius,
           int ringCount, System.Drawing.Color ringColor, int ringDelayMS, int lingerMS)
        {
           ClickCueForm cue = new ClickCueForm();
                cue.WaitHandle = new System.Threading.AutoResetEvent(false);


                cue.Radius = radius;
                cue.RingCount = ringCount;
                cue.Ring = ringCount;
                cue.RingColor = ringColor;
                cue.ClickPoint = point;
                // Sets the delay between rings; InitializeComponent has already enabled the timer,
                // so no Start call is needed here.
                cue.Timer.Interval = ringDelayMS;
                cue.Opacity = 1.0;
                // The bounds of the screen holding the point, which maximizing fills; they stand
                // where no window manager maximizes the form.
                cue.Bounds = Screen.FromPoint(point).Bounds;
                cue.WindowState = FormWindowState.Maximized;

              cue.LingerMS = lingerMS;
                cue.CopyScreen();
                // Shows the form and pumps messages on this thread until HideIt closes it;
                // Application.Run cannot start on a thread that already runs a message loop.
                Application.Run(cue);
                return null;


        }

    protected System.Drawing.Point ClickPoint {get;set;}
 
    protected System.Threading.AutoResetEvent WaitHandle { get; set; }

    /// <summary>
    /// Returning true keeps the cue from taking focus away from the active window when it appears.
    /// </summary>
    protected override bool ShowWithoutActivation
    {
        get
        {
            return true;
        }
    }

    public System.Drawing.Color SelectColor()
    {
            return RingColor;
    }

       
        /// <summary>
        /// The timer stays stopped while drawing, so the DoEvents calls cannot re-enter this
        /// handler, and it restarts only while rings remain.
        /// </summary>
        private void AnimateTimerTick(object sender, EventArgs e)
        {
            Timer.Stop();
            DrawRing();
            System.Windows.Forms.Application.DoEvents();
            if (Ring < 1)
            {
                System.Windows.Forms.Application.DoEvents();
                HideIt(false);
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
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            
            this.Name = "ClickCueForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ClickCue";
            this.Load += new System.EventHandler(this.ClickCue_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Timer Timer;

        

        private void ClickCue_Load(object sender, EventArgs e)
        {
            
        }


    }
}
