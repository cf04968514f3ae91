using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core
{
    /// <summary>
    /// Shows an unexpected error with its details. Continue closes the box; Exit ends the program and marks the
    /// shutdown, so work that checks IsShutdownInProgress stops. When the program cannot go on (canContinue false)
    /// only Exit is offered.
    /// </summary>
    public class ExceptionForm : Form
    {
        private static bool _isShutdownInProgress;

        private ExceptionForm(Exception ex, bool canContinue)
        {
            Text = Application.ProductName + " - Error";
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ShowInTaskbar = true;
            MinimizeBox = false;
            Size = new Size(520, 360);

            var message = new Label { Text = ex.Message, Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
            var details = new TextBox
            {
                Text = ex.ToString(),
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Dock = DockStyle.Fill
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var exit = new Button { Text = "Exit", DialogResult = DialogResult.Abort };
            buttons.Controls.Add(exit);
            if (canContinue)
            {
                var cont = new Button { Text = "Continue", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cont);
                AcceptButton = cont;
            }
            else
            {
                AcceptButton = exit;
            }
            Controls.Add(details);
            Controls.Add(message);
            Controls.Add(buttons);
        }

        /// <summary>
        /// True once the user chose to end the program from an error box.
        /// </summary>
        public static bool IsShutdownInProgress
        {
            get { return _isShutdownInProgress; }
        }

        public static void ShowException(Exception ex)
        {
            ShowException(ex, true);
        }

        public static void ShowException(Exception ex, bool canContinue)
        {
            if (ex == null || _isShutdownInProgress) return;
            DialogResult result;
            using (var form = new ExceptionForm(ex, canContinue))
            {
                result = form.ShowDialog();
            }
            if (result != DialogResult.OK || !canContinue)
            {
                _isShutdownInProgress = true;
                Application.Exit();
            }
        }
    }
}
