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
    }
}
