using System;
using System.Drawing;
using System.IO;
using System.Linq;
using RenneVo.DMS.Service.Plugins.OCR;
using RenneVo.SCARCommon;
using Xunit;

namespace DMS.Tests
{
    public class OcrServiceTests
    {
        private static readonly Rectangle Region = new Rectangle(100, 200, 520, 70);

        static OcrServiceTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dms-tests-data");
            Directory.CreateDirectory(folder);
            Utility.DataFolder = folder;
        }

        internal static Bitmap Render(string text, float size = 16)
        {
            var bmp = new Bitmap(Region.Width, Region.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font("DejaVu Sans", size, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                if (text != null)
                    g.DrawString(text, font, Brushes.Black, 10, 20);
            }
            return bmp;
        }

        private static RenneVo.Common.OCRResult Recognize(OCRService service, string text, Action<OCRInfo> setup = null, float size = 16)
        {
            ScreenSnap snap = CacheManager.GetInstance().AddBitmap(Render(text, size), Region, TimeSpan.FromMinutes(1), null);
            var info = new OCRInfo();
            setup?.Invoke(info);
            return service.RecognizeForOCRResult(Region, snap, info);
        }

        [Fact]
        public void RecognizesRenderedLineWithWordBoxesAndConfidence()
        {
            var result = Recognize(new OCRService(), "Invoice 12345 Total");
            Assert.True(result.Success, result.Message);
            Assert.Contains("Invoice 12345 Total", result.Value);
            Assert.True(result.AverageConfidence > 60, "confidence " + result.AverageConfidence);
            var first = RenneVo.Common.Utility.XMLToBlocks(result.MetaData).First();
            Assert.Equal("Invoice", first.Text);
            Assert.True(Region.Contains(first.Location), "word box in screen coordinates: " + first.Location);
        }

        [Fact]
        public void BlobFilterTurnedOffAfterACallWithItOnKeepsTheBigLetters()
        {
            var service = new OCRService();
            Recognize(service, "Customer Oslo Norway", null, 40);
            var result = Recognize(service, "Customer Oslo Norway", i => i.UseBlobFilter = false, 40);
            Assert.Equal("Customer Oslo Norway", result.Value.Trim());
        }

        [Fact]
        public void ConfidenceRecheckReplacesLowConfidenceCharacters()
        {
            var result = Recognize(new OCRService(), "Invoice 12345", i => { i.Confidencelevel = 100; i.Replacement = (int)ReplacementType.QuestionMark; });
            Assert.Equal(new string('?', 12), result.Value);
        }

        [Fact]
        public void ExcludeZoneRemovesTheWordsItCovers()
        {
            var result = Recognize(new OCRService(), "Invoice 12345 Total", i => i.ExcludeZones.Add(new Rectangle(0, 0, 70, Region.Height)));
            Assert.True(result.Success, result.Message);
            Assert.DoesNotContain("Invoice", result.Value);
            Assert.Contains("12345 Total", result.Value);
        }

        [Fact]
        public void RegionWithoutTextGivesEmptyResult()
        {
            var result = Recognize(new OCRService(), null);
            Assert.False(result.Success);
            Assert.Equal(string.Empty, result.Value);
        }

        [Fact]
        public void LocateRegExGivesTheScreenRectangleOfEachMatch()
        {
            ScreenSnap snap = CacheManager.GetInstance().AddBitmap(Render("Invoice 12345 Total"), Region, TimeSpan.FromMinutes(1), null);
            Rectangle[] found = new OCRService().LocateRegEx(Region, snap, new OCRInfo(), @"\d+");
            Assert.NotNull(found);
            Rectangle hit = Assert.Single(found);
            Assert.True(Region.Contains(hit), hit.ToString());
            Assert.InRange(hit.X, Region.X + 60, Region.X + 110);
        }

        [Fact]
        public void AsyncLocateAndRecognizeWorkAsTheFirstCallOfTheService()
        {
            // Another service's call leaves the default engine holding the rendered line at Region.
            ScreenSnap snap = CacheManager.GetInstance().AddBitmap(Render("Invoice 12345 Total"), Region, TimeSpan.FromMinutes(1), null);
            new OCRService().LocateRegEx(Region, snap, new OCRInfo(), @"\d+");
            var service = new OCRService();
            Assert.Contains("Invoice 12345 Total", service.EndRecognize(service.BeginRecognize(Region, null, null)).Value);
            service = new OCRService();
            Assert.Single(service.EndLocate(service.BeginLocate(Region, @"\d+", null, null)));
        }
    }
}
