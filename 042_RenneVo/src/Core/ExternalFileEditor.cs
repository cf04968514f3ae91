/*
 * Lets a property grid edit a text setting in an external program. The ExternalFileEditor value
 * shows as [Settings], and its UITypeEditor offers a modal edit. That edit writes the text to a
 * temp file, runs the editor named by the property's ExternalFileEditorAttribute on it, and reads
 * the file back once the program exits.
 */
using System;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using RenneVo.Scripting.Actions;

namespace RenneVo.Core
{
    [Editor(typeof(ExternalFileEditorUITypeEditor), typeof(UITypeEditor))]
    public class ExternalFileEditor
    {
        public ExternalFileEditor(string fileContents)
        {
            FileContents = fileContents;
        }

        public string FileContents { get; set; }

        public override string ToString()
        {
            return "[Settings]";
        }
    }

    public class ExternalFileEditorUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Only the first ExternalFileEditorAttribute on the property is used, and a null value or
        /// empty text starts from its DefaultContents. On a start or read failure, a message is
        /// shown and the unchanged value is returned. A property without the attribute throws.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            foreach(var attr in context.PropertyDescriptor.Attributes)
            {
                if (attr is ExternalFileEditorAttribute)
                {
                    var editAttr = (ExternalFileEditorAttribute)attr;
                    string exePath = editAttr.EditorExePath;
                    string defaultContents = editAttr.DefaultContents;
                    var val = ((ExternalFileEditor)value) ?? new ExternalFileEditor("");
                    if (string.IsNullOrEmpty(val.FileContents))
                        val.FileContents = defaultContents;
                    string tempFile = Path.GetTempFileName();
                    File.WriteAllText(tempFile, val.FileContents);
                    try
                    {
                        // The temp path is quoted so a path with spaces reaches the editor as one
                        // argument. WaitForExit blocks the grid until the editor closes.
                        var process = Process.Start(exePath, "\"" + tempFile + "\"");
                        process.WaitForExit();
                        try
                        {
                            return new ExternalFileEditor(File.ReadAllText(tempFile));
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Failed to read data from external editor: " + exePath);
                            return value;
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Failed to start external editor: " + exePath);
                        return value;
                    }
                }
            }
            throw new Exception("ERror 348383");
        }
    }
}
