// Stand-in for the Janus super tooltip (Janus.Windows.Common.JanusSuperTip): a borderless top-most window with the
// tip's text, shown at a screen point and hidden by HideActiveToolTip (or after AutoPopDelay ms when that is set).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.Common
{
    public enum ToolTipStyle { Standard, SuperTip }

    public class SuperTipSettings
    {
        public string Text { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }
    }

    public class JanusSuperTip : Component
    {
        private Form _window;
        private Timer _timer;

        public int InitialDelay { get; set; }
        public int AutoPopDelay { get; set; }
        public Color BackColor { get; set; } = SystemColors.Info;
        public Color ForeColor { get; set; } = SystemColors.InfoText;
        public Font Font { get; set; } = SystemFonts.DefaultFont;

        public void Show(SuperTipSettings settings, Point screenLocation) { Show(settings, null, screenLocation); }

        public void Show(SuperTipSettings settings, Control owner, Point screenLocation)
        {
            HideActiveToolTip();
            Label label = new Label { AutoSize = true, Text = settings?.Text ?? "", Font = Font, ForeColor = ForeColor, BackColor = BackColor, Padding = new Padding(2) };
            _window = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                BackColor = BackColor,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Location = screenLocation,
            };
            _window.Controls.Add(label);
            _window.Show();
            _window.Location = screenLocation;
            if (AutoPopDelay > 0)
            {
                _timer = new Timer { Interval = AutoPopDelay };
                _timer.Tick += (s, e) => HideActiveToolTip();
                _timer.Start();
            }
        }

        public void HideActiveToolTip()
        {
            _timer?.Dispose();
            _timer = null;
            _window?.Dispose();
            _window = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) HideActiveToolTip();
            base.Dispose(disposing);
        }
    }
}
