using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace RenneVo.Core.FindIts
{
    /// <summary>
    /// One target image. InnerRectangle and InnerPoint are image-relative; empty means the whole
    /// image and its centre. DesignTimeLocation is where it was cut, relative to the search zone.
    /// </summary>
    public class FindItTarget : ICloneable
    {
        [XmlIgnore]
        public Image Image { get; set; }

        /// <summary>
        /// The image as PNG bytes, for XML.
        /// </summary>
        [XmlElement("Image")]
        public byte[] ImageBytes
        {
            get { return Image == null ? null : Utility.ImageToByteArray(Image, ImageFormat.Png); }
            set { Image = Utility.ImageFromByteArray(value); }
        }

        public Rectangle InnerRectangle { get; set; }
        public Point InnerPoint { get; set; }
        public Rectangle DesignTimeLocation { get; set; }
        public int DesignTimeDPI { get; set; }

        public object Clone()
        {
            FindItTarget t = (FindItTarget)MemberwiseClone();
            t.Image = Image == null ? null : (Image)Image.Clone();
            return t;
        }
    }
}
