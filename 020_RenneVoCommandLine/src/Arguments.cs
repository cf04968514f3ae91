/*
 * Parses command-line tokens of the form /NAME=VALUE into a case-insensitive lookup, and defines
 * the pieces built on it: the abstract Command base that each command derives from, the
 * CommandParameter descriptors it lists, and ClickCueForm, a full-screen window that draws
 * shrinking rings around a point. Program hands one Arguments instance to the matching Command's
 * Process method, and Command.GetAll finds the commands by reflection. ClickCueForm copies the
 * screen into its background before running its own message loop. Its timer then draws one ring
 * per tick, from the outermost inward, and closes the form after the last ring.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using RenneVo.Core;


namespace RenneVo.CommandLine
{
    /// <summary>
    /// Keys are stored lowercased and every lookup lowercases its key, so /Command=x and "command"
    /// match; values keep their original case.
    /// </summary>
    public class Arguments
    {
        private Dictionary<string,string> _args = new Dictionary<string,string>();
        
        
        /// <summary>
        /// A token that does not match the pattern makes the constructor throw. A repeated name
        /// makes Dictionary.Add throw ArgumentException, so duplicates are rejected rather than
        /// overwritten.
        /// </summary>
        public Arguments( string[] args)
        { 
            foreach ( string arg in args )
            {
                // The match is not anchored and both groups are greedy: /a=b=c gives the name
                // "a=b" and the value "c", and /name= gives an empty value rather than a missing
                // one.
                Match m = Regex.Match(arg, @"/(.*)=(.*)");

                if ( ! m.Success ) 
                    throw new  Exception("Arguments must be in the form of NAME=VALUE");

                _args.Add( m.Groups[1].Value.ToLower(), m.Groups[2].Value );

            }
        }

        
        public bool Exists( string key )
        {
            return _args.ContainsKey(key.ToLower());
        }
        
        /// <summary>
        /// An absent key returns dflt. A present key, even with an empty value, is judged only by
        /// Utility.IsTrueString.
        /// </summary>
        public bool GetArgumentValueAsBoolean( string key, bool dflt )
        { 
            string k = key.ToLower();

            if ( !_args.ContainsKey(k))
                return dflt;

            return Utility.IsTrueString( _args[k] );
        }

        public string GetArgumentValueAsString( string key, string dflt )
        {
            string k = key.ToLower();

            if ( !_args.ContainsKey(k))
                return dflt;

            return _args[k];
        }

        /// <summary>
        /// An absent key returns dflt without touching the disk. A present key whose path is not an
        /// existing file throws, so callers can use this purely as an existence check.
        /// </summary>
        public FileInfo GetArgumentValueAsFileInfo( string key, FileInfo dflt )
        {
            string k = key.ToLower();

            if ( !_args.ContainsKey(k))
                return dflt;
            
            string path = _args[k];

            if ( !File.Exists(path))
                throw new Exception("File does not exist: " + path );
            
            return new FileInfo(path);
        }

        /// <summary>
        /// Returns a snapshot array of the stored lowercased keys, in the dictionary's enumeration
        /// order.
        /// </summary>
        public string[] GetArgumentKeys()
        {
            
            List<string> k = new List<string>(_args.Keys); 

            return k.ToArray();

        }


    }
}


namespace RenneVo.CommandLine
{
    using System;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;

    /// <summary>
    /// A borderless, maximized window that does not take focus. It shows a captured image of the
    /// primary screen and draws rings onto it; ShowIt sets it up and blocks until the timer
    /// sequence closes it.
    /// </summary>
    public class ClickCueForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The multiplier for the next ring to draw. It starts at RingCount and DrawRing decrements
        /// it after each ring.
        /// </summary>
        private int _ring;
        private System.ComponentModel.IContainer components;

        public System.Windows.Forms.Timer Timer;

        public ClickCueForm()
        {
            InitializeComponent();

            this.TopMost = true;
        }

        public int Ring
        {
            get { return _ring; }
            set { _ring = value; }
        }

        /// <summary>
        /// Stopping the timer first keeps further ticks from firing. The 500 ms pause leaves the
        /// last ring on screen, and Close ends the Application.Run loop in ShowIt.
        /// </summary>
        private void HideIt(bool fade)
        { 
            Timer.Stop();

            Thread.Sleep(500);

            this.Close(); 
        }

        public int Radius
        {
            get; set;
        }

        public int RingCount
        {
            get; set;
        }

        public Color RingColor
        {
            get; set;
        }
        /// <summary>
        /// Captures the primary screen into a bitmap used as the form background, so the
        /// full-screen form looks like the desktop with rings drawn on top. It runs before the form
        /// is shown, so the capture does not include the form itself.
        /// </summary>
        private void CopyScreen()
        {
            System.Drawing.Bitmap BitmapImage = new System.Drawing.Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(BitmapImage);

            graph.CopyFromScreen(
                Screen.PrimaryScreen.Bounds.X, 
                Screen.PrimaryScreen.Bounds.Y, 
                0, 
                0, 
                BitmapImage.Size, 
                System.Drawing.CopyPixelOperation.SourceCopy);

            this.BackgroundImage = BitmapImage;

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Draws one ring of radius Radius * Ring around ClickPoint in client coordinates, drawing
        /// directly on the window handle. Example: ClickPoint (200,150), Radius 10 and Ring 6 give
        /// the rectangle (140, 90, 120, 120), a circle of radius 60. The first, outermost ring
        /// (Ring == RingCount) gets a 2-pixel pen and the rest a 1-pixel pen.
        /// </summary>
        private void DrawRing()
        { 
            Point center = this.ClickPoint;
            Graphics g = Graphics.FromHwnd(this.Handle);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;

            Rectangle r = new Rectangle(center.X - Radius * Ring, center.Y - Radius * Ring, 2 * Radius * Ring, 2 * Radius * Ring);
                 
            Color c = this.SelectColor();

            g.DrawEllipse( Ring == RingCount ? new Pen(c,2) : new Pen(c,1), r);
            
            Ring--;

            // Switching TopMost off and on re-applies the topmost z-order after each ring.
            this.TopMost = false;

            this.TopMost = true;

        }

        /// <summary>
        /// Showing without activation leaves keyboard focus with whichever window had it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public Color SelectColor()
        { 
            return this.RingColor;
        }

        /// <summary>
        /// Blocks the calling thread until the animation closes the form, then returns null. With
        /// ringCount 6 and ringDelayMS 30 there are six ticks about 30 ms apart, drawing radii 6R
        /// down to R, followed by a 500 ms pause.
        /// </summary>
        public static WaitHandle ShowIt(
            System.Drawing.Point point, 
            int radius, 
            int ringCount,
            Color ringColor,
            int ringDelayMS
            )
        {

            // Timer = {Interval = ...} sets the interval on the Timer that InitializeComponent
            // already created in the constructor; it does not replace that Timer.
            ClickCueForm cc = new ClickCueForm() 
            { 
                WaitHandle = new AutoResetEvent(false) ,
                Radius = radius, 
                RingCount = ringCount,
                Ring = ringCount,
                RingColor = ringColor,
                ClickPoint = point, 
                Timer = {Interval = ringDelayMS}, 
                Opacity = 1.0f, 
                Location = point,
                Size = new System.Drawing.Size(100,100),
                WindowState = System.Windows.Forms.FormWindowState.Maximized
            };

            cc.CopyScreen();

            Application.Run(cc);

            return null;
        }

        protected Point ClickPoint
        {
            get ; set;
        }

        protected AutoResetEvent  WaitHandle
        { 
            get ; set;
        }

        /// <summary>
        /// Stops the timer while drawing so no tick arrives during DoEvents, and restarts it only
        /// if rings remain. Once Ring drops below 1 the form hides. With RingCount 0, the first
        /// tick draws a zero-size ellipse and closes.
        /// </summary>
        private void AnimateTimerTick(object sender, EventArgs e)
        {
            
            Timer.Stop();

            DrawRing();

            Application.DoEvents();

            if (this.Ring < 1)
            {
                Application.DoEvents();

                this.HideIt(false);

            }
            else
            {
                this.Timer.Start();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void ClickCue_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Timer is created enabled with a 40 ms interval. ShowIt overrides the interval, and
        /// ticks begin once Application.Run pumps messages.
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
            // ClickCueForm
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
    }
}


namespace RenneVo.CommandLine
{
    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using RenneVo.Core;

    /// <summary>
    /// Base for every command. Program matches ID case-insensitively against /command,
    /// GetParameters drives both the help output and the mandatory-key check, and the value Process
    /// returns becomes the exit code.
    /// </summary>
    public abstract class Command
    {
        protected Command()
        { }

        public abstract string ID { get; }

        public abstract string Description { get; }

        public abstract CommandParameter[] GetParameters();

        public abstract int Process(Arguments args);

        /// <summary>
        /// Collects the IDs of parameters marked Mandatory, in declared order; Program checks each
        /// one with Arguments.Exists.
        /// </summary>
        public string[] GetMandatoryParamKeys() 
        {

            List<string> r = new List<string>();

            foreach ( CommandParameter param in this.GetParameters())
            { 
                if ( param.Mandatory)
                    r.Add(param.ID);
            }

            return r.ToArray();
        }

        /// <summary>
        /// The first client is built only to read the address configured for the endpoint "pipes".
        /// The returned client uses that address with Utility.GetSessionID() appended, so the call
        /// goes to a per-session endpoint.
        /// </summary>
        protected CommanderService.CommanderServiceClient GetServiceClient()
        { 
            CommanderService.CommanderServiceClient c1 = new CommanderService.CommanderServiceClient("pipes");

            return new CommanderService.CommanderServiceClient(
                "pipes", 
                c1.Endpoint.Address.ToString() + Utility.GetSessionID());
        }

        /// <summary>
        /// Follows the same pattern as GetServiceClient, using the endpoint configuration "pipes1".
        /// </summary>
        protected AbortService.AbortServiceClient GetAbortServiceClient()
        { 
            AbortService.AbortServiceClient c1 = new AbortService.AbortServiceClient("pipes1");

            return new AbortService.AbortServiceClient(
                "pipes1", 
                c1.Endpoint.Address.ToString() + Utility.GetSessionID());
        }

        /// <summary>
        /// Instantiates each public, non-abstract Command subclass in this assembly through its
        /// parameterless constructor; a subclass without one makes Activator throw. The order
        /// follows reflection and is not sorted.
        /// </summary>
        public static Command[] GetAll()
        {

            List<Command> l = new List<Command>();

            foreach ( Type t in Assembly.GetExecutingAssembly().GetExportedTypes())
            { 
                if ( t.IsSubclassOf(typeof(Command)))
                { 
                    if ( !t.IsAbstract) 
                        l.Add( (Command) Activator.CreateInstance(t));
                }

            }

            return l.ToArray();

        }
    }

    
    /// <summary>
    /// Describes one parameter for the help text and the mandatory check. Lookups go through
    /// Arguments, so the case of ID does not matter.
    /// </summary>
    public class CommandParameter
    {
        public CommandParameter(string id, string description, bool mandatory)
        { 
            ID = id;
            Description = description;
            Mandatory = mandatory;

        }

        public string ID
        { 
            get ; set;
        }

        public string Description
        { 
            get ; set;
        }

        public bool Mandatory
        { 
            get ; set;
        }


    }
}
