/*
 * Holds one simulated screen: titlebar settings, a captured client-area image and icon, and lists
 * of field and nav items. Each property setter stores its value and then raises PropertyChanged
 * with the property's name. The whole object is saved to and loaded from XML through
 * XmlSerializer, and loading points every field and nav back at the new screen through
 * BoundToScreen. It also crops the screen image under an item, supplies a blank background when no
 * image exists, and sorts fields into reading order for tabbing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Drawing.Design;

namespace RenneVo.ScreenSimulator {
    public class Screen {
        private ScreenImage _titlebarIcon = null;
        private ScreenImage _screenImage = null;
        private string _titlebarText = "";
        private bool _minimizeButton = true;
        private bool _controlBox = true;
        private bool _maximizeButton = true;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; both lists start empty, so a new
        /// screen's Fields and Navs can be enumerated without null checks.
        /// </summary>
        public Screen() {
            Fields = new List<ScreenItemField>();
            Navs = new List<ScreenItemNav>();
        }

        [Browsable(false)]
        public string RuntimeID { get; set; }

        public override string ToString() {
            return ("Screen");
        }

        /// <summary>
        /// Copies the part of ScreenImage.Image that lies under the item into a new bitmap of the
        /// item's size, at 1:1 pixel scale; an item at (10,20) sized 30x15 gets source pixels
        /// (10,20)-(40,35). ScreenImage and its Image must be non-null.
        /// </summary>
        public Bitmap GetImageUnderUITarget(ScreenItem f1) {
            Bitmap bitmap = new Bitmap(f1.Size.Width, f1.Size.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.DrawImage(ScreenImage.Image, new Rectangle(0, 0, bitmap.Width, bitmap.Height), new Rectangle(f1.Location, f1.Size), GraphicsUnit.Pixel);
            graphics.Save();
            return bitmap; 
        }

        #region Firing property change events on behalf of children
        public event PropertyChangedDelegate PropertyChanged;
        /// <summary>
        /// Public so that child items can raise the screen's event; the null check skips raising
        /// when nothing is subscribed.
        /// </summary>
        public void FirePropertyChanged(string propertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new EventArgsProperty() { PropertyName = propertyName });
        }
        #endregion

        #region --- Titlebar Properties ---

        [Category("Titlebar")]
        [Description("The text that will appear in the titlebar of the simulated screen.")]
        public string TitlebarText {
            // A null or empty title reads back as five spaces, while the stored field keeps the
            // empty value.
            get {
                if (!string.IsNullOrEmpty(_titlebarText))
                    return (_titlebarText);
                else
                    return "     ";
                }
            set {
                _titlebarText = value;
                FirePropertyChanged("TitlebarText");
            }
        }

        /// <summary>
        /// XmlSerializer skips writing a value equal to DefaultValue, so a missing element on load
        /// leaves the field at its initializer, true; the same holds for ControlBox and
        /// MaximizeButton.
        /// </summary>
        [Category("Titlebar")]
        [Description("If true, the minimize button will be available")]
        [DefaultValue(true)]
        public bool MinimizeButton {
            get { return _minimizeButton; }
            set {
                _minimizeButton = value;
                FirePropertyChanged("MinimizeButton");
            }
        }

        [Category("Titlebar")]
        [Description("If true, the control box (titlebar top left-most) will be available.")]
        [DefaultValue(true)]
        public bool ControlBox {
            get { return _controlBox; }
            set {
                _controlBox = value;
                FirePropertyChanged("ControlBox");
            }
        }

        [Category("Titlebar")]
        [Description("If true, the maximize button will be available")]
        [DefaultValue(true)]
        public bool MaximizeButton {
            get { return _maximizeButton; }
            set {
                _maximizeButton = value;
                FirePropertyChanged("MaximizeButton");
            }
        }

        #endregion

        #region Collections

        [Browsable(false)]
        public List<ScreenItemField> Fields { get; set; }

        [Browsable(false)]
        public List<ScreenItemNav> Navs { get; set; }

        #endregion

        #region Serialization (Save, Load)

        /// <summary>
        /// Serializes using the runtime type, and wraps any failure in a plain Exception whose
        /// message embeds the original exception's text; the writer is closed on both paths.
        /// </summary>
        public string SerializeToString() {
            StringWriter sw = new StringWriter();
            XmlSerializer xmlserializer = new XmlSerializer(GetType());
            try {
                xmlserializer.Serialize(sw, this);
                return (sw.ToString());
            } catch (Exception ex) {
                throw (new Exception("Extension Manager exception - unable to serialize " + GetType() + ".  Exception reported: " + ex));
            } finally {
                sw.Close();
            }
        }

        /// <summary>
        /// Both capture properties are written to XML through ScreenImage.ImageBytes, not as Image
        /// objects.
        /// </summary>
        [Category("Screen Capture")]
        [Description("A screem capture that will be used as the icon at the left most of the titlebar when a control box is displayed.")]
        public ScreenImage TitlebarIcon {
            get { return _titlebarIcon; }
            set {
                _titlebarIcon = value;
                FirePropertyChanged("TitlebarIcon");
            }
        }

        [Category("Screen Capture")]
        [Description("A screen capture that will be displayed as the client-area (inside) of the simulated screen.  Note: this image should not include the window border and titlebar.")]
        public ScreenImage ScreenImage {
            get { return _screenImage; }
            set { 
                _screenImage = value;
                FirePropertyChanged("ScreenImage");
            }
        }

        /// <summary>
        /// With no image, returns a new bitmap of the requested size cleared to the system window
        /// colour; otherwise returns the screen's own stored image, ignoring size, so callers must
        /// not dispose that instance.
        /// </summary>
        public Image GetBackgroundImage(Size size) {
            if ((this.ScreenImage == null) || (this.ScreenImage.Image == null)) {
                Bitmap bmp = new Bitmap(size.Width, size.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.Clear(SystemColors.Window);
                g.Save();
                return (bmp);
            } else {
                return (this.ScreenImage.Image);
            }
        }

        public void SerializeToFile(string fileName) {
            string xml = SerializeToString();
            // Overwrites any existing file at fileName.
            System.IO.File.WriteAllText(fileName, xml);
        }

        public static Screen DeserializeFromFile(string fileName) {
            return (DeserializeFromString(System.IO.File.ReadAllText(fileName)));
        }

        public static Screen DeserializeFromString(string xml) {
            StringReader stringReader = null;

            try {
                stringReader = new StringReader(xml);
                XmlSerializer deserializer = new XmlSerializer(typeof(Screen));
                // Prohibiting DTDs makes XML that contains a DTD fail to load, and that failure is
                // then wrapped like any other.
                XmlReaderSettings settings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                Screen ret;
                using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
                    ret = (Screen)deserializer.Deserialize(xmlReader);

                // Initialize the Screen pointer for all fields and navs
                foreach (ScreenItemField field in ret.Fields)
                    field.BoundToScreen = ret;
                foreach (ScreenItemNav nav in ret.Navs)
                    nav.BoundToScreen = ret;

                return (ret);
            } catch (Exception ex) {
                throw (new Exception("Serization Manager exception - unable to serialize " + typeof(Screen) + ".  Exception reported: " + ex));
            } finally {
                if (stringReader != null)
                    stringReader.Close();
            }
        }

        #endregion

        #region Tab Order Sorting

        /// <summary>
        /// Sorts Fields into top/left to bottom/right order
        /// </summary>
        public void SortFields() {
            // List.Sort is not stable, so fields sharing a location may swap relative order.
            this.Fields.Sort(CompareForTabOrder);
        }

        /// <summary>
        /// Compares two ScreenItemFields for top/left to bottom/right order.
        /// </summary>
        /// <param name="f1">Screen item field 1</param>
        /// <param name="f2">Screen item field 2</param>
        /// <returns>-1: f1 before f2, 0: same location, 1: f1 after f2</returns>
        private static int CompareForTabOrder(ScreenItemField f1, ScreenItemField f2) {
            // Null checks
            if (f1 == null)
                if (f2 == null)
                    return (0);
                else
                    return (-1);
            // A null sorts before any non-null field.
            if (f2 == null)
                return (1);

            // References to the same object are always equal
            if (f1 == f2)
                return (0);

            // Only Location decides the order; Size is carried along but never compared.
            Rectangle r1 = new Rectangle(f1.Location, f1.Size);
            Rectangle r2 = new Rectangle(f2.Location, f2.Size);

            // Rows are compared first, then columns: (50,10) precedes (5,20) because 10 < 20, and
            // at equal Y, (5,10) precedes (30,10).
            if (r1.Y > r2.Y)
                return (1);
            if (r1.Y == r2.Y) {
                if (r1.X > r2.X)
                    return (1);
                if (r1.X == r2.X)
                    return (0);
                else
                    return (-1);
            }
            return (-1);
        }

        #endregion
    }
}
