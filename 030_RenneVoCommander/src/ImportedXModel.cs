namespace RenneVo.Commander
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// XmlSerializer needs the public parameterless constructor.
    /// </summary>
    public class ImportedXModelElement
    {
        private string _value;

        private string _elementID;

        public ImportedXModelElement()
        { }

        public ImportedXModelElement(string elementID, string value)
        {
            XModelElementID = elementID;
            Value = value;
        }



        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string XModelElementID
        {
            get { return _elementID; }
            set { _elementID = value; }
        }

    }

    /// <summary>
    /// This class contains the definition for importedXModel.
    /// </summary>   
    public class ImportedXModel
    {
        private string _xModelURI;

        public string XModelURI
        {
            get { return _xModelURI; }
            set { _xModelURI = value; }
        }

        /// <summary>
        /// A new model starts with an empty list. The setter accepts any list, including null.
        /// </summary>
        private List<ImportedXModelElement> _importedXModelElements = new List<ImportedXModelElement>();

        public List<ImportedXModelElement> ImportedXModelElements
        {
            get { return _importedXModelElements; }
            set { _importedXModelElements = value; }
        }

        /// <summary>
        /// Writes the imported XModels to the file.
        /// </summary>
        /// <param name="fileName">Filename of the file to be written to</param>
        /// <param name="importedXModel">object to serialize to disk</param>
        public static void SerializeIntoFile(string fileName, List<ImportedXModel> importedXModel)
        {
            // The file is created or truncated before serializing starts, so a failure leaves it
            // empty or partly written.
            System.IO.TextWriter writer = new System.IO.StreamWriter(fileName);
            System.Xml.Serialization.XmlSerializer xmlSerializer = null;
            try
            {
                xmlSerializer =
                   new System.Xml.Serialization.XmlSerializer(typeof(List<ImportedXModel>));
            }
            catch (Exception)
            {
            }
            // Serialization errors are passed on to the caller, and the writer is closed in every
            // case.
            try
            {

                xmlSerializer.Serialize(writer, importedXModel);
                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Reads the imported XModels from the file.
        /// </summary>
        /// <param name="fileName">Filename of the file to be read</param>
        /// <returns>list of imported XModels</returns>
        public static List<ImportedXModel> DeserializeFromFile(string fileName)
        {

            System.IO.TextReader reader;
            try
            {
                reader = new System.IO.StreamReader(fileName);
            }

            catch (Exception e)
            {
                // An open failure is rethrown as FileLoadException with the original exception's
                // InnerException as its inner exception.
                throw new System.IO.FileLoadException("Cannot load a file", e.InnerException);
            }
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer =
                    new System.Xml.Serialization.XmlSerializer(typeof(List<ImportedXModel>));
                // If deserialization fails, a message box is shown and null is returned, so
                // callers must handle null.
                return (List<ImportedXModel>)xmlSerializer.Deserialize(reader);
            }
            catch (Exception e)
            {
                MessageBox.Show("ImportedXModel load failure... deserialization has failed\n\n" + e.InnerException.ToString());
                return null;
            }
            finally
            {
                reader.Close();
            }
        }
    }
}
