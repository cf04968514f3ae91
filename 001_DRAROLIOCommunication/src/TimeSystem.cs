/*
 * Queries an NTP server over UDP for the current time, falling back to the local UTC clock when
 * name resolution, the 3-second receive timeout, or any other step throws.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace DRAROLIO.Communication
{
    public class TimeSystem
    {
        public static DateTime GetNetworkTimeOrLocal(string timeserverName = "time.google.com")
        {
            try
            {
                byte[] ntpData = new byte[48];
                ntpData[0] = 0x1B;
                // Only IPv4 addresses are used because the socket is created for InterNetwork;
                // First throws when the host has none, which triggers the fallback.
                IPAddress addr = Dns.GetHostEntry(timeserverName).AddressList
                                  .Where(a => a.AddressFamily == AddressFamily.InterNetwork).First();
                IPEndPoint ipEndPoint = new IPEndPoint(addr, 123);
                Socket socket = new Socket(AddressFamily.InterNetwork,
                                 SocketType.Dgram, ProtocolType.Udp);
                socket.ReceiveTimeout = (int)TimeSpan.FromSeconds(3).TotalMilliseconds;
                socket.Connect(ipEndPoint);
                socket.Send(ntpData);
                socket.Receive(ntpData);
                socket.Close();
                // Bytes 40 to 43 hold whole seconds since 1900 and bytes 44 to 47 a fraction of
                // 2^32; for example a fraction of 0x80000000 adds 500 ms.
                ulong intPart = (ulong)ntpData[40] << 24 | (ulong)ntpData[41] << 16 | (ulong)ntpData[42] << 8 | (ulong)ntpData[43];
                ulong fractPart = (ulong)ntpData[44] << 24 | (ulong)ntpData[45] << 16 | (ulong)ntpData[46] << 8 | (ulong)ntpData[47];
                var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);
                var serverTime = (new DateTime(1900, 1, 1)).AddMilliseconds((long)milliseconds);
                return serverTime;
            }
            catch
            {
                return DateTime.UtcNow;
            }
        }
    }
}
