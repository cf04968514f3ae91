/*
 * Defines a block that reads the current clipboard text and stores it in a variable. The
 * constructor sets the block's display metadata and the source of a generated method. The two
 * config params are a bucket and then a key, and they line up in order with that method's
 * bucketName and key arguments.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using Microsoft.Web.WebView2.WinForms;
using RenneVo.ScriptEditor;
using System.Windows.Forms;

namespace RenneVo.BlockEditor.Blocks.Clipboard
{
    public class GetClipboard : BlockBase
    {
      
        public GetClipboard()
        {
            MethodName = "GetClipboard";
            Type = "clipboard_get";
            BlockDisplayName = "Get Clipboard Text                ";
            TooltipForHover = "Get the current clipboard text";
            Category = "Clipboard";
            ConfigParams = new BlockConfigParam[] {
				new BlockConfigParam { Name = "Variable Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                new BlockConfigParam { Name = "Variable To Hold Data", Type = BlockConfigType.VARIABLEKEY, IsRequired = true }
            };

            // The generated method gets the text with Clipboard.GetText and passes it to
            // VariableAccessor.SetValue under the chosen bucket and key. Both steps are logged,
            // before and after.
            CSharpMethod = @" 
        public void GetClipboard(string bucketName, string key)
        {
            Context.AddToLog(""Getting Clipboard Text"");
            var text = Clipboard.GetText();
			VariableAccessor.SetValue(bucketName,key,text);
            Context.AddToLog(""Clipboard retrieved successfully"");
        }

";
        }

    }
}
