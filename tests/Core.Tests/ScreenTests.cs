using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Core.Hilighting;
using Xunit;

namespace Core.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Shows a form of the colour at a fixed place and, once it has drawn, runs the job on its thread every half second
        /// until the job answers true or 10 s have passed.
        /// </summary>
        static void OnShownForm(Color back, Func<Form, bool> job)
        {
            Exception failed = null;
            using (var form = new Form { BackColor = back, FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(20, 840, 200, 150) })
            using (var timer = new Timer { Interval = 500 })
            {
                DateTime end = DateTime.Now.AddSeconds(10);
                timer.Tick += (s, e) =>
                {
                    try { if (!job(form) && DateTime.Now < end) return; }
                    catch (Exception ex) { failed = ex; }
                    timer.Stop();
                    form.Close();
                };
                form.Shown += (s, e) => timer.Start();
                Application.Run(form);
            }
            if (failed != null) throw failed;
        }

        [Fact]
        public void AScreenCopyOfAShownFormHoldsItsPixels()
        {
            Color back = Color.FromArgb(40, 160, 90);
            Point[] points = { new Point(0, 0), new Point(199, 0), new Point(100, 75), new Point(0, 149), new Point(199, 149) };
            Bitmap copy = null;
            // Copied again until it holds the form: the test assemblies share the X server, whose other windows may lie
            // over it for a while.
            OnShownForm(back, form =>
            {
                form.BringToFront();
                copy = (Bitmap)Win32Window.GetScreenBitmap(form.RectangleToScreen(form.ClientRectangle));
                return points.All(p => copy.GetPixel(p.X, p.Y).ToArgb() == back.ToArgb());
            });

            Assert.Equal(new Size(200, 150), copy.Size);
            Assert.All(points, p => Assert.Equal(back.ToArgb(), copy.GetPixel(p.X, p.Y).ToArgb()));
        }

        [Fact]
        public void AWindowCopyOfAShownFormHoldsItsPixels()
        {
            Color back = Color.FromArgb(150, 60, 200);
            Bitmap copy = null;
            OnShownForm(back, form =>
            {
                form.BringToFront();
                copy = (Bitmap)new Win32Window(form.Handle).WindowAsBitmap;
                return copy.GetPixel(0, 0).ToArgb() == back.ToArgb() && copy.GetPixel(199, 149).ToArgb() == back.ToArgb();
            });

            Assert.Equal(new Size(200, 150), copy.Size);
            Assert.Equal(back.ToArgb(), copy.GetPixel(199, 149).ToArgb());
        }

        [Fact]
        public void AHilightReturnsAndClosesByItsTimer()
        {
            Hilighter hilighter = null;
            // As context.Hilight does on the first open form's thread: an outline that closes itself after 300 ms.
            OnShownForm(Color.White, form => (hilighter = hilighter ?? Hilighter.Create(new Rectangle(40, 860, 100, 50), Color.Firebrick, null, false, false, 300)).Closed);

            Assert.True(hilighter.Closed);
        }

        [Fact]
        public void ADragControlWithNoQueryHandlerShowsItsOutlines()
        {
            using (var control = new HilighterDragControl())
                Assert.False(control.OnQueryShow());
        }
    }
}
