/*
 * Hosts AbortService on a named pipe whose address is specific to the current session. Start first
 * builds a host only to read the address of the first endpoint in its description, appends the
 * session ID, then builds the real host at that address with an IAbortService pipe endpoint and a
 * metadata endpoint. Stop closes it and clears the field so that Start can run again. Errors in
 * both are swallowed.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using RenneVo.Core;

namespace RenneVo.Commander.Services
{
    public static class AbortServiceHost
    {
        /// <summary>
        /// Null means not started, or stopped; Start does nothing while it is set.
        /// </summary>
        private static ServiceHost _actionhost;

        public static void Start()
        {
            try
            {
                if (_actionhost == null)
                {
                    _actionhost = new ServiceHost(typeof(AbortService));
                    // The session ID is appended to the base address, so each session gets its own
                    // pipe address.
                    Uri adminBaseAddress = new Uri(_actionhost.Description.Endpoints[0].Address.ToString() + Utility.GetSessionID());
                    _actionhost = new ServiceHost(typeof(AbortService),
                           adminBaseAddress);
                    
                    _actionhost.AddServiceEndpoint(typeof(IAbortService), new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport), adminBaseAddress);
                    
                    _actionhost.AddServiceEndpoint("IMetadataExchange", MetadataExchangeBindings.CreateMexNamedPipeBinding(), adminBaseAddress + "/mex");

                    // Drops the first endpoint in the description and names whichever is now first
                    // "pipes" before opening.
                    _actionhost.Description.Endpoints.RemoveAt(0);
                    _actionhost.Description.Endpoints[0].Name = "pipes";
                    _actionhost.Open();
                }
            }
            catch
            {
            }
        }

        public static void Stop()
        {
            try
            {
                if (_actionhost != null)
                {
                    _actionhost.Close();
                    _actionhost = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
