/*
 * Defines a block that fills a PDF form from a bucket of variables and writes the result to a
 * second path. The generated method gets the whole bucket and passes it, with both paths, to the
 * PDF toolbox's FillPDFForm. The three config params map in order to its arguments.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using System.IO;
using Microsoft.Web.WebView2.WinForms;

namespace RenneVo.BlockEditor.Blocks.PDF
{
    public class FillPDFForm : BlockBase
    {
      
        public FillPDFForm()
        {
            MethodName = "FillPDFForm";
            Type = "pdf_fillform";
            BlockDisplayName = "Fill PDF Form                        ";
            TooltipForHover = "Fill a PDF Form";
            Category = "PDF";
            ConfigParams = new BlockConfigParam[] {
                new BlockConfigParam { Name = "Path to PDF Form", Type = BlockConfigType.TEXT, IsRequired = true },
                new BlockConfigParam { Name = "Path for Filled out PDF", Type = BlockConfigType.TEXT, IsRequired = true },
				new BlockConfigParam { Name = "Variable Bucket To Fill With", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true }
            };

            // Both paths are literal TEXT params, while the bucket name is resolved through
            // VariableAccessor.GetBucket. Only the start of the fill is logged, and nothing is
            // logged after it.
            CSharpMethod = @" 
        public void FillPDFForm(string pathToForm, string pathToWrite, string bucketNameToFillWith)
        {
            Context.AddToLog(""Filling PDF Form "" + pathToForm);
            var bucketData = VariableAccessor.GetBucket(bucketNameToFillWith);
            var pdfToolbox = new PDF();
            pdfToolbox.FillPDFForm(pathToForm, pathToWrite, bucketData);

        }

";
        }

    }
}
