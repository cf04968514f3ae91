// Written in place of the magic-button library's simulator (RenneVo.ButtonLib, which no part of the suite holds):
// the Alert Button dialog's five-second preview of a button location.
using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.ButtonLib.Win32;
using RenneVo.Core;

namespace RenneVo.ButtonLib
{
    /// <summary>
    /// A preview of a RegWin's magic button: the anchor's button image shown, on top and without taking the
    /// focus, where the location puts it on the window as it is now (for a connector location, where the
    /// connector's locator works it out). Dispose takes it away.
    /// </summary>
    public class MagicButtonSimulator : IDisposable
    {
        private readonly PreviewWindow _form = new PreviewWindow();

        public MagicButtonSimulator(RegWin regWin, MagicButtonLocation location)
        {
            Size size = MagicButtonLocation.GetButtonSize(location.Anchor, out Bitmap image);
            _form.BackgroundImage = image;

            Rectangle bounds;
            if (location.Anchor == ButtonAnchorLocations.None)
            {
                RECT r = new MagicButtonCustomLocator(regWin, location.ConnectorID).GetLocation();
                bounds = Rectangle.FromLTRB(r.left, r.top, r.right, r.bottom);
            }
            else
            {
                Rect w = regWin.GetButtonWindow().GetWindowRect();
                bounds = location.GetButtonBounds(Rectangle.FromLTRB(w.left, w.top, w.right, w.bottom), size);
            }
            _form.Bounds = bounds;
            _form.Show();
        }

        public void Dispose()
        {
            _form.Close();
            _form.Dispose();
        }

        private class PreviewWindow : Form
        {
            public PreviewWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackgroundImageLayout = ImageLayout.Stretch;
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }
    }
}
