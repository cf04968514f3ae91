using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    using Core;
    
    /// <summary>
    /// The ConnectorWizard is a build tool used to assist a developer in the creation of a screenscraping connector.
    /// </summary>
    public abstract class ConnectorWizard
    {
        private ExtractStrategy _extractStrategy = null;
        private Process _postExtractProcess = null;
        private PasteStrategy _pasteStrategy = null;
        private Process _prePasteProcess = null;
        private NodeLink _nodeLink = null;
        private RegWin _regWin = null;

        /// <summary>
        /// Descendants return the specific accessible role they represent.
        /// </summary>
        /// <returns>AccessibleRole that is supported by the descending connector.</returns>
        public abstract AccessibleRole GetSupportedRole();

        /// <summary>
        /// Each descendant supplies the options offered for its role at each wizard step.
        /// </summary>
        public abstract ExtractStrategy[] GetExtractStrategies();
        public abstract Process[] GetPostExtractProcesses();
        public abstract PasteStrategy[] GetPasteStrategies();
        public abstract Process[] GetPrePasteProcesses();

        /// <summary>
        /// Gets and sets the ExtractStrategy to be used when creating a connector.
        /// </summary>
        public ExtractStrategy ExtractStrategy
        {
            get { return _extractStrategy; }
            set { _extractStrategy = value; }
        }

        /// <summary>
        /// Gets and sets the (Post)ExtractProcess to be used when creating a connector.
        /// </summary>
        public Process PostExtractProcess
        {
            get { return _postExtractProcess; }
            set { _postExtractProcess = value; }
        }

        /// <summary>
        /// Gets and sets the PasteStrategy to be used when creating a connector.
        /// </summary>
        public PasteStrategy PasteStrategy
        {
            get { return _pasteStrategy; }
            set { _pasteStrategy = value; }
        }

        /// <summary>
        /// Gets and sets the PrePasteProcess to be used when creating a connector.
        /// </summary>
        public Process PasteProcess
        {
            get { return _prePasteProcess; }
            set { _prePasteProcess = value; }
        }

        /// <summary>
        /// Gets and sets the NodeLink to be used when creating a connector.
        /// </summary>
        public NodeLink NodeLink
        {
            get { return _nodeLink;}
            set { _nodeLink = value;}
        }

        /// <summary>
        /// Gets and sets the RegWin to be used when creating a connector.
        /// </summary>
        public RegWin RegWin
        {
            get { return _regWin;}
            set { _regWin = value;}
        }

        /// <summary>
        /// The arrays are copied into lists of the common CWizItem base so the wizard can treat
        /// every step alike.
        /// </summary>
        public List<CWizItem> GetPostExtractProcessItems()
        {
            return new List<CWizItem>(GetPostExtractProcesses());
        }


        public List<CWizItem> GetExtractStrategyItems()
        {
            return new List<CWizItem>(GetExtractStrategies());
        }
        
        public List<CWizItem> GetPasteStrategyItems()
        {
            return new List<CWizItem>(GetPasteStrategies());
        }

        public List<CWizItem> GetPrePasteProcessItems()
        {
            return new List<CWizItem>(GetPrePasteProcesses());
        }

        /// <summary>
        /// Returns the text of an embedded section of code designed for inclulsion in a generated connector.
        /// </summary>
        /// <param name="fileName">Name of the file to return.</param>
        /// <returns></returns>
        public static string GetEmbeddedCodeTemplate(string fileName)
        {
            // Templates must be embedded in this assembly under the CodeTemplates namespace
            // folder.
            Assembly asm = Assembly.GetExecutingAssembly();

            // Generate the filepath and fetch the file from the embedded resouce.
            Stream stream = asm.GetManifestResourceStream("RenneVo.AppspaceEditor.ConnectorWizard.CodeTemplates." + fileName);
            // If no resource has that name the stream is null and the StreamReader constructor
            // throws. Neither the stream nor the reader is disposed.
            StreamReader reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }
    }
}
