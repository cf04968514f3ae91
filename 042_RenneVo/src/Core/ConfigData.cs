using System;

namespace RenneVo.Core
{
    /// <summary>
    /// One configuration value (RenneVo.Config.xml), addressed by its owner and element name.
    /// </summary>
    [Serializable]
    public class ConfigData
    {
        public ConfigData()
        {
        }

        public ConfigData(string owner, string element, string value)
        {
            Owner = owner;
            Element = element;
            Value = value;
        }

        public string Owner { get; set; }

        public string Element { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The key ConfigDataCollection finds this value by.
        /// </summary>
        public string Key
        {
            get { return AssembleKey(Owner, Element); }
        }

        public static string AssembleKey(string owner, string element)
        {
            return owner + "/" + element;
        }
    }
}
