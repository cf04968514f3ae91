namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    using System;
    using  System.ComponentModel;

    using Core;

    /// <summary>
    /// Used to remove a set of characters from the data.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public abstract class ProcessStrip : Process
    {
        /// <summary>
        /// Default set of characters to remove; it must match the DefaultValue attribute on Chars
        /// so the property grid can tell a changed value from the default.
        /// </summary>
        private string _chars = "$,./()-";

        /// <summary>
        /// Creator, used by TypeNamer.
        /// </summary>
        public ProcessStrip()
            : base()
        { }

        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="manager"></param>
        public ProcessStrip(ICWizManager manager)
            : base(manager)
        { }

        /// <inheritdoc />
        public override string Caption
        {
            get { return "Strip Characters"; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return "This process strips (removes) characters from the incoming data."; }
        }

        /// <inheritdoc />
        public override string Perform(string pasteData)
        {
            return StripChars(pasteData, Chars) ;
        }

        /// <summary>
        /// Strips the specified characters from the data string.
        /// </summary>
        /// <param name="data">String to process.</param>
        /// <param name="chars">Characters to remove.</param>
        /// <returns></returns>
        public string StripChars(string data, string chars)
        {
            // Each character is removed in turn, e.g. "$1,234.50" with the default set becomes
            // "123450". An empty set returns the data unchanged; null data or chars throws.
            for (int i = 0; i < chars.Length; i++)
            {
                string stripMe = chars.Substring(i,1);
                data= data.Replace(stripMe,string.Empty);
            }
            return data;
        }

        /// <summary>
        /// Gets or sets the characters to remove.
        /// </summary>
        [Browsable(true)]
        [Description("The specific characters to remove from data, if found.")]
        [DefaultValue("$,./()-")]
        [PropertyOrder(0)]
        public string Chars
        {
            get { return _chars; }
            set { _chars = value; }
        }

        /// <inheritdoc />
        public override string GetCode()
        {
            // Chars is inserted into a C# string literal without escaping, so a quote or backslash
            // in Chars yields generated code that will not compile as intended.
            return string.Format("data = StripChars(data, \"{0}\");", Chars);
        }

        /// <inheritdoc />
        public override string GetSupportingMethods()
        {
            // The embedded template supplies the StripChars method that the generated line calls.
            return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessStripPaste.code");
        }

        /// <inheritdoc />
        public override string[] GetUsings()
        {
            return new string[0];
        }
    }

    /// <summary>
    /// Process to extract format and return data from an extract strategy.
    /// </summary>
    public class ProcessStripExtract : ProcessStrip, IProcessExtract
    {

        /// <summary>
        /// Creator, used by TypeNamer.
        /// </summary>
        public ProcessStripExtract()
            : base()
        { }

        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="manager"></param>
        public ProcessStripExtract(ICWizManager manager) : base(manager)
        {

        }



        /// <summary>
        /// Performs a simple test of the extraction method along with any and all processes.
        /// </summary>
        /// <returns></returns>
        public override string Test()
        {
            // The test runs the chosen extract strategy first, so it fails if that strategy cannot
            // extract.
            return Perform(Manager.ExtractStrategy.Extract());

        }
    }

    /// <summary>
    /// Process to format and return data similar to a paste strategy.
    /// </summary>
    public class ProcessStripPaste : ProcessStrip, IProcessPaste
    {

        /// <summary>
        /// Creator, used by TypeNamer.
        /// </summary>
        public ProcessStripPaste()
            : base()
        { }

        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="manager"></param>
        public ProcessStripPaste(ICWizManager manager) 
            : base(manager)
        { }


        /// <summary>
        /// Performs a simple test of the process on user supplied paste data.
        /// </summary>
        /// <returns></returns>
        public override string Test()
        {
            string pasteData = PasteDataForm.Edit();
            // A null result means the user cancelled the edit form; an empty string is returned
            // and nothing is processed.
            if (pasteData == null)
            { 
                return string.Empty ;
            }
            return Perform(pasteData);

        }
    }
}
