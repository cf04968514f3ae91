// Stand-in for Aspose.Pdf.Document and its page collection, over PDFsharp: open a file, append the pages of another
// document, save.
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf
{
    public class Document
    {
        internal readonly string FilePath;
        internal readonly PdfDocument Pdf;

        public Document(string filename)
        {
            FilePath = filename;
            Pdf = PdfReader.Open(filename, PdfDocumentOpenMode.Modify);
            Pages = new PageCollection(this);
        }

        public PageCollection Pages { get; }

        public void Save(string outputFileName)
        {
            Pdf.Save(outputFileName);
        }
    }

    public class PageCollection
    {
        private readonly Document _document;

        internal PageCollection(Document document)
        {
            _document = document;
        }

        /// <summary>Appends copies of every page of the other collection, in order.</summary>
        public void Add(PageCollection pages)
        {
            // PDFsharp imports pages only from a document opened for import.
            using (PdfDocument source = PdfReader.Open(pages._document.FilePath, PdfDocumentOpenMode.Import))
            {
                foreach (PdfPage page in source.Pages)
                {
                    _document.Pdf.AddPage(page);
                }
            }
        }
    }
}
