using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.ButtonLib;
using RenneVo.ButtonLib.Win32;
using RenneVo.Core;

namespace RenneVo.Commander
{
    /// <summary>
    /// The floating button that sits on a target window whose RegWins are available. It follows the window (its
    /// place comes from the RegWin's MagicButtonLocation: an anchor with an offset, or a connector's locator),
    /// shows the normal/hovered/pressed images, and raises Click, on which MagicButtonManager drops the alert menu
    /// down or runs the override's action.
    /// </summary>
    public class MagicButton : IMagicButton, IDisposable
    {
        private const int PollIntervalMS = 250;
        private const int ForcedPollIntervalMS = 100;

        private readonly RegWin[] _regWins;
        private readonly Win32Window _window;
        private readonly MagicButtonLocation _location;
        private readonly MagicButtonOverride _override;
        private readonly Bitmap _excited;
        private readonly Bitmap _hovered;
        private readonly Bitmap _pressed;
        private readonly ButtonWindow _form;
        private readonly ToolTip _tip = new ToolTip();
        private readonly Timer _pollTimer = new Timer();
        private Timer _animationTimer;
        private Bitmap _normalImage;
        private bool _hovering;
        private bool _disposed;

        public event EventHandler Click;

        public MagicButton(RegWin[] regWins, MagicButtonLocation location, MagicButtonOverride mbo, bool forcedPolling,
                           Bitmap excited, Bitmap hovered, Bitmap pressed)
        {
            _regWins = regWins;
            _window = regWins[0].GetButtonWindow();
            _location = location;
            _override = mbo;
            _excited = excited;
            _hovered = hovered;
            _pressed = pressed;
            _normalImage = excited;

            _form = new ButtonWindow { ClientSize = ImageSize(excited) };
            _form.Picture.Image = excited;
            _form.Picture.MouseEnter += delegate { _hovering = true; ShowImage(_hovered); };
            _form.Picture.MouseLeave += delegate { _hovering = false; ShowImage(_normalImage); };
            _form.Picture.MouseDown += delegate(object s, MouseEventArgs e) { if (e.Button == MouseButtons.Left) ShowImage(_pressed); };
            _form.Picture.MouseUp += delegate { ShowImage(_hovering ? _hovered : _normalImage); };
            _form.Picture.MouseClick += delegate(object s, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && Click != null) Click(this, EventArgs.Empty);
            };

            // The window is followed by polling its place; forced polling (MagicButtonConfig) polls more often.
            _pollTimer.Interval = forcedPolling ? ForcedPollIntervalMS : PollIntervalMS;
            _pollTimer.Tick += delegate { Place(); };
            Place();
            _pollTimer.Start();
        }

        #region Properties

        public RegWin[] RegWins
        {
            get { return _regWins; }
        }

        public Win32Window Window
        {
            get { return _window; }
        }

        public Point Location
        {
            get { return _form.Location; }
        }

        public Size Size
        {
            get { return _form.Size; }
        }

        public MagicButtonOverride Override
        {
            get { return _override; }
        }

        public bool IsOverride
        {
            get { return _override != null; }
        }

        /// <summary>
        /// Set once an override's action was started from this button, so further clicks are absorbed.
        /// </summary>
        public bool Clicked { get; set; }

        public int InitialAlertCount { get; set; }

        public Bitmap NormalImage
        {
            get { return _normalImage; }
            set
            {
                _normalImage = value;
                if (!_hovering) ShowImage(value);
            }
        }

        public Bitmap NormalImageDefault { get; set; }

        /// <summary>
        /// The alert menu opened from this button, while it is open.
        /// </summary>
        public MagicButtonForm MagicButtonForm { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the frames one after the other, each for ms milliseconds, the whole sequence times times, then
        /// calls done with this button as the sender.
        /// </summary>
        public void Animate(Bitmap[] frames, int ms, int times, EventHandler done)
        {
            StopAnimation();
            int shown = 0;
            _animationTimer = new Timer { Interval = ms };
            _animationTimer.Tick += delegate
            {
                if (_disposed) return;
                if (shown >= frames.Length * times)
                {
                    StopAnimation();
                    if (done != null) done(this, EventArgs.Empty);
                    return;
                }
                NormalImage = frames[shown % frames.Length];
                shown++;
            };
            _animationTimer.Start();
        }

        public void DropDown()
        {
            MagicButtonForm.ShowMenu(this);
        }

        public void ExecuteActionAlert(string actionKey)
        {
            MagicButtonForm.CreateHidden(this).ExecuteActionAlert(this, actionKey);
        }

        public void SetTip(string tip)
        {
            _tip.SetToolTip(_form.Picture, tip);
        }

        public void EnableTip(bool enable)
        {
            _tip.Active = enable;
        }

        public void Refresh()
        {
            Place();
            _form.Refresh();
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            StopAnimation();
            _pollTimer.Stop();
            _pollTimer.Dispose();
            _tip.Dispose();
            _form.Close();
            _form.Dispose();
        }

        #endregion

        #region Implementation

        private void StopAnimation()
        {
            if (_animationTimer == null) return;
            _animationTimer.Stop();
            _animationTimer.Dispose();
            _animationTimer = null;
        }

        private void ShowImage(Bitmap image)
        {
            if (_disposed || image == null) return;
            _form.Picture.Image = image;
        }

        private static Size ImageSize(Image image)
        {
            return image == null ? new Size(25, 25) : image.Size;
        }

        /// <summary>
        /// Puts the button where its location says on the window as it is now; hides it while the window is
        /// minimised, hidden or gone, or its place cannot be read.
        /// </summary>
        private void Place()
        {
            if (_disposed) return;
            Rectangle bounds;
            try
            {
                if (!_window.IsValid() || !_window.IsVisible || _window.Minimized)
                {
                    _form.Hide();
                    return;
                }
                bounds = GetButtonBounds();
            }
            catch (Exception)
            {
                _form.Hide();
                return;
            }
            _form.Bounds = bounds;
            if (!_form.Visible) _form.Show();
        }

        private Rectangle GetButtonBounds()
        {
            Size size = _form.Size;
            if (_location.Anchor == ButtonAnchorLocations.None && !String.IsNullOrEmpty(_location.ConnectorID))
            {
                RECT r = new MagicButtonCustomLocator(_regWins[0], _location.ConnectorID).GetLocation();
                return Rectangle.FromLTRB(r.left, r.top, r.right, r.bottom);
            }

            Rect w = _window.GetWindowRect();
            return _location.GetButtonBounds(Rectangle.FromLTRB(w.left, w.top, w.right, w.bottom), size);
        }

        /// <summary>
        /// The button's own window: borderless, on top, not in the taskbar and never taking the focus.
        /// </summary>
        private class ButtonWindow : Form
        {
            public readonly PictureBox Picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.StretchImage };

            public ButtonWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                Location = new Point(-10000, -10000);
                Controls.Add(Picture);
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }

        #endregion
    }
}
