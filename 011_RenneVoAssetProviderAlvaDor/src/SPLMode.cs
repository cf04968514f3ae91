using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.AssetProviderAlvaDor
{
    /// <summary>
    /// Single-purpose branding of an installation: when RenneVo.SPL.xml sits in the install folder,
    /// its title, short title, document, icon and lock replace the standard skin.
    /// </summary>
    public class SPLMode
    {
        private static SPLMode _current;

        public static SPLMode Current
        {
            get
            {
                if (_current == null)
                {
                    string path = Path.Combine(Application.StartupPath, "RenneVo.SPL.xml");
                    if (File.Exists(path))
                    {
                        using (StreamReader reader = new StreamReader(path))
                        {
                            _current = (SPLMode)new XmlSerializer(typeof(SPLMode)).Deserialize(reader);
                        }
                        _current.IsMode = true;
                    }
                    else
                    {
                        _current = new SPLMode();
                    }
                }
                return _current;
            }
        }

        [XmlIgnore]
        public bool IsMode { get; private set; }

        public string Title { get; set; }

        public string ShortTitle { get; set; }

        public string DocPath { get; set; }

        public string IconPath { get; set; }

        public bool IsLocked { get; set; }

        /// <summary>
        /// Relative paths are taken from the install folder; no document gives an empty path.
        /// </summary>
        public string GetDocPath()
        {
            return string.IsNullOrEmpty(DocPath) ? "" : Path.Combine(Application.StartupPath, DocPath);
        }

        public Icon GetIcon()
        {
            return new Icon(Path.Combine(Application.StartupPath, IconPath));
        }
    }
}
