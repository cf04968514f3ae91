/*
 * An ordered list of named templates, saved to and loaded from a file through the generic
 * Serializer; TemplateItems is a public field that starts as an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    public class TemplateSort
    {
        public static TemplateSort Load(string fileName)
        {
            Serializer<TemplateSort> serializer = new Serializer<TemplateSort>();
            return serializer.DeserializeFromFile(fileName);
        }

        public List<TemplateItem> TemplateItems = new List<TemplateItem> ();

        public void SaveTo(string fileName)
        {
            Serializer<TemplateSort> serializer = new Serializer<TemplateSort>();
            serializer.SerializeToFile(this, fileName);
        }
        
    }

    public class TemplateItem
    {
        public string Name { get; set; }

    }
}
