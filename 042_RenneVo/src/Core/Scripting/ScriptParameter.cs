/*
 * Holds one script parameter's ID, description, value and formatter, and controls how the value is
 * written to XML. With a password formatter, the serialized Value element is DPAPI-encrypted,
 * while Value itself stays plain text in memory.
 */
using System.Xml.Serialization;
using RenneVo.Scripting.Actions;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core.Scripting
{
    /// <summary>
    /// Defines a parameter that can be used in a script.
    /// </summary>
    public abstract class ScriptParameter : System.ICloneable
    {
        private string _id;
        private string _description;
        private string _value;
        /// <summary>
        /// Defaults to a string formatter, so an instance built with the parameterless constructor
        /// is unencrypted until Formatter is replaced.
        /// </summary>
        private ParameterFormatter _formatter = new ParameterFormatterString();

        public ScriptParameter() {}

        public ScriptParameter(string id, string description, string value, ParameterFormatter formatter)
        {
            ID = id;
            Description = description;
            Value = value;
            Formatter = formatter;
        }

        public string ID
        {
            get => _id;
            set => _id = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        public ParameterFormatter Formatter
        {
            get => _formatter;
            set => _formatter = value;
        }

        public bool Encrypted => Formatter != null && Formatter is ParameterFormatterPassword;

        [XmlIgnore]
        public string Value
        {
            get => _value;
            set => _value = value;
        }

        [XmlElement("Value")]
        public string ValueForSerialization
        {
            // The getter encrypts on every read. The setter decrypts only if Formatter is already
            // a password formatter when it runs; otherwise it takes the text as is.
            get => Formatter is ParameterFormatterPassword
                ? Crypto.EncryptDataDPAPI(Value)
                : Value;
            set
            {
                if (Formatter is ParameterFormatterPassword)
                {
                    Value = Crypto.DecryptDataDPAPI(value);
                }
                else
                {
                    Value = value;
                }
            }
        }

        /// <summary>
        /// This is a workaround to get the screenlink info across application domains.
        /// </summary>
        public static ScreenLink ScreenLink { get; set; }

        public object Clone()
        {
            // The copy is shallow, so the clone shares the same Formatter instance.
            return MemberwiseClone();
        }
    }
}
