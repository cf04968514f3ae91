/*
 * Wraps a bitmap captured from the screen. Select hides the application's windows, lets the user
 * pick a region, copies those pixels into a new bitmap and restores the windows. The image is kept
 * together with a lazily built lighter copy, and it is written to XML as bytes. The type editor
 * lets a property grid run a capture and keeps the old value when the user cancels.
 */
using RenneVo.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.ScreenSimulator {
    [Editor(typeof(ScreenBitmapTypeEditor), typeof(UITypeEditor))]
    public class ScreenImage {
        private Image       _image = null;
        private Image       _imageLighter = null;
        
        /// <summary>
        /// Returns null when the selected zone is empty; the finally block restores windows even
        /// then. DoEvents pumps pending messages so the hiding takes effect before selection and
        /// capture.
        /// </summary>
        public static ScreenImage Select() {
            try {
                ControllerForm.HideAll();
                Application.DoEvents();
                Rectangle singleZone = ZoneSelectionForm.SelectZone();
                if (singleZone == Rectangle.Empty)
                    return (null);

                Application.DoEvents();

                // Copies the zone from screen coordinates to the bitmap's origin, so the result is
                // exactly the zone's size.
                Bitmap bmp = new Bitmap(singleZone.Width, singleZone.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(new Point(singleZone.X, singleZone.Y), new Point(0, 0), singleZone.Size);

                return (new ScreenImage() { Image = bmp });
            } finally {
                ControllerForm.ShowAll();
                ImageDisplayForm.CloseImage();
                Application.DoEvents();
            }
        }

        [XmlIgnore]
        public Image Image {
            get { return (_image); }
            // The instance takes ownership of the assigned image, disposing the previous image and
            // its lighter copy; the lighter copy is cleared so GetLighter rebuilds it.
            set { 
                if (_image != null)
                    _image.Dispose();
                if (_imageLighter != null)
                    _imageLighter.Dispose();
                _image = value; 
                _imageLighter = null;
            }
        }

        [XmlElement("Image")]
        public byte[] ImageBytes {
            get {
                if (this.Image == null)
                    return (new byte[0]);
                ImageConverter converter = new ImageConverter();
                return (byte[])converter.ConvertTo(this.Image, typeof(byte[]));
            }
            set {
                if (value.Length == 0) {
                    this.Image = null;
                    return;
                }
                ImageConverter converter = new ImageConverter();
                this.Image = (Image)converter.ConvertFrom(value);
            }
        }

        public Image GetLighter() {
            // Built once from the current image with 80 and white's RGB components, then cached
            // until Image is set again.
            if (_imageLighter == null)
                _imageLighter = Core.Utility.ImageLighter(this._image, 80, (int)Color.White.R, (int)Color.White.G, (int)Color.White.B);
            return (_imageLighter);
        }

        public override string ToString() {
            return ("Bitmap Selected");
        }
    }

    public class ScreenBitmapTypeEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return (UITypeEditorEditStyle.Modal);
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // A cancelled capture returns null, so the previous value is kept.
            return (ScreenImage.Select() ?? value);
        }
    }

}
