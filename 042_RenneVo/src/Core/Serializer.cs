/*
 * Holds one reusable XML serializer per persisted type, each built once when the static class is
 * first touched and given the extra types its XmlSerializer must recognise. Serializer<T> wraps an
 * XmlSerializer and moves instances between strings, files and downloaded text. Every path goes
 * through SerializeToString or DeserializeFromString, which rethrow failures as a plain Exception
 * that carries the original text.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    public static class Serializers
    {
        static readonly Serializer<Appspace> _appspaceSerializer;
        static readonly Serializer<XModel> _xModelSerializer;
        static readonly Serializer<RenneVo.SCARCommon.OCRInfo> _scarInfoSerializer;
        static readonly Serializer<RenneVo.Core.StringTransformer.Transformer> _transformerSerializer;
        static readonly Serializer<Action> _actionSerializer;
        static readonly Serializer<Block> _blockSerializer;
        static readonly Serializer<ConfigDataCollection> _configSerializer;
        static readonly Serializer<RxLicense> _licenseSerializer;
        static readonly Serializer<MagicButtonOverride[]> _magicButtonOverridesSerializer;

        /// <summary>
        /// Runs once before the first property read. If any XmlSerializer here fails to build, the
        /// type initializer fails for every property.
        /// </summary>
        static Serializers()
        {
            _appspaceSerializer = new Serializer<Appspace>(RenneVo.Scripting.Actions.ParameterFormatter.GetAllTypes());
            _xModelSerializer = new Serializer<XModel>(new Type[] { });
            _actionSerializer = new Serializer<Action>(new Type[] { });
            _blockSerializer = new Serializer<Block>(RenneVo.Scripting.Actions.ParameterFormatter.GetAllTypes());
            _configSerializer = new Serializer<ConfigDataCollection>(new Type[] { });
            _licenseSerializer = new Serializer<RxLicense>(new Type[] { });
            // Lists the derived behavior type so that the array can hold
            // MagicButtonBehaviorActionAlert instances.
            _magicButtonOverridesSerializer = new Serializer<MagicButtonOverride[]>(new Type[] { typeof(Core.MagicButtonBehaviorActionAlert) });
            _scarInfoSerializer = new Serializer<RenneVo.SCARCommon.OCRInfo>(new Type[]
                {
                    typeof(RenneVo.SCARCommon.OCRInfo),
                    typeof(RenneVo.SCARCommon.TessVar),
                    typeof(RenneVo.SCARCommon.ScreenSnap),
                });
            _transformerSerializer = new Serializer<RenneVo.Core.StringTransformer.Transformer>(RenneVo.Core.StringTransformer.Transformer.GetAllTypes());
        }

        public static Serializer<Appspace> AppspaceSerializer
        {
            get
            {
                return _appspaceSerializer;
            }
        }

        public static Serializer<XModel> XModelSerializer
        {
            get
            {
                return _xModelSerializer;
            }
        }

        public static Serializer<RenneVo.SCARCommon.OCRInfo> SCARInfo
        {
            get
            {
                return _scarInfoSerializer;
            }
        }

        public static Serializer<RenneVo.Core.StringTransformer.Transformer> TransformerSerializer
        {
            get
            {
                return _transformerSerializer;
            }
        }

        public static Serializer<Action> ActionSerializer
        {
            get
            {
                return _actionSerializer;
            }
        }
        public static Serializer<Block> BlockSerializer
        {
            get
            {
                return _blockSerializer;
            }
        }

        public static Serializer<ConfigDataCollection> ConfigSerializer
        {
            get { return _configSerializer; }
        }

        public static Serializer<RxLicense> LicenseSerializer
        {
            get
            {
                return _licenseSerializer;
            }
        }

        public static Serializer<MagicButtonOverride[]> MagicButtonOverridesSerializer
        {
            get
            {
                return _magicButtonOverridesSerializer;
            }
        }
    }

    public class Serializer<T>
    {
        public Serializer(params Type[] extraTypes)
        {
            ExtraTypes = extraTypes;
            // Building the XmlSerializer is the costly step, so it happens once here and is reused
            // by every call on this instance.
            XmlSerializer = new XmlSerializer(typeof(T), ExtraTypes);
        }

        public Type[] ExtraTypes { get; private set; }
        public XmlSerializer XmlSerializer { get; private set; }

        public string SerializeToString(T o)
        {
            StringWriter writer = new StringWriter();
            try
            {
                // Writes the XML into memory first, so a failure leaves no partial output
                // anywhere.
                this.XmlSerializer.Serialize(writer, o);
                // A non-breaking space is written as the numeric entity &#160;, so the output is
                // plain ASCII at that point and still reads back as the same character.
                return writer.ToString().Replace(new string((char)160, 1), "&#160;");
            }
            catch (Exception e)
            {
                // Only the text of the original exception is kept in the message, not the
                // exception object.
                throw new Exception("Extension Manager exception - unable to serialize " + o.GetType() + ".  Exception reported: " + e);
            }
            finally
            {
                writer.Close();
            }

        }

        public void SerializeToFile(T o, string fileName)
        {
            string s = SerializeToString(o);
            // Overwrites any existing file, and only after serialization has fully succeeded.
            File.WriteAllText(fileName, s);
        }

        public T DeserializeFromFile(string fileName)
        {
            string xml = File.ReadAllText(fileName);
            return DeserializeFromString(xml);
        }

        public T DeserializeFromString(string xml)
        {
            // Starts as null so that the finally block closes the reader only if it was created.
            StringReader reader = null;
            try
            {
                reader = new StringReader(xml);
                return (T)this.XmlSerializer.Deserialize(reader);
            }
            catch (Exception e)
            {
                // Covers a null string as well as malformed XML, and reports the target type.
                throw new Exception("Serization Manager exception - unable to serialize " + typeof(T) + ".  Exception reported: " + e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        public T DownloadAndDeserialize(string url)
        {
            // A download failure propagates unwrapped. Only parse errors pass through
            // DeserializeFromString's wrapping.
            string xml = WebProbe.GetWebClient().DownloadString(url);
            return this.DeserializeFromString(xml);
        }
    }
}
