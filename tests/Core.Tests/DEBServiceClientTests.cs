using System.Runtime.InteropServices;
using Xunit;

namespace Core.Tests
{
    public class DEBServiceClientTests
    {
        [DllImport("libc")]
        static extern int getsid(int pid);

        /// <summary>
        /// The cloud job context (042 CloudContext.GetServiceClient) builds its DEB client from the endpoint "pipes" of
        /// the program that runs the action, plus the session id; the DEB simulator (002) hosts the service there.
        /// Mono opens no named-pipe client, so the calls themselves are followed through the code.
        /// </summary>
        [Fact]
        public void TheProgramsThatRunActionsMeetTheSimulatorsHost()
        {
            string host = InProgram.Open("RenneVo.Cloud.Simulator.exe").Host("RenneVo.Cloud.Simulator.exe", "RenneVo.DEB.DesktopServices.DEBServiceHost", "_host");

            Assert.StartsWith("NetNamedPipeBinding net.pipe://localhost/DEBService/" + getsid(0) + " IDEBService http://tempuri.org/ ", host);
            foreach (string program in new[] { "RenneVo.Commander.exe", "RenneVo.ActionEditor.exe", "RenneVo.BlockEditor.exe" })
                Assert.Equal(host, InProgram.Open(program).ConfiguredClient("RenneVo.Core.dll", "RenneVo.Core.DEBService.DEBServiceClient", "pipes", getsid(0).ToString()));
        }
    }
}
