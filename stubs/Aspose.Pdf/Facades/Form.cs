// Stand-in for Aspose.Pdf.Facades.Form, over PDFsharp: fill AcroForm fields by their full name and save to the
// destination file. Values are written as /V and the viewer is asked to draw the appearances.
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf.Facades
{
    public class Form
    {
        private readonly PdfDocument _pdf;
        private readonly string _destFile;

        public Form(string srcFileName, string destFileName)
        {
            _pdf = PdfReader.Open(srcFileName, PdfDocumentOpenMode.Modify);
            _destFile = destFileName;
        }

        /// <summary>Returns false when the form has no field of that name.</summary>
        public bool FillField(string fieldName, string fieldValue)
        {
            PdfDictionary acroForm = _pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            PdfDictionary field = acroForm == null ? null : Find(acroForm.Elements.GetArray("/Fields"), "", fieldName);
            if (field == null)
            {
                return false;
            }
            field.Elements.SetString("/V", fieldValue);
            acroForm.Elements["/NeedAppearances"] = new PdfBoolean(true);
            return true;
        }

        public void Save()
        {
            _pdf.Save(_destFile);
        }

        // Full names join the partial names (/T) of a field and its parents with '.'.
        private static PdfDictionary Find(PdfArray fields, string prefix, string fullName)
        {
            if (fields == null)
            {
                return null;
            }
            foreach (PdfItem item in fields.Elements)
            {
                PdfDictionary field = (item as PdfReference)?.Value as PdfDictionary ?? item as PdfDictionary;
                if (field == null)
                {
                    continue;
                }
                string name = field.Elements.ContainsKey("/T") ? prefix + field.Elements.GetString("/T") : prefix.TrimEnd('.');
                if (name == fullName)
                {
                    return field;
                }
                PdfDictionary kid = Find(field.Elements.GetArray("/Kids"), name.Length > 0 ? name + "." : "", fullName);
                if (kid != null)
                {
                    return kid;
                }
            }
            return null;
        }
    }
}
