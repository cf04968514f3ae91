using System;
using System.Diagnostics;
using System.Drawing;
using RenneVo.DMS.Service;
using RenneVo.DMS.Service.Plugins.OCR;
using Xunit;

namespace DMS.Tests
{
    public class CacheAndMonitorTests
    {
        [Fact]
        public void CacheDropsTheOldestAndExpiredSnapsAndCropsTheAskedRegion()
        {
            var cache = CacheManager.GetInstance();
            int max = cache.MaxScreenSnaps;
            cache.MaxScreenSnaps = 2;
            try
            {
                var region = new Rectangle(100, 200, 40, 20);
                var marked = new Bitmap(40, 20);
                marked.SetPixel(15, 5, Color.Red);
                var first = cache.AddBitmap(new Bitmap(40, 20), region, TimeSpan.FromMinutes(1), null);
                var second = cache.AddBitmap(marked, region, TimeSpan.FromMinutes(1), null);
                var third = cache.AddBitmap(new Bitmap(40, 20), region, TimeSpan.FromMinutes(1), null);
                Assert.Null(cache.GetCacheBitmap(first));
                Assert.NotNull(cache.GetCacheBitmap(third));

                using (Bitmap part = cache.GetBitmapFromCache(new Rectangle(110, 200, 20, 10), second, null))
                {
                    Assert.Equal(new Size(20, 10), part.Size);
                    Assert.Equal(Color.Red.ToArgb(), part.GetPixel(5, 5).ToArgb());
                }

                var expired = cache.AddBitmap(new Bitmap(40, 20), region, TimeSpan.FromMilliseconds(-1), null);
                Assert.Null(cache.GetBitmapFromCache(expired));
            }
            finally
            {
                cache.MaxScreenSnaps = max;
            }
        }

        [Fact]
        public void ClientMonitorReportsWhenEveryRegisteredClientHasExited()
        {
            Assert.False(ClientMonitor.Instance.CheckClients());
            var client = Process.Start(new ProcessStartInfo("sleep", "0.3") { UseShellExecute = false });
            ClientMonitor.Instance.AddClientProcessId(client.Id);
            Assert.False(ClientMonitor.Instance.CheckClients());
            client.WaitForExit();
            Assert.True(ClientMonitor.Instance.CheckClients());
        }
    }
}
