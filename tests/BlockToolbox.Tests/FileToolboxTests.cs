using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using RenneVo.Block.Toolbox;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace BlockToolbox.Tests
{
    /// <summary>
    /// The PDF and Word blocks (pdf_mergefiles, pdf_fillform, word_mergefiles). Their constructors load
    /// Aspose.Total.lic, which these machines lack and the stand-ins refuse, so the tests begin behind that step.
    /// </summary>
    public class FileToolboxTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "toolbox-" + Guid.NewGuid().ToString("N"));

        public FileToolboxTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string PathOf(string name) => Path.Combine(_dir, name);

        private static T BehindLicence<T>(Func<T> construct)
        {
            Assert.Throws<FileNotFoundException>(() => construct());
            return (T)FormatterServices.GetUninitializedObject(typeof(T));
        }

        private string MakePdf(string name, params int[] pageWidths)
        {
            var pdf = new PdfDocument();
            foreach (int width in pageWidths) pdf.AddPage().Width = PdfSharp.Drawing.XUnit.FromPoint(width);
            pdf.Save(PathOf(name));
            return PathOf(name);
        }

        [Fact]
        public void MergePdfFiles_appends_the_pages_of_each_file_in_order()
        {
            var pdf = BehindLicence(() => new PDF());
            var files = new List<string> { MakePdf("a.pdf", 300), MakePdf("b.pdf", 400, 500), MakePdf("c.pdf", 600) };

            pdf.MergePdfFiles(files, PathOf("merged.pdf"));

            var merged = PdfReader.Open(PathOf("merged.pdf"), PdfDocumentOpenMode.Import);
            Assert.Equal(new[] { 300, 400, 500, 600 }, merged.Pages.Cast<PdfPage>().Select(p => (int)p.Width.Point));
            Assert.Equal("Not enough files to merge",
                Assert.Throws<Exception>(() => pdf.MergePdfFiles(files.Take(1).ToList(), PathOf("one.pdf"))).Message);
        }

        [Fact]
        public void FillPDFForm_writes_the_bucket_values_into_the_named_fields()
        {
            var form = new PdfDocument();
            form.AddPage();
            var fields = new PdfArray(form);
            foreach (var name in new[] { "Name", "City" })
            {
                var field = new PdfDictionary(form);
                field.Elements["/FT"] = new PdfName("/Tx");
                field.Elements["/T"] = new PdfString(name);
                form.Internals.AddObject(field);
                fields.Elements.Add(field.Reference);
            }
            var acroForm = new PdfDictionary(form);
            acroForm.Elements["/Fields"] = fields;
            form.Internals.AddObject(acroForm);
            form.Internals.Catalog.Elements["/AcroForm"] = acroForm.Reference;
            form.Save(PathOf("form.pdf"));

            BehindLicence(() => new PDF()).FillPDFForm(PathOf("form.pdf"), PathOf("filled.pdf"),
                new Dictionary<string, string> { { "Name", "Alice" }, { "NoSuchField", "x" } });

            var filled = PdfReader.Open(PathOf("filled.pdf"), PdfDocumentOpenMode.Modify);
            var values = filled.Internals.Catalog.Elements.GetDictionary("/AcroForm").Elements.GetArray("/Fields").Elements
                .Select(f => (PdfDictionary)((PdfReference)f).Value)
                .ToDictionary(f => f.Elements.GetString("/T"), f => f.Elements.GetString("/V"));
            Assert.Equal("Alice", values["Name"]);
            Assert.Equal("", values["City"]);
        }

        private string MakeDocx(string name, string text)
        {
            using (var doc = WordprocessingDocument.Create(PathOf(name), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(
                    new W.Paragraph(new W.Run(new W.Text(text))), new W.SectionProperties()));
            }
            return PathOf(name);
        }

        [Fact]
        public void MergeWordFiles_appends_each_document_in_order()
        {
            var files = new List<string> { MakeDocx("a.docx", "first"), MakeDocx("b.docx", "second"), MakeDocx("c.docx", "third") };

            BehindLicence(() => new Word()).MergeWordFiles(files, PathOf("merged.docx"));

            using (var merged = WordprocessingDocument.Open(PathOf("merged.docx"), false))
            {
                var texts = merged.MainDocumentPart.Document.Body.Descendants<W.Text>().Select(t => t.Text);
                Assert.Equal(new[] { "first", "second", "third" }, texts);
            }
        }
    }
}
