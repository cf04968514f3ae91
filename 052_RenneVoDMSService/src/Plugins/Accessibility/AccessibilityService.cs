/*
 * Exposes UI Automation text scraping to WCF clients as one shared service instance and forwards
 * the host's log messages to clients that subscribed over their duplex callback channel. The
 * constructor sets up the shared log, subscribes its diagnostic and callback sinks, and hooks the
 * callback sink's event to OnSendLog. Subscribe and UnSubscribe edit a dictionary of callback
 * channels under one lock, and OnSendLog walks the same dictionary under that lock, dropping
 * channels it cannot use. Every scrape call goes through the current UIAutomation object, which
 * SetAccessibilityConfiguration replaces.
 */
using RenneVo.Common;
using RenneVo.Common.Logger;
using RenneVo.DMS.Accessibility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Drawing;

using RenneVo.DMS.Service;
using RenneVo.DMS.Service.Log;
namespace RenneVo.DMS.Service.Plugins.Accessibility
{
    /// <summary>
    /// With a single instance, every client session shares these fields, which is why the
    /// subscriber dictionary is guarded by _subcriberLock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class AccessibilityService : IAccessibilityService
    {
        private UIAutomation _uiAutomation;
        private object _subcriberLock = new object();
        /// <summary>
        /// Maps each subscriber to the callback channel captured when it subscribed; OnSendLog
        /// sends each forwarded log message to all of them.
        /// </summary>
        private Dictionary<Subscriber, IEventNotificationCallback> _subscribers = new Dictionary<Subscriber, IEventNotificationCallback>();

        public AccessibilityService()
        {
            _uiAutomation = new UIAutomation();
            //Init Log
            LogHelper.InitLog(LogType.Diagnostic | LogType.Callback);

            LogHelper.SubcribeLog(LogType.Diagnostic, MessageType.All);
            LogHelper.SubcribeLog(LogType.Callback, MessageType.All);

            // OnSendLog is attached only when the callback sink is a CallBackLogger; otherwise no
            // log messages reach the clients.
            var callBackLog = LogHelper.GetSubcribeLog(LogType.Callback) as CallBackLogger;
            if (callBackLog != null)
                callBackLog.OnReceiveLog += OnSendLog;
        }

        /// <summary>
        /// Exceptions from Recognize are not caught here, unlike in the two ScrapeAndFind methods,
        /// so they reach the caller.
        /// </summary>
        public TextResult ScrapeText(Rectangle screenCoordinate)
        {            
            return _uiAutomation.Recognize(screenCoordinate);
        }

        public TextResult ScrapeTextWithControlTypes(Rectangle screenCoordinate, string[] controlTypes)
        {
            return _uiAutomation.Recognize(screenCoordinate, controlTypes);
        }
            
        public TextResult ScrapeAndFindRegex(Rectangle screenCoordinate, string targetRegex)
        {
            try
            {
                // IntPtr.Zero is passed as the first argument; a failure is logged with its stack
                // trace and the client gets null rather than a fault.
                return _uiAutomation.ScrapeAndFindRegex(IntPtr.Zero, screenCoordinate, targetRegex);
            }
            catch (Exception e)
            {
                LogHelper.Logger.TraceError(e.Message + "\r\n" + e.StackTrace);
                return null;
            }
        }

        public TextResult ScrapeAndFindText(Rectangle screenCoordinate, string searchText)
        {
            try
            {
                return _uiAutomation.ScrapeAndFindText(screenCoordinate, searchText);
            }
            catch (Exception e)
            {
                LogHelper.Logger.TraceError(e.Message + "\r\n" + e.StackTrace);
                return null;
            }
        }

        public void SetAccessibilityConfiguration(AccessibilityConfiguration config)
        {
            // Later scrapes from every client use the new configuration, since the service
            // instance is shared.
            _uiAutomation = new UIAutomation(config);
        }

        public void CloseService()
        {
        }
        public void Ping()
        {
            LogHelper.Logger.TraceDebug("----------Client pings");
        }
        public void SetClientProcessID(int processID)
        {
            ClientMonitor.Instance.AddClientProcessId(processID);
        }

        public void Subscribe(Guid subID)
        {
            // The channel is read from the current operation context, so this has to run inside a
            // call on a duplex session.
            var subscriber = OperationContext.Current.GetCallbackChannel<IEventNotificationCallback>();
            lock (_subcriberLock)
            {                
                var sub = new Subscriber() { SubID = subID };
                // If an equal key is already present, the channel stored first is kept and the new
                // one is dropped.
                if (!_subscribers.ContainsKey(sub))
                {
                    _subscribers.Add(sub, subscriber);
                }
            }
        }

        public void UnSubscribe(Guid subID)
        {
            lock (_subcriberLock)
            {                
                // Matches on SubID alone and removes at most one entry; an unknown id does
                // nothing.
                var subscriber = _subscribers.Keys.Where(c => c.SubID == subID);
                if (subscriber.Count() > 0)
                {
                    _subscribers.Remove(subscriber.First());
                }
            }
        }

        public void EnableLog(MessageType types)
        {
            // These change the shared sinks, so enabling or disabling types changes what every
            // subscriber receives, not only the caller.
            LogHelper.SubcribeLog(RenneVo.Common.Logger.LogType.Callback, types);
            LogHelper.SubcribeLog(RenneVo.Common.Logger.LogType.Diagnostic, types);
        }

        public void DisableLog(MessageType types)
        {
            LogHelper.UnSubcribeLog(RenneVo.Common.Logger.LogType.Callback, types);
            LogHelper.UnSubcribeLog(RenneVo.Common.Logger.LogType.Diagnostic, types);
        }

        #region Private Methods
        private void OnSendLog(object sender, LogEventArgs e)
        {
            lock (_subcriberLock)
            {
                // Removal waits until the loop ends because changing a Dictionary while
                // enumerating it throws InvalidOperationException.
                List<Subscriber> tobeDeleted = new List<Subscriber>();
                foreach (var kvp in _subscribers)
                {
                    Subscriber sub = kvp.Key;
                    IEventNotificationCallback callback = kvp.Value;
                    // Only open channels are called. The one-way callback avoids waiting for a
                    // client reply; a send that throws marks the subscriber for removal.
                    if (((ICommunicationObject)callback).State == CommunicationState.Opened)
                    {
                        try
                        {
                            callback.OnSendLog(e.Type, e.Message);
                        }
                        catch (Exception)
                        {
                            tobeDeleted.Add(sub);
                        }
                    }
                    else
                    {
                        tobeDeleted.Add(sub);
                    }
                    
                }

                if (tobeDeleted.Count > 0)
                {
                    foreach (var sub in tobeDeleted)
                    {
                        _subscribers.Remove(sub);
                    }
                }
            }
        }
        #endregion
    }
}
