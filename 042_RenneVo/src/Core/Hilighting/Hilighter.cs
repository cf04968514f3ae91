/*
 * Draws outlines around screen rectangles and takes them down again when a timer runs out, when a
 * HookManager mouse button or key event arrives, or when Close is called. The abstract base owns
 * the closing logic. Its constructor starts the optional timer, subscribes the hook handlers and
 * registers the instance in a shared static list. Close undoes those steps once and then calls the
 * subclass Dispose. Create picks the one-rectangle subclass, which can also show a tooltip, or the
 * many-rectangle subclass by array length. The single version can be moved to a new rectangle,
 * which reopens it even after it has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;
using WindowsHook;

namespace RenneVo.Core.Hilighting
{
    public abstract class Hilighter: IDisposable
    {
        // ReSharper disable InconsistentNaming
        public static List<Hilighter> OpenHilighters = new List<Hilighter>();

        // ReSharper restore InconsistentNaming

        #region Constant

        public const int THICKNESS = 4;

        #endregion

        #region Fields

        /// <summary>
        /// This is set only when autoCloseMS is above zero and stays null otherwise; ResetAutoClose
        /// relies on that.
        /// </summary>
        private System.Timers.Timer _autoCloseTimer;
        protected bool _closed;
        private bool _hooked;

        #endregion

        public abstract void Dispose();
        public abstract Color Color { get; set; }

        #region Properties

        public bool Closed
        {
            get { return _closed; }
        }
        #endregion

        #region Static functions

        /// <summary>
        /// An empty array throws, one rectangle gives a HilighterSingle with no tip, and two or
        /// more give a HilighterMultiple. A null array fails on the Length check.
        /// </summary>
        public static Hilighter Create(Rectangle[] rects, Color color, bool closeOnMouseKey, double autoCloseMS)
        {
            if (rects.Length == 0)
            {
                throw new Exception("Hilighter Create called with zero length array.");
            }
            if (rects.Length > 1)
            {
                return new HilighterMultiple(rects, color, closeOnMouseKey, autoCloseMS);
            }
            return new HilighterSingle(rects[0], color, null, false, closeOnMouseKey, autoCloseMS);
        }

        public static Hilighter Create(Rectangle rect, Color color, string tipText, bool tipLocatedAtMouse, bool closeOnMouseKey, double autoCloseMS)
        {
            return new HilighterSingle(rect, color, tipText, tipLocatedAtMouse, closeOnMouseKey, autoCloseMS);
        }

        #endregion

        #region Ctor-Dtor-Close

        /// <summary>
        /// This runs before the subclass constructor body, so the timer is already counting and the
        /// hook handlers are attached before any rectangle exists. With autoCloseMS of zero or
        /// less, the instance closes only on input or an explicit Close.
        /// </summary>
        protected Hilighter(double autoCloseMS, bool closeOnMouseKey)
        {
            if (autoCloseMS > 0)
            {
                this.SetAutoClose(autoCloseMS);
            }
            if (closeOnMouseKey)
            {
                this.SetMouseKeyTerminate();
            }
            OpenHilighters.Add(this);
        }

        /// <summary>
        /// After the first call, later calls return at once through _closed. The steps run in a
        /// fixed order: stop the timer, detach both hook handlers, run the subclass Dispose, then
        /// leave OpenHilighters. Subclass overrides call this first and clear their rectangles
        /// afterwards.
        /// </summary>
        public virtual void Close()
        {
            if (_closed)
            {
                return;
            }
            _closed = true;
            if (_autoCloseTimer != null)
                _autoCloseTimer.Stop();
            HookManager.MouseDown -= OnMouseDown;
            HookManager.KeyPress -= OnKeyPress;
            this.Dispose();
            OpenHilighters.Remove(this);
        }

        #endregion
       
        #region Hot Trigger

        private void SetMouseKeyTerminate()
        {
            HookManager.MouseDown += OnMouseDown;
            HookManager.KeyPress += OnKeyPress;
        }

        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // instance close
            Close();
        }

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Events that carry no button are ignored, so only an actual press closes the outline.
            if (e.Button == MouseButtons.None) return;
            // instance close
            Close();
        }

        #endregion

        #region AutoClose

        private void SetAutoClose(double autoCloseMS)
        {
            // AutoReset false makes the timer fire once. No SynchronizingObject is set, so Elapsed
            // is raised on a thread-pool thread, and that is why ElapsedTick marshals the call.
            _autoCloseTimer = new System.Timers.Timer();
            _autoCloseTimer.AutoReset = false;
            _autoCloseTimer.Interval = autoCloseMS;
            _autoCloseTimer.Elapsed += ElapsedTick;
            _autoCloseTimer.Start();
        }

        // Specify what you want to happen when the Elapsed event is raised.
        private void ElapsedTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Close is marshalled onto the UI thread through the first open form. If no form is
            // open, or that form reports InvokeRequired as false, this tick closes nothing.
            if (Application.OpenForms.Count > 0)
            {
                var form = Application.OpenForms[0];
                if (form.InvokeRequired)
                {
                    form.Invoke(new MethodInvoker(this.Close));
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing when the instance was created with autoCloseMS of zero or less.
        /// </summary>
        protected void ResetAutoClose()
        {
            if (_autoCloseTimer == null) return;
            // Stop followed by Start restarts the full interval. For example, with 10000 ms, a
            // Move at 9 s leaves another 10 s before auto-close.
            _autoCloseTimer.Stop();
            _autoCloseTimer.Start();
        }

        #endregion

        #region Hook management

        public bool Hooked
        {
            get { return _hooked; }
            set { _hooked = value; }
        }

        #endregion
    }

    /// <summary>
    /// Outlines one rectangle through a DesktopWinRectangle and can show a tooltip beside it. Move
    /// lets one instance follow a changing target.
    /// </summary>
    public class HilighterSingle : Hilighter
    {
        #region Fields

        private JanusSuperTip _tip;
        private DesktopWinRectangle _dtr;
        private Color _color;

        #endregion

        #region Ctor-Dtor-Close

        public HilighterSingle(Rectangle rect, Color color, string tipText, bool tipLocatedAtMouse, bool closeOnMouseKey, double autoCloseMS)
            : base(autoCloseMS, closeOnMouseKey)
        {
            _dtr = new DesktopWinRectangle(rect, THICKNESS, color);
            _color = color;
            if (tipText != null)
            {
                _tip = GetTip();
                // The tip text is padded with a space on each side. For a rect of (100, 50, 200,
                // 30), the tip goes at (304, 84), 4 px past the bottom-right corner. With
                // tipLocatedAtMouse set, it goes 10 px right of and below the cursor.
                Point p = tipLocatedAtMouse
                              ? new Point(Cursor.Position.X + 10, Cursor.Position.Y + 10)
                              : new Point(rect.X + rect.Width + 4, rect.Y + rect.Height + 4);
                _tip.Show(GetTipSettings(" " + tipText + " "), _dtr.Form, p);            
            }
        }

        public IntPtr Handle
        {
            // This returns IntPtr.Zero when there is no rectangle form or it has been disposed.
            get { return _dtr != null && _dtr.Form != null && !_dtr.Form.IsDisposed ? _dtr.Form.Handle : IntPtr.Zero; }
        }

        public void ChangeTip(string tipText, Rectangle rect)
        {
            // Rectangle.Empty means keep the current rectangle. The old tip is hidden first, so a
            // null tipText leaves no tip. Unlike the constructor, the text is not padded and the
            // tip is shown without an owner form.
            if (rect == Rectangle.Empty) rect = _dtr.Rectangle;
            if (_tip != null) _tip.HideActiveToolTip();
            if (tipText == null) return;
            _tip = GetTip();
            _tip.Show(GetTipSettings(tipText), new Point(rect.X + rect.Width + 4, rect.Y + rect.Height + 4));
        }

        private static JanusSuperTip GetTip()
        {
            return new JanusSuperTip
                   {
                       InitialDelay = 0,
                       AutoPopDelay = 0,
                       BackColor = Color.White,
                       ForeColor = Color.DarkBlue,
                       Font = new Font("Arial", 8f, FontStyle.Bold)
                   };
        }

        private static SuperTipSettings GetTipSettings(string tipText)
        {
            return new SuperTipSettings
                   {
                       Text = tipText,
                       ToolTipStyle = ToolTipStyle.Standard
                   };
        }

        /// <summary>
        /// The getter reads the rectangle's color. The setter also stores _color so that Move can
        /// rebuild the rectangle in the same color.
        /// </summary>
        public override Color Color
        {
            get
            {
                return this._dtr.Color;
            }
            set
            {
                this._color = value;
                this._dtr.Color = value;
            }
        }

        public override void Close()
        {
            // base.Close runs first and calls Dispose, which already disposes _dtr, so the Clear
            // below runs after that. DoEvents processes the pending messages from clearing and
            // hiding before Close returns.
            base.Close();
            try
            {
                _dtr.Clear();
            }
            catch
            {
                // dtr might be disposed
            }
            
            if (_tip != null)
                _tip.HideActiveToolTip();
            Application.DoEvents();
        }

        /// <summary>
        /// Makes Dispose run once. Move sets this back to false when it builds a fresh rectangle.
        /// </summary>
        private bool _isDisposed;
        public override void Dispose()
        {
            if (_isDisposed) return;
            _isDisposed = true;
            try
            {
                _dtr.Dispose();
            }
            catch
            {
                // dtr might be disposed
            }
            if (_tip != null)
                _tip.Dispose();
        }

        #endregion

        #region Core
        /// <summary>
        /// Tears down the old rectangle and tip, then clears _closed and _isDisposed and creates a
        /// new rectangle with the stored color and THICKNESS, so a closed instance is shown again.
        /// It does not re-add the instance to OpenHilighters or reattach the hook handlers that
        /// Close detached.
        /// </summary>
        public void Move(Rectangle rect, string tipText)
        {
            this.ResetAutoClose();
            _dtr.Clear();
            if (!_isDisposed)
                _dtr.Dispose();
            if (_tip != null)
                _tip.HideActiveToolTip();
            Application.DoEvents();
            _closed = false;
            _isDisposed = false;
            _dtr = new DesktopWinRectangle(rect, THICKNESS, _color);
            ChangeTip(tipText, rect);
        }

        #endregion
    }

    /// <summary>
    /// Outlines several rectangles at once with one shared color and no tooltip. Each rectangle
    /// gets its own DesktopWinRectangle with thickness 4, the same value as THICKNESS.
    /// </summary>
    public class HilighterMultiple : Hilighter
    {
        #region Fields

        private readonly List<DesktopWinRectangle> _dtrList = new List<DesktopWinRectangle>();

        private Color _color;

        #endregion

        #region Constructors

        public HilighterMultiple(IEnumerable<Rectangle> rects, Color color, bool closeOnMouseKey, double autoCloseMS)
            : base(autoCloseMS, closeOnMouseKey)
        {
            _color = color;
            foreach (var rect in rects)
            {
                _dtrList.Add(new DesktopWinRectangle(rect, 4, color));
            }
        }
        #endregion

        #region Properties

        public override Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                foreach (var dtr in _dtrList)
                {
                    dtr.Color = value;
                }
            }
        }

        #endregion

        #region Ctor-Dtor-Close

        public override void Close()
        {
            // This uses the same order as the single version: base.Close disposes every rectangle
            // through Dispose before this loop clears them.
            base.Close();
            foreach (var dtr in _dtrList)
            {
                dtr.Clear();
            }
            Application.DoEvents();
        }

        private bool _isDisposed;

        public override void Dispose()
        {
            // A second call does nothing.
            if (_isDisposed) return;
            _isDisposed = true;
            foreach (var dtr in _dtrList)
            {
                dtr.Dispose();
            }
        }

        #endregion
    }
}
