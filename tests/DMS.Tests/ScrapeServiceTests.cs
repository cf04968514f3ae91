using System;
using System.Drawing;
using System.ServiceModel;
using RenneVo.Common;
using RenneVo.Common.TextScraper;
using RenneVo.DMS.Service.Plugins.Accessibility;
using RenneVo.DMS.Service.Plugins.TextScraper;
using Xunit;

namespace DMS.Tests
{
    public class ScrapeServiceTests
    {
        [Fact]
        public void TextScrapeRunsUpToTheTextHookAndAnswersWithTheHookFault()
        {
            var service = new TextScraperService();
            service.SetConfiguration(RedrawWindowType.TryAll);
            var fault = Assert.Throws<FaultException<TextResult>>(() => service.ScrapeText(new Rectangle(10, 10, 200, 40)));
            Assert.False(fault.Detail.Success);
            Assert.Contains("failed in installing hook", fault.Detail.Message);
        }

        [Fact]
        public void AccessibilityScrapeRunsUpToTheDesktopCalls()
        {
            var service = new AccessibilityService();
            service.SetAccessibilityConfiguration(new AccessibilityConfiguration { ControlScrapes = new ControlScrape[0] });
            var e = Record.Exception(() => service.ScrapeText(new Rectangle(10, 10, 200, 40)));
            Assert.True(e is DllNotFoundException || e is EntryPointNotFoundException, e?.ToString());
            Assert.Null(service.ScrapeAndFindText(new Rectangle(10, 10, 200, 40), "OK"));
        }
    }
}
