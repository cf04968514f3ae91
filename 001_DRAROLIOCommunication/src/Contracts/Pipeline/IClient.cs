using System;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Connects to a host. The disconnect handler is called when an established connection drops.
    /// </summary>
    public interface IClient : IDisposable
    {
        /// <returns>True once connected; false when every attempt failed.</returns>
        Task<bool> ConnectToHostAsync(int numberOfAttempts = 6, Action<DisconnectEventInfo> disconnectHandler = null);
    }
}
