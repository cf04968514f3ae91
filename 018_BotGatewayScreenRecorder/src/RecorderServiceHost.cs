/*
 * Hosts the single RecorderService on named pipes. Start builds, once, a service endpoint whose
 * address ends in Utility.GetSessionID, plus a metadata exchange endpoint at a fixed address, and
 * opens the host. Stop closes the host and clears it so Start can build a new one.
 */
using BotGateway.Common;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace BotGateway.ScreenRecorder
{
    public class RecorderServiceHost
    {
        /// <summary>
        /// One host per process; null means it is not started or has been stopped.
        /// </summary>
        private static ServiceHost _host;

        public static void Start()
        {
            if (_host == null)
            {
                Uri baseAddress = new Uri("net.pipe://localhost/RecorderService/mex");
                // This is a net.pipe address, so hosts with different session IDs listen on
                // different pipes.
                Uri tcpBaseAddress = new Uri("net.pipe://localhost/RecorderService/" + Utility.GetSessionID());

                Uri[] baseAddresses = { tcpBaseAddress };

                // Transport mode secures the pipe channel itself.
                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                binding.CloseTimeout = new TimeSpan(0, 5, 0);
                binding.OpenTimeout = new TimeSpan(0, 5, 0);
                // The channel may wait up to 10 minutes for the next message; open, close and send
                // each get 5 minutes.
                binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                binding.SendTimeout = new TimeSpan(0, 5, 0);

                // The size quotas are raised to Int32.MaxValue so large messages are not rejected,
                // while nesting depth stays at 32 and at most 10 connections are allowed.
                binding.MaxBufferPoolSize = Int32.MaxValue;
                binding.MaxBufferSize = Int32.MaxValue;
                binding.MaxConnections = 10;
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                binding.ReaderQuotas.MaxDepth = 32;
                binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;

                _host = new ServiceHost(typeof(RecorderService), baseAddresses);
                _host.AddServiceEndpoint(typeof(IRecorderService), binding, tcpBaseAddress);

                ServiceMetadataBehavior smb = _host.Description.Behaviors.Find<ServiceMetadataBehavior>();

                // If not, add one
                if (smb == null)
                    smb = new ServiceMetadataBehavior();

                // Exported metadata uses WS-Policy 1.5.
                smb.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;
                _host.Description.Behaviors.Add(smb);

                // Add MEX endpoint
                _host.AddServiceEndpoint(ServiceMetadataBehavior.MexContractName, MetadataExchangeBindings.CreateMexNamedPipeBinding(), baseAddress);

                _host.Open();
            }
        }

        /// <summary>
        /// Errors from Close are ignored, and _host is cleared only after Close succeeds.
        /// </summary>
        public static void Stop()
        {
            try
            {
                if (_host != null)
                {
                    _host.Close();
                    _host = null;
                }
            }
            catch (Exception) { }
        }
    }
}
