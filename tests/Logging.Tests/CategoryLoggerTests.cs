using System;
using System.IO;
using System.Windows.Forms;
using RenneVo.Logging;
using Xunit;

namespace Logging.Tests
{
    public class CategoryLoggerTests
    {
        [Fact]
        public void ChosenCategoriesGoToTheDayFile()
        {
            var tag = Guid.NewGuid().ToString("N");
            Logger.DebugOptions = "ActionEngine,ScrapeText";
            Logger.Log("ActionEngine", "started " + tag);
            Logger.Log("Hilighter", "skipped " + tag);
            Logger.Log("scrapetext", () => "NodeLink:01 " + tag);
            Logger.DebugOptions = "Hilighter controlkey";
            Logger.Log("Hilighter", "no ctrl " + tag);
            Logger.AlwaysLogError("failed " + tag);

            var file = Application.UserAppDataPath + @"\Log-" + DateTime.UtcNow.ToString("yyyy-MM-dd") + @".txt";
            var text = File.ReadAllText(file);
            Assert.Contains("[ActionEngine] started " + tag, text);
            Assert.Contains("[scrapetext] NodeLink:01 " + tag, text);
            Assert.Contains("Error failed " + tag, text);
            Assert.DoesNotContain("skipped " + tag, text);
            Assert.DoesNotContain("no ctrl " + tag, text);
        }
    }
}
