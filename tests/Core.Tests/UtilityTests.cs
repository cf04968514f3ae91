using System.Diagnostics;
using System.IO;
using RenneVo.Core;
using Xunit;

namespace Core.Tests
{
    public class UtilityTests
    {
        /// <summary>Run as a program: the file that its command line names, or "none".</summary>
        public static void Main() => System.Console.Write(Utility.GetCommandLineFileName() ?? "none");

        [Fact]
        public void TheCommandLineFileIsTheArgumentAfterTheProgram()
        {
            string exe = typeof(UtilityTests).Assembly.Location, file = Path.GetTempFileName();
            try
            {
                foreach (var run in new[] { ("", "none"), (" " + file, file) })
                    using (var program = Process.Start(new ProcessStartInfo("mono", exe + run.Item1) { UseShellExecute = false, RedirectStandardOutput = true }))
                    {
                        Assert.Equal(run.Item2, program.StandardOutput.ReadToEnd());
                        program.WaitForExit();
                    }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AWildcardURIMatchesItsOtherCharactersAsWritten()
        {
            Assert.True(Utility.CompareURI(@"http://crm/Orders.aspx?id=7", "HTTP://crm/orders.aspx?id=*", true));
            Assert.True(Utility.CompareURI("CRM/Main [2]/Total+Tax", "crm/*[2]/Total+Tax", true));
            Assert.False(Utility.CompareURI("CRM/Main 2/TotalTax", "crm/*[2]/Total+Tax", true));
            Assert.True(Utility.CompareURI("CRM/Main (old)", "CRM/* (old)", true));
        }

        [Fact]
        public void AFilePatternMatchesTheWholeNameWithItsDotsAsWritten()
        {
            Assert.True(Utility.IsFilePatternMatch(@"C:\Out\report.txt", "*.txt", false));
            Assert.False(Utility.IsFilePatternMatch("reportAtxt", "*.txt", false));
            Assert.False(Utility.IsFilePatternMatch("report.txt.bak", "*.txt", false));
            Assert.True(Utility.IsFilePatternMatch("a1.log", "a?.log", false));
        }

        [Fact]
        public void FilesAndFoldersAreWrittenAndDeletedWhole()
        {
            string file = Path.GetTempFileName();
            try
            {
                Utility.SaveStringToFile("1.10.200", file);
                Utility.SaveStringToFile("1.2", file);
                Assert.Equal("1.2", File.ReadAllText(file));
            }
            finally { File.Delete(file); }

            string folder = System.Windows.Forms.Application.UserAppDataPath;
            File.WriteAllText(Path.Combine(folder, "settings.xml"), "<settings />");
            Directory.CreateDirectory(Path.Combine(folder, "cache"));
            Utility.DeleteUserAppDataFolder();
            Assert.False(Directory.Exists(folder));
        }
    }
}
