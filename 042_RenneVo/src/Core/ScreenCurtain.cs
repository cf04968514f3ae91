/*
 * Shows a message overlay by launching a separate rennevo.screencurtain.exe process and removes it
 * by killing that process. ShowMessage starts the process, waits for its clipboard handshake and
 * records the options used; HideMessage kills it. Pause and Resume use the recorded options to
 * take the curtain down and later relaunch it with the same settings. The process and options are
 * kept in two static fields, so only one curtain is tracked at a time.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Text;

namespace RenneVo.Core
{
    public static class ScreenCurtain
    {
        public delegate void ShowMessageDel(string message, Font font, Color color, bool fadeIn, double opacity, TimeSpan emergencyTimeout);

        /// <summary>
        /// Copy of one ShowMessage call's arguments, kept so Resume can replay them.
        /// </summary>
        public class CurtainOptions
        {
            public string Message;
            public Font Font;
            public Color Color;
            public bool FadeIn;
            public double FinalOpacity;
            public TimeSpan EmergencyTimeout;

            public CurtainOptions(string message, Font font, Color color, bool fadeIn, double opacity, TimeSpan emergencyTimeout)
            {
                this.Message = message;
                this.Font = font;
                this.Color = color;
                this.FadeIn = fadeIn;
                this.FinalOpacity = opacity;
                this.EmergencyTimeout = emergencyTimeout;
            }
        }
        private static Process _process;
        private static CurtainOptions _current;

        /// <summary>
        /// Does nothing when the executable is missing. Only message, font name and size, color
        /// name and opacity reach the command line; fadeIn and emergencyTimeout are only kept for
        /// Resume.
        /// </summary>
        public static void ShowMessage(string message, Font font, Color color, bool fadeIn, double opacity, TimeSpan emergencyTimeout)
        {           
            string path = Path.Combine(Application.StartupPath, "rennevo.screencurtain.exe");
            if (!File.Exists(path))
            {
                return;
            }

            // Example: color Red with opacity 0.8 ends in -color "Red" -opacity 0.8; the numbers
            // are formatted with the current culture.
            string args = string.Format("-show -message \"{0}\" -font \"{1}\" -size \"{2}\" -color \"{3}\" -opacity {4}", EscapeArgument(message), EscapeArgument(font.Name), font.Size, color.Name, opacity);
            _process = Process.Start(new ProcessStartInfo()
            {
                FileName = path,
                Arguments = args,
                CreateNoWindow = true,
            });

            if (_process == null)
            {
                throw new Exception("Could not create process for ScreenCurtain");
            }

            // Waits up to about three seconds for the handshake before the options are recorded.
            WaitForCurtainSignal();

            _current = new CurtainOptions(message, font, color, fadeIn, opacity, emergencyTimeout);
        }

        private static string EscapeArgument(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Doubles any backslashes before a quote and escapes the quote: a"b becomes a\"b, and
            // a\"b becomes a\\\"b.
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Doubles trailing backslashes so they cannot escape the closing quote ShowMessage
            // adds; dir\ becomes dir\\.
            return Regex.Replace(value, @"(\\+)$", @"$1$1");
        }

        public static void WaitForCurtainSignal()
        {
            //This is to work around a rare error that only gets returned when the UI is refreshed.
            //When the RenneVo.ScreenCurtain.exe process starts up and waits for the command to show the curtain,
            //it places some text in the clipboard.  Calling Clipboard.GetText() unlocks the clipboard so that RenneVo.ScreenCurtain.exe can continue.

            Stopwatch s = new Stopwatch();
            s.Start();
            
            // Polls every 50 ms for a text naming this process's ID, clears the clipboard when
            // found, and silently gives up after 3000 ms; _process must already be set.
            string checkText = "RenneVo.ScreenCurtain." + _process.Id;
            while (s.ElapsedMilliseconds < 3000)
            {
                try
                {
                    if (Clipboard.GetText() == checkText)
                    {
                        Clipboard.Clear();
                        break;
                    }
                }
                catch
                {
                    //Ignore
                }
                finally
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }

            s.Stop();
        }

        public static void HideMessage()
        {
            if (_process == null)
            {
                return;
            }

            if (_process.HasExited)
            {
                _process = null;
                return;
            }

            _process.Kill();
            _process = null;
            _current = null;
        }

        /// <summary>
        /// Returns the recorded options and hides the curtain, or null when nothing is recorded as
        /// shown.
        /// </summary>
        public static CurtainOptions Pause()
        {
            if (_current == null)
            {
                return null;
            }
            CurtainOptions options = _current;
            HideMessage();
            return options;
        }

        public static void Resume(CurtainOptions options)
        {
            if (options == null)
            {
                return;
            }
            // Does nothing while a curtain is still recorded as shown, so a live curtain is never
            // launched twice.
            if (_current != null)
            {
                return;
            }
            ShowMessage(options.Message, options.Font, options.Color, options.FadeIn, options.FinalOpacity, options.EmergencyTimeout);
        }
    }
}
