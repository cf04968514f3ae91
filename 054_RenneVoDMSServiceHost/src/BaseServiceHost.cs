/*
 * Wraps a WCF ServiceHost that exposes one contract over a named pipe, with the address, contract
 * and implementation supplied by derived classes through overridable properties. The constructor
 * builds the host, makes sure metadata and debug behaviors are present and adds a single endpoint.
 * Open, OpenAsync and Close then act on that host. Any communication failure is logged, the host
 * is aborted and its reference dropped, and the exception is rethrown; after that, Open returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using RenneVo.Common;
using RenneVo.DMS.Service.Log;

namespace RenneVo.DMS.ServiceHost
{
    abstract class BaseServiceHost
    {
        /// <summary>
        /// Set in the constructor and reset to null whenever a failure in the constructor, Open or
        /// Close aborts it.
        /// </summary>
        private System.ServiceModel.ServiceHost _selfHost;

        public virtual string Uri { get; protected set; }

        public virtual Type ServiceContract { get; protected set; }

        public virtual Type ServiceType { get; protected set; }

        /// <summary>
        /// Reads the virtual Uri, ServiceType and ServiceContract while the base is still
        /// constructing, so derived overrides must not depend on state set in a derived
        /// constructor; the shown overrides return constants.
        /// </summary>
        public BaseServiceHost()
        {
            try
            {
                List<Uri> baseAddresses = new List<Uri>();
                // The base address is per session, e.g. Uri plus session 3 gives
                // ".../RenneVo.DMS.AccessibilityService3/", so hosts in different sessions do not
                // collide.
                baseAddresses.Add(new Uri(string.Format(@"{0}{1}/", Uri, Utility.GetSessionID())));
                _selfHost = new System.ServiceModel.ServiceHost(ServiceType, baseAddresses.ToArray());
                ServiceMetadataBehavior serviceMetadataBehavior = _selfHost.Description.Behaviors.Find <ServiceMetadataBehavior>();
                if (serviceMetadataBehavior == null)
                {
                    serviceMetadataBehavior = new ServiceMetadataBehavior();
                    _selfHost.Description.Behaviors.Add(serviceMetadataBehavior);
                }
                ServiceDebugBehavior debug = _selfHost.Description.Behaviors.Find<ServiceDebugBehavior>();
                if (debug == null)
                {
                    debug = new ServiceDebugBehavior();
                    _selfHost.Description.Behaviors.Add(debug);
                }
                // Faults sent to clients carry exception details from the service.
                debug.IncludeExceptionDetailInFaults = true;
                debug.HttpHelpPageEnabled = true;

                AddServiceEndpoint(Utility.GetSessionID());
            }
            catch (CommunicationException communicationException)
            {
                LogHelper.Logger.TraceError(string.Format("Error when creating service {0}: {1}", ServiceType.Name, communicationException.Message));
                _selfHost.Abort();
                _selfHost = null;
                throw communicationException;
            }
        }

        /// <summary>
        /// Adds one endpoint whose address is the session number relative to the base address; for
        /// example, session 3 gives ".../RenneVo.DMS.AccessibilityService3/3". Being virtual, it
        /// lets a derived host choose another binding or address.
        /// </summary>
        protected virtual void AddServiceEndpoint(int sessionId)
        {
            // Message and buffer limits are raised to Int32.MaxValue so large payloads are not
            // rejected; only nesting depth stays at 32, and at most 10 connections are accepted.
            var poolBinding = new NetNamedPipeBinding
            {
                CloseTimeout = new TimeSpan(0, 5, 0),
                OpenTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 10, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                MaxBufferPoolSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                MaxConnections = 10,
                MaxReceivedMessageSize = Int32.MaxValue,
            };

            poolBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            poolBinding.ReaderQuotas.MaxDepth = 32;
            poolBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            poolBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            poolBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;

            _selfHost.AddServiceEndpoint(ServiceContract, poolBinding, sessionId.ToString());
            LogHelper.Logger.TraceDebug(string.Format("_selfHost.AddServiceEndpoint {0} {1}", ServiceContract.ToString(), sessionId));
        }

        /// <summary>
        /// Returns true after a successful open and false when no host exists, as after an earlier
        /// failure; a CommunicationException is rethrown after the host is aborted.
        /// </summary>
        public bool Open()
        {
            var opened = false;
            if (_selfHost != null)
            {
                try
                {
                    _selfHost.Open();
                    LogHelper.Logger.TraceInfo("Service is started");
                    opened = true;
                }
                catch (CommunicationException communicationException)
                {
                    LogHelper.Logger.TraceError(string.Format("Error when opening service {0}: {1}", ServiceType.Name, communicationException.Message));
                    _selfHost.Abort();
                    _selfHost = null;
                    throw communicationException;
                }
            }
            else
            {
                return false;
            }
            return opened;
        }

        public Task<bool> OpenAsync()
        {
            // Runs Open on a thread-pool thread, so a rethrown exception faults the returned task
            // instead of reaching the caller directly.
            return Task.Run(() =>
            {
                return Open();
            });
        }

        /// <summary>
        /// Does nothing when there is no host.
        /// </summary>
        public void Close()
        {
            if (_selfHost != null)
            {
                try
                {
                        _selfHost.Close();
                        LogHelper.Logger.TraceInfo("Service is closed");
                }
                catch (CommunicationException communicationException)
                {
                    LogHelper.Logger.TraceError(string.Format("Error when closing service {0}: {1}", ServiceType.Name, communicationException.Message));
                    Console.WriteLine("An exception occurred: {0}", communicationException.Message);
                    _selfHost.Abort();
                    _selfHost = null;
                    throw communicationException;
                }
            }
        }

    }
}
