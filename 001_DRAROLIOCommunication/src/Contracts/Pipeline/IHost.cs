using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Hosts other applications to connect to this host and sends and or receives data with the hosted application(s).
    /// </summary>
    public interface IHost : IDisposable
    {
        /// <summary>
        /// Initialises the host sends and / or receives data with the hosted application(s).
        /// </summary>
        /// <returns>A task, representing the lifetime of the underlying pipe.</returns>
        Task BeginHostingAsync();
        /// <summary>
        /// Checks if the host is pending connections and or actively connected to a client.
        /// </summary>
        /// <returns>True if connections are pending or active; otherwise false.</returns>
        bool IsHosting();

        /// <summary>
        /// Gets ID of all active clients on host.
        /// </summary>
        /// <returns>A collection of active client ids.</returns>
        IEnumerable<Guid> GetActiveClientIds();

        /// <summary>
        /// Sets client changed handler for when a client connects to this host.
        /// </summary>
        /// <param name="clientsChanged">Update handler for when active clients change on host.</param>
        void SetClientsChangedHandler(Action<IList<Guid>> clientsChanged);

        /// <summary>
        /// Removes client from list of active client ids.
        /// </summary>
        /// <param name="clientId">Client id to remove.</param>
        /// <returns>True if client id was removed; otherwise false.</returns>
        bool RemoveActiveClient(Guid clientId);
    }
}
