using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// Small "working" messages shown near the bottom right of the screen (WorkingMessage). Each runs on its own
    /// thread, so it paints while the caller is busy. Show returns the key that Close takes.
    /// </summary>
    public static class Busy
    {
        private static readonly Dictionary<int, Form> _forms = new Dictionary<int, Form>();
        private static int _lastKey;

        /// <summary>
        /// Shows the message after delayMS, so that quick work shows nothing.
        /// </summary>
        public static int Show(string message, int delayMS)
        {
            int key = Interlocked.Increment(ref _lastKey);
            ManualResetEvent created = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Form form = CreateForm(message);
                lock (_forms)
                    _forms[key] = form;
                created.Set();

                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, delayMS) };
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    if (!form.IsDisposed)
                        form.Show();
                };
                timer.Start();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            created.WaitOne();
            return key;
        }

        /// <summary>
        /// Closes the message delayMS from now; an unknown key is ignored.
        /// </summary>
        public static void Close(int msgKey, int delayMS)
        {
            Form form;
            lock (_forms)
            {
                if (!_forms.TryGetValue(msgKey, out form))
                    return;
                _forms.Remove(msgKey);
            }
            form.BeginInvoke((MethodInvoker)delegate
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, delayMS) };
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    form.Close();
                    Application.ExitThread();
                };
                timer.Start();
            });
        }

        private static Form CreateForm(string message)
        {
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.ControlBox = false;
            form.Text = "Working...";
            form.StartPosition = FormStartPosition.Manual;
            form.ClientSize = new Size(300, 60);
            Label label = new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            form.Controls.Add(label);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width - 20, area.Bottom - form.Height - 20);
            // The handle is made here, on the form's own thread, so Close can invoke on it before it is shown.
            IntPtr handle = form.Handle;
            return form;
        }
    }
}
