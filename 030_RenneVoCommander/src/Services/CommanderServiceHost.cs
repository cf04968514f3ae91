/*
 * Hosts CommanderService on a named pipe whose address is specific to the session. It uses the
 * same steps as the abort host: a first host only supplies the address of its first endpoint, and
 * the session ID is appended to it. A second host at that address gets the ICommanderService pipe
 * endpoint and a metadata endpoint and is opened. Stop closes it and clears the field. Exceptions
 * from both are swallowed, so a failed start leaves only the null field as a sign.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using RenneVo.Core;

namespace RenneVo.Commander.Services
{
    public static class CommanderServiceHost
    {
        private static ServiceHost _actionhost = null;

        public static void Start()
        {
            try
            {
                if (_actionhost == null)
                {
                    _actionhost = new ServiceHost(typeof(CommanderService));
                    // The session ID is appended to the base address, so each session gets its own
                    // pipe address.
                    Uri adminBaseAddress = new Uri(_actionhost.Description.Endpoints[0].Address.ToString() + Utility.GetSessionID());
                    _actionhost = new ServiceHost(typeof(CommanderService),
                           adminBaseAddress);
                    
                    _actionhost.AddServiceEndpoint(typeof(ICommanderService), new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport), adminBaseAddress);
                    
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
