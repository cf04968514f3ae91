// Stand-in for Aspose.Words.Document and ImportFormatMode, over the Open XML SDK (.docx only): load a document,
// append others (each starts a new section; styles whose definitions differ are copied under a new name), save.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum ImportFormatMode
    {
        KeepDifferentStyles
    }

    public class Document
    {
        private readonly byte[] _content;
        private readonly List<Document> _appended = new List<Document>();

        public Document(string fileName)
        {
            _content = File.ReadAllBytes(fileName);
            // Fails here, as a load would, when the file is not a Word document.
            using (WordprocessingDocument.Open(new MemoryStream(_content), false)) { }
        }

        public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            _appended.Add(srcDoc);
        }

        public void Save(string fileName)
        {
            File.WriteAllBytes(fileName, _content);
            using (WordprocessingDocument dst = WordprocessingDocument.Open(fileName, true))
            {
                foreach (Document src in _appended)
                {
                    using (WordprocessingDocument source = WordprocessingDocument.Open(new MemoryStream(src._content), false))
                    {
                        Append(dst.MainDocumentPart, source.MainDocumentPart);
                    }
                }
                dst.Save();
            }
        }

        private static void Append(MainDocumentPart dst, MainDocumentPart src)
        {
            Dictionary<string, string> renamed = CopyStyles(dst, src);
            Body body = dst.Document.Body;
            SectionProperties lastSection = body.Elements<SectionProperties>().LastOrDefault();
            if (lastSection != null)
            {
                // The destination's last section now ends at a paragraph, so the source starts a new one.
                body.InsertBefore(new Paragraph(new ParagraphProperties(lastSection.CloneNode(true))), lastSection);
            }
            foreach (OpenXmlElement element in src.Document.Body.Elements())
            {
                OpenXmlElement copy = element.CloneNode(true);
                if (copy is SectionProperties)
                {
                    copy.RemoveAllChildren<HeaderReference>();
                    copy.RemoveAllChildren<FooterReference>();
                    if (lastSection != null)
                    {
                        body.ReplaceChild(copy, lastSection);
                        lastSection = (SectionProperties)copy;
                        continue;
                    }
                }
                foreach (ParagraphStyleId id in copy.Descendants<ParagraphStyleId>()) id.Val = Rename(renamed, id.Val);
                foreach (RunStyle id in copy.Descendants<RunStyle>()) id.Val = Rename(renamed, id.Val);
                foreach (TableStyle id in copy.Descendants<TableStyle>()) id.Val = Rename(renamed, id.Val);
                foreach (DocumentFormat.OpenXml.Drawing.Blip blip in copy.Descendants<DocumentFormat.OpenXml.Drawing.Blip>())
                {
                    if (blip.Embed?.Value == null) continue;
                    ImagePart image = (ImagePart)src.GetPartById(blip.Embed.Value);
                    ImagePart copied = dst.AddImagePart(image.ContentType);
                    using (Stream data = image.GetStream()) copied.FeedData(data);
                    blip.Embed = dst.GetIdOfPart(copied);
                }
                if (lastSection != null) body.InsertBefore(copy, lastSection);
                else body.Append(copy);
            }
        }

        private static string Rename(Dictionary<string, string> renamed, string styleId)
        {
            return styleId != null && renamed.TryGetValue(styleId, out string newId) ? newId : styleId;
        }

        // Styles missing in the destination are copied; a style of the same id with another definition is copied as
        // "<id>_0" and the appended content is pointed at it.
        private static Dictionary<string, string> CopyStyles(MainDocumentPart dst, MainDocumentPart src)
        {
            var renamed = new Dictionary<string, string>();
            Styles srcStyles = src.StyleDefinitionsPart?.Styles;
            if (srcStyles == null) return renamed;
            StyleDefinitionsPart part = dst.StyleDefinitionsPart ?? dst.AddNewPart<StyleDefinitionsPart>();
            if (part.Styles == null) part.Styles = new Styles();
            List<Style> existing = part.Styles.Elements<Style>().ToList();
            foreach (Style style in srcStyles.Elements<Style>())
            {
                Style same = existing.FirstOrDefault(s => s.StyleId?.Value == style.StyleId?.Value);
                if (same != null && same.OuterXml == style.OuterXml) continue;
                Style copy = (Style)style.CloneNode(true);
                if (same != null)
                {
                    copy.StyleId = style.StyleId.Value + "_0";
                    if (copy.StyleName != null) copy.StyleName.Val = copy.StyleName.Val + "_0";
                    copy.Default = null;
                    renamed[style.StyleId.Value] = copy.StyleId.Value;
                }
                part.Styles.Append(copy);
            }
            return renamed;
        }
    }
}
