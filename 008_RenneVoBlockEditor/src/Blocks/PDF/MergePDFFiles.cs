/*
 * Defines a block that merges several PDF files into one. Every path here is indirect. The config
 * names a bucket and variable keys, and the generated method resolves each key through
 * VariableAccessor before it calls the PDF toolbox's MergePdfFiles.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Web.WebView2.WinForms;

namespace RenneVo.BlockEditor.Blocks.PDF
{
    public class MergePDFFiles : BlockBase
    {
      
        public MergePDFFiles()
        {
            MethodName = "MergePDFFiles";
            Type = "pdf_mergefiles";
            BlockDisplayName = "Merge PDF Files                   ";
            TooltipForHover = "Merge PDF Files";
            Category = "PDF";
            // MULTIPLEVARIABLEKEYS becomes the List<string> filePathKeys argument. The keys are
            // resolved in list order, and that order is what reaches the merge. Example: keys A
            // and B holding a.pdf and b.pdf give [a.pdf, b.pdf].
            ConfigParams = new BlockConfigParam[] {
				new BlockConfigParam { Name = "Variable Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                new BlockConfigParam { Name = "PDF File Paths", Type = BlockConfigType.MULTIPLEVARIABLEKEYS, IsRequired = true },
                new BlockConfigParam { Name = "Merged PDF Path", Type = BlockConfigType.VARIABLEKEY, IsRequired = true }
            };

            // The first log line reports how many keys there are, not the paths. The merged output
            // path is also read from a variable in the same bucket.
            CSharpMethod = @" 
        public void MergePDFFiles(string bucketName, List<string> filePathKeys, string mergedPathKey)
        {
            Context.AddToLog(""Merging PDF Files: "" + filePathKeys.Count);
            var filePaths = new List<string>();

            foreach(var filePathKey in filePathKeys)
            {
                filePaths.Add(VariableAccessor.GetValue(bucketName, filePathKey));
            }

            var mergedPath = VariableAccessor.GetValue(bucketName, mergedPathKey);

            var pdfToolbox = new PDF();
            pdfToolbox.MergePdfFiles(filePaths, mergedPath);
            Context.AddToLog(""Merged successfully to: "" + mergedPath);
        }

";
        }

    }
}
