using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// A borderless topmost window over the whole desktop showing a still image of it, so the
    /// desktop stays as it was while a zone of it is selected and copied.
    /// </summary>
    public class ImageDisplayForm : Form
    {
        static ImageDisplayForm _shown;

        protected ImageDisplayForm(Image image)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = SystemInformation.VirtualScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackgroundImageLayout = ImageLayout.None;
            BackgroundImage = image;
            DoubleBuffered = true;
        }

        /// <summary>
        /// A still of the whole desktop.
        /// </summary>
        protected static Bitmap CaptureDesktop()
        {
            Rectangle all = SystemInformation.VirtualScreen;
            Bitmap bmp = new Bitmap(all.Width, all.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                g.CopyFromScreen(all.Location, Point.Empty, all.Size);
            return bmp;
        }

        /// <summary>
        /// Shows the form until CloseImage is called.
        /// </summary>
        protected void ShowImage()
        {
            CloseImage();
            _shown = this;
            Show();
            Activate();
        }

        public static void CloseImage()
        {
            if (_shown == null)
                return;
            ImageDisplayForm form = _shown;
            _shown = null;
            Image image = form.BackgroundImage;
            form.Close();
            form.Dispose();
            if (image != null)
                image.Dispose();
        }
    }
}
