/*
 * Defines a block that copies the value of a stored variable onto the clipboard. The constructor
 * sets the block's metadata and the source of a generated method. Its two config params, a bucket
 * and then a key, map in order to that method's arguments.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using System.Data;
using Microsoft.Web.WebView2.WinForms;
using RenneVo.ScriptEditor;
using System.Windows.Forms;

namespace RenneVo.BlockEditor.Blocks.Clipboard
{
    public class SetClipboard : BlockBase
    {
      
        public SetClipboard()
        {
            MethodName = "SetClipboard";
            Type = "clipboard_set";
            BlockDisplayName = "Set Clipboard Text                 ";
            TooltipForHover = "Sets the current clipboard text";
            Category = "Clipboard";
            ConfigParams = new BlockConfigParam[] {
				new BlockConfigParam { Name = "Variable Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                new BlockConfigParam { Name = "Data For Clipboard", Type = BlockConfigType.VARIABLEKEY, IsRequired = true }
            };

            // The key names the variable that holds the data, not the data itself. The method
            // looks the value up by bucket and key, then passes it to Clipboard.SetText.
            CSharpMethod = @" 
        public void SetClipboard(string bucketName, string key)
        {
            Context.AddToLog(""Setting Clipboard Text"");
            var text = VariableAccessor.GetValue(bucketName,key);
            Clipboard.SetText(text);
			
            Context.AddToLog(""Clipboard set successfully"");
        }

";
        }

    }
}
