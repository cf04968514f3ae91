/*
 * Makes SCAR parameters editable. The formatter turns a stored string into a SCARInfoConverter,
 * which keeps both the serialized text and the OCRInfo parsed from it. Its Editor attribute opens
 * SCAR_UITypeEditor, and only SCARText takes part in XML serialization.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using static RenneVo.Core.Serializers;
using RenneVo.DMS.ServiceClient.Forms;
using RenneVo.SCARCommon;

namespace RenneVo.Scripting.Actions
{
    public class ParameterFormatterSCAR : ParameterFormatter
    {
        internal override Type EditAsType
        {
            get { return typeof (SCARInfoConverter); }
        }

        internal override object ConvertFromString(string s)
        {
            return new SCARInfoConverter(s);
        }
    }

    [Editor(typeof (SCAR_UITypeEditor), typeof (UITypeEditor))]
    public class SCARInfoConverter
    {
        private string _scarText;

        public SCARInfoConverter()
        {
        }

        public SCARInfoConverter(string scarText)
        {
            SCARText = scarText;
        }

        public SCARInfoConverter(OCRInfo scarInfo)
        {
            // Inside this type the SCARInfo property hides the serializer class of the same name,
            // so the serializer is reached by its full name.
            SCARText = RenneVo.Core.Serializers.SCARInfo.SerializeToString(scarInfo);
        }

        [XmlIgnore]
        public OCRInfo SCARInfo { get; private set; }

        /// <summary>
        /// Once an OCRInfo is present, the getter reserializes it on each read, so changes made to
        /// that object show up in the text.
        /// </summary>
        public string SCARText
        {
            get
            {
                if (SCARInfo == null)
                {
                    return _scarText;
                }
                return RenneVo.Core.Serializers.SCARInfo.SerializeToString(SCARInfo);
            }
            set
            {
                // Null or empty text is replaced by a default OCRInfo with zoom factor and blob
                // filter on. Its serialized form is assigned back through this setter, which then
                // parses it like any other value.
                if (string.IsNullOrEmpty(value))
                {
                    var s = new OCRInfo();
                    s.UseZoomFactor = true;
                    s.UseBlobFilter = true;
                    SCARText = RenneVo.Core.Serializers.SCARInfo.SerializeToString(s);
                    return;
                }
                SCARInfo = RenneVo.Core.Serializers.SCARInfo.DeserializeFromString(value);
                _scarText = value;
            }
        }

        /// <summary>
        /// The grid shows this fixed label instead of the serialized settings.
        /// </summary>
        public override string ToString()
        {
            return "[Settings]";
        }
    }
}
