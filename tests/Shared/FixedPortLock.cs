using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Held while a test listens on a fixed port (the attended-bot client's local host on 127.0.0.1:9002, the Salesforce
/// stand-in at the shipped service URL), so that test assemblies running at the same time take turns: only one process
/// at a time can listen on the lock port.
/// </summary>
internal sealed class FixedPortLock : IDisposable
{
    private readonly TcpListener _lock = new TcpListener(IPAddress.Loopback, 9012);

    public FixedPortLock()
    {
        for (var waited = 0; ; waited += 200)
        {
            try
            {
                _lock.Start();
                return;
            }
            catch (SocketException) when (waited < 300000)
            {
                Thread.Sleep(200);
            }
        }
    }

    public void Dispose() => _lock.Stop();
}
