/*
 * Converts an AccessibilityConfiguration to and from XML text with XmlSerializer, going through an
 * in-memory stream in both directions. Both extension methods return null instead of throwing when
 * the input is null or blank or when serialization fails, so callers must check for null.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace RenneVo.Common
{
    public static class AccessibilityConfigurationExtension
    {
        /// <summary>
        /// serialize accessibility configuration object to XML string
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public static string Serialize(this AccessibilityConfiguration config)
        {
            if (config != null)
            {                
                try
                {
                    var xmlserializer = new XmlSerializer(typeof(AccessibilityConfiguration));

                    var memoryStream = new MemoryStream();
                    xmlserializer.Serialize(memoryStream, config);

                    // Rewind to the start so the reader sees the bytes just written; without this
                    // ReadToEnd would return an empty string.
                    memoryStream.Position = 0;

                    using (var reader = new StreamReader(memoryStream))
                        return reader.ReadToEnd();
                }
                catch { }
            }

            return null;
        }

        /// <summary>
        /// deserialize XML string to accessibility configuration object
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static AccessibilityConfiguration DeserializeToAccessibilityConfiguration(this string xml)
        {
            // Null, empty and whitespace-only strings go straight to the null result without
            // building a serializer.
            if (!string.IsNullOrEmpty(xml) && xml.Trim().Length > 0)
            {
                try
                {
                    var xmlserializer = new XmlSerializer(typeof(AccessibilityConfiguration));
                    
                    var memoryStream = new MemoryStream();               

                    using (var streamWriter = new StreamWriter(memoryStream))
                    {
                        streamWriter.Write(xml);
                        streamWriter.Flush();
                        // Flush pushes the text into the stream before rewinding, and
                        // deserializing stays inside the using block because disposing the writer
                        // also closes the stream.
                        memoryStream.Position = 0;

                        return xmlserializer.Deserialize(memoryStream) as AccessibilityConfiguration;
                    }
                }
                catch { }
            }

            return null;
        }
    }
}
