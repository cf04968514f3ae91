/*
 * Merges Word documents with Aspose.Words. The constructor applies a license by file name, and
 * MergeWordFiles opens the first path, appends each later file in list order and saves the result
 * to mergedPath.
 */
using System;
using System.Collections.Generic;
using Aspose.Words;

namespace RenneVo.Block.Toolbox
{
    public class Word
    {
        public Word()
        {
            License lic = new License();
            lic.SetLicense("Aspose.Total.lic");
        }
        public void MergeWordFiles(List<string> filePaths, string mergedPath)
        {

            // Fewer than two paths throws here, and a null list fails with NullReferenceException.
            if(filePaths.Count == 0 || filePaths.Count == 1)
            {
                throw new Exception("Not enough files to merge");
            }


            Document dstDoc = new Document(filePaths[0]);

            for (int i = 1; i < filePaths.Count; i++)
            {
                Document srcDoc = new Document(filePaths[i]);

                dstDoc.AppendDocument(srcDoc, ImportFormatMode.KeepDifferentStyles);
            }

            dstDoc.Save(mergedPath);

        }
    }

}
