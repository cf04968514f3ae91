using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorveNor.UI.Input;
using Xunit;

namespace UIInput.Tests
{
    public class HookTests
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, ulong delay);

        /// <summary>
        /// Shows the form, and once it is up gives the user's input through the X test extension,
        /// again every 300 ms while another test's window holds the display; the form is closed by
        /// the test's handlers, or after 5 seconds.
        /// </summary>
        private static void RunWithInput(Form form, MtHook hook, Action<IntPtr> input)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(100, 100);
            form.Size = new Size(300, 200);
            ((System.ComponentModel.ISupportInitialize)hook).EndInit();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                form.Activate();
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                input(display);
                XFlush(display);
                XCloseDisplay(display);
            };
            var timeout = new Timer { Interval = 5000 };
            timeout.Tick += (s, e) => form.Close();
            form.Shown += (s, e) => { timer.Start(); timeout.Start(); };
            try
            {
                Application.Run(form);
            }
            finally
            {
                timer.Dispose();
                timeout.Dispose();
                hook.Uninstall();
            }
        }

        [Fact]
        public void ApplicationMouseHookRaisesItsEventsForAClickOnTheProgramsWindow()
        {
            var form = new Form();
            var hook = new MtMouseAppHook();
            MtMouseEventArgs down = null;
            bool clicked = false;
            int rawDown = 0;
            hook.EnabledRawEvents = true;
            hook.RawEvent += (h, e) => { if (e.Msg == 0x201) rawDown = e.WParam; };
            hook.MouseDown += (h, e) => down = e.Clone();
            hook.MouseClick += (h, e) => { clicked = true; form.Close(); };
            Point target = Point.Empty;

            RunWithInput(form, hook, display =>
            {
                target = form.PointToScreen(new Point(50, 40));
                XTestFakeMotionEvent(display, -1, target.X, target.Y, 0);
                XTestFakeButtonEvent(display, 1, true, 0);
                XTestFakeButtonEvent(display, 1, false, 0);
            });

            Assert.Equal(1, rawDown);   // WM_LBUTTONDOWN with MK_LBUTTON
            Assert.NotNull(down);
            Assert.Equal(MouseButtons.Left, down.Button);
            Assert.Equal(target, down.MousePosition);
            Assert.Equal("{MouseLeft:Down}", down.GetText(MtInputTextTypes.Command));
            Assert.True(clicked);
            Assert.False(MtAppHook.Current.IsInstalled);
        }

        [Fact]
        public void ApplicationKeyboardHookRaisesKeyEventsForTheKeysTypedIntoTheProgram()
        {
            var form = new Form();
            var box = new TextBox();
            form.Controls.Add(box);
            var hook = new MtKeyboardAppHook();
            MtKeyEventArgs down = null;
            char typed = '\0';
            hook.KeyDown += (h, e) => down = e.Clone();
            hook.KeyPress += (h, e) => typed = e.KeyChar;
            hook.KeyUp += (h, e) => form.Close();

            RunWithInput(form, hook, display =>
            {
                // Without a window manager the keys go to the window under the pointer.
                Point inside = form.PointToScreen(new Point(50, 40));
                XTestFakeMotionEvent(display, -1, inside.X, inside.Y, 0);
                uint keycode = XKeysymToKeycode(display, (IntPtr)'a');
                XTestFakeKeyEvent(display, keycode, true, 0);
                XTestFakeKeyEvent(display, keycode, false, 0);
            });

            Assert.NotNull(down);
            Assert.Equal(Keys.A, down.KeyCode);
            Assert.Equal("{A}", down.GetText(MtInputTextTypes.Command));
            Assert.Equal('a', typed);
            Assert.Equal("a", box.Text);
        }

        /// <summary>
        /// Whether the window of a global hook's own thread is open (or closed, as asked) within 5 seconds.
        /// </summary>
        private static bool HookWindowOpen(bool open)
        {
            for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(100))
                if (Application.OpenForms.Cast<Form>().ToArray().Any(f => f.Text == "MtMouseGlobalHook") == open)
                    return true;
            return false;
        }

        [Fact]
        public void MultithreadedGlobalHookRaisesItsEventsOnTheQueueThreadEachTimeItIsInstalled()
        {
            var hook = new MtMouseGlobalHook();
            hook.MultiThreaded = true;
            hook.MultiThreaded = true;
            var raised = new System.Threading.AutoResetEvent(false);
            System.Threading.Thread handlerThread = null;
            hook.MouseDown += (h, e) => { handlerThread = System.Threading.Thread.CurrentThread; raised.Set(); };
            var down = new MtMouseEventArgs(MtMouseEventTypes.Down, MouseButtons.Left, MouseButtons.Left, 1, 0,
                Point.Empty, MtKeyModifiers.None, DateTime.Now);

            for (int round = 0; round < 2; round++)
            {
                hook.Install();
                Assert.True(HookWindowOpen(true));
                hook.MultiThreaded = true;
                hook.RaiseEvent(down);
                Assert.True(raised.WaitOne(2000));
                Assert.NotSame(System.Threading.Thread.CurrentThread, handlerThread);
                hook.Uninstall();
                Assert.True(HookWindowOpen(false));
            }
        }
    }
}
