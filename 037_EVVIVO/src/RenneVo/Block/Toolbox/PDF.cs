using Aspose.Pdf;
using System;
using System.Collections.Generic;

namespace RenneVo.Block.Toolbox
{
    /// <summary>
    /// Merges PDF files through Aspose.Pdf; the licence file is loaded at construction.
    /// </summary>
    public class PDF
    {
        public PDF()
        {
            License lic = new License();
            lic.SetLicense("Aspose.Total.lic");
        }
        /// <summary>
        /// Needs at least two paths; pages of each later file are appended after the first file's
        /// pages, in list order.
        /// </summary>
        public void MergePdfFiles(List<string> filePaths, string mergedPath)
        {
            if (filePaths.Count == 0 || filePaths.Count == 1)
            {
                throw new Exception("Not enough files to merge");
            }


            Document mergedDocument = new Document(filePaths[0]);

            for (int i = 1; i < filePaths.Count; i++)
            {
                Document sourceDoc = new Document(filePaths[i]);

                mergedDocument.Pages.Add(sourceDoc.Pages);
            }

            mergedDocument.Save(mergedPath);
        }

        /// <summary>
        /// Writes a copy of the form with each field named by a key set to its value; keys that
        /// name no field are skipped.
        /// </summary>
        public void FillPDFForm(string pathToForm, string pathToWrite, Dictionary<string, string> values)
        {
            Aspose.Pdf.Facades.Form form = new Aspose.Pdf.Facades.Form(pathToForm, pathToWrite);

            foreach (KeyValuePair<string, string> kvp in values)
            {
                form.FillField(kvp.Key, kvp.Value);
            }

            form.Save();
        }
    }
}
