using System;
using System.Drawing;
using System.Drawing.Imaging;
using RenneVo.Imaging;
using Xunit;

namespace Common.Tests
{
    public class ImageSearchTests
    {
        private static Bitmap Noise(int width, int height, int seed)
        {
            var random = new Random(seed);
            var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
            return bitmap;
        }

        [Fact]
        public void FindsTemplateWhereItIsAndNothingForAnAbsentOne()
        {
            using (Bitmap screen = Noise(160, 120, 1))
            using (Bitmap template = screen.Clone(new Rectangle(97, 41, 16, 12), PixelFormat.Format24bppRgb))
            using (Bitmap absent = Noise(16, 12, 2))
            {
                Rectangle[] found = ImageSearch.FindImage(screen, template, Rectangle.Empty, 0.99f, TimeSpan.FromSeconds(20));
                Rectangle[] inZone = ImageSearch.FindImage(screen, template, new Rectangle(80, 30, 50, 40), 0.99f, TimeSpan.FromSeconds(20));
                Rectangle[] outsideZone = ImageSearch.FindImage(screen, template, new Rectangle(0, 0, 60, 60), 0.99f, TimeSpan.FromSeconds(20));
                Rectangle[] notFound = ImageSearch.FindImage(screen, absent, Rectangle.Empty, 0.95f, TimeSpan.FromSeconds(20));

                Assert.Equal(new[] { new Rectangle(97, 41, 16, 12) }, found);
                Assert.Equal(new[] { new Rectangle(97, 41, 16, 12) }, inZone);
                Assert.Empty(outsideZone);
                Assert.Empty(notFound);
            }
        }

        [Fact]
        public void TemplateLargerThanImageFailsTheSearch()
        {
            using (Bitmap screen = Noise(10, 10, 3))
            using (Bitmap template = Noise(20, 20, 4))
            {
                var ex = Assert.Throws<Exception>(() => ImageSearch.FindImage(screen, template, Rectangle.Empty, 0.9f, TimeSpan.FromSeconds(20)));
                Assert.StartsWith("Search failed:", ex.Message);
            }
        }
    }
}
