using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RenneVo.Common;
using RenneVo.SCARCommon;
using Xunit;

namespace Common.Tests
{
    public class ScarDataTests
    {
        [Fact]
        public void WordBlocksFromOcrWordsBecomeTextResultBlocksWithPositions()
        {
            // The OCR wrapper serializes its words this way (TesseractOCR.BlocksToXml).
            var words = new[]
            {
                new WordBlock { Text = "Total", Confidence = 91f, Location = new RECT { Left = 10, Top = 20, Right = 60, Bottom = 32 }, Chars = new Character[0] },
                new WordBlock { Text = "42.00", Confidence = 88f, Location = new RECT { Left = 70, Top = 20, Right = 115, Bottom = 32 }, Chars = new Character[0] },
            };
            var serializer = new XmlSerializer(typeof(WordBlocks), new[] { typeof(WordBlock), typeof(RECT), typeof(Character) });
            var writer = new StringWriter();
            serializer.Serialize(writer, new WordBlocks { Blocks = words });

            var result = new TextResult { MetaData = writer.ToString() };

            Assert.Equal(new[] { "Total", "42.00" }, result.Blocks.Select(b => b.Text).ToArray());
            Assert.Equal(new[] { new Rectangle(10, 20, 50, 12), new Rectangle(70, 20, 45, 12) }, result.Blocks.Select(b => b.Location).ToArray());
            Assert.Equal(new[] { 6 }, RenneVo.Common.Utility.AllIndexesOf(string.Join(" ", result.Blocks.Select(b => b.Text)), "42"));

            var back = (WordBlocks)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(45, back.Blocks[1].Location.Width);
            Assert.Equal(115, back.Blocks[1].Location.Right);

            var rebuilt = new TextResult { Blocks = result.Blocks };
            Assert.Equal(result.Blocks.Select(b => b.ToString()), new TextResult { MetaData = rebuilt.MetaData }.Blocks.Select(b => b.ToString()));
        }

        [Fact]
        public void OcrSettingsRoundTripThroughTheirSerializer()
        {
            // OCRInfo creates <TessdataPath>\screenshots\ on construction.
            string root = Path.Combine(Path.GetTempPath(), "scartest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            RenneVo.SCARCommon.Utility.DataFolder = Path.Combine(root, "data");
            var info = new OCRInfo
            {
                ZoomFactor = 2.0,
                ThresHold = 128,
                UseInvert = true,
                SpaceHint = "1.5",
                WhiteList = "0123456789.",
                PlausibleHint = true,
                SelectedColors = new List<Color> { Color.FromArgb(255, 10, 20, 30) },
                ExcludeZones = new List<Rectangle> { new Rectangle(1, 2, 3, 4) },
                RecheckParas = new List<RecheckParameter>
                {
                    new RecheckParameter { Type = RecheckType.LowConfidence, Value = "60", ExtraValue = "?" },
                    new RecheckParameter { Type = RecheckType.Character, Value = "0" },
                },
            };
            // The editor's serializer (Serializer.ScarInfoSerializer).
            var serializer = new XmlSerializer(typeof(OCRInfo), new[] { typeof(OCRInfo), typeof(TessVar), typeof(ScreenSnap) });
            var writer = new StringWriter();
            serializer.Serialize(writer, info);

            var back = (OCRInfo)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(2.0, back.ZoomFactor);
            Assert.Equal(128, back.ThresHold);
            Assert.True(back.UseInvert);
            Assert.Equal(1.5, double.Parse(back.SpaceHint));
            Assert.Equal("0123456789.", back.WhiteList);
            Assert.True(back.PlausibleHint);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), back.SelectedColors.Single().ToArgb());
            Assert.Equal(new Rectangle(1, 2, 3, 4), back.ExcludeZones.Single());
            Assert.Equal(new[] { RecheckType.LowConfidence, RecheckType.Character }, back.RecheckParas.Select(p => p.Type).ToArray());
            Assert.Equal("?", back.RecheckParas[0].ExtraValue);
            Directory.Delete(root, true);
        }

        [Fact]
        public void OcrSettingsWithTheSpaceHintRemovedLoadWithoutIt()
        {
            string root = Path.Combine(Path.GetTempPath(), "scartest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            RenneVo.SCARCommon.Utility.DataFolder = Path.Combine(root, "data");
            var info = new OCRInfo { SpaceHint = null, WhiteList = "0123456789" };
            var serializer = new XmlSerializer(typeof(OCRInfo), new[] { typeof(OCRInfo), typeof(TessVar), typeof(ScreenSnap) });
            var writer = new StringWriter();
            serializer.Serialize(writer, info);

            var back = (OCRInfo)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Null(back.SpaceHint);
            Assert.Equal(new[] { OCRInfo.VAR_WHITELIST }, back.TessVars.Select(v => v.Name).ToArray());
            Directory.Delete(root, true);
        }

        [Fact]
        public void RecheckParametersCrossTheServiceBoundary()
        {
            var parameters = new[] { new RecheckParameter { Type = RecheckType.ConfidenceLevelUnder, Value = "60", ExtraValue = "?" } };
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(RecheckParameter[]));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, parameters);
            stream.Position = 0;

            var back = (RecheckParameter[])serializer.ReadObject(stream);

            Assert.Equal(RecheckType.LowConfidence, back[0].Type);
            Assert.Equal("?", back[0].ExtraValue);
        }
    }
}
