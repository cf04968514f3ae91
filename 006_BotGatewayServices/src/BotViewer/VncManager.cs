/*
 * Relays commands between this process and a separate VNC proxy over named pipes: requests go out
 * on the proxy's pipe, and replies come back on this process's own pipe and set fields. The
 * private constructor starts listening as soon as Instance is first read, so replies can arrive
 * before any request is sent. Initialize should run before Start, because Start builds its command
 * from the stored relay settings. Start and GetVncServerLoginPassword each clear their reply
 * field, send a request, then poll every 100 ms until the reply handler fills the field or a
 * timeout passes.
 */
using BotGateway.Services.Logger;
using RenneVo.Common;
using System;
using System.Threading;

namespace BotGateway.Services.BotViewer
{
    public class VncManager
    {
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the manager exists, and the
        /// inner test stops two threads that both saw null from each building a manager and opening
        /// a second pipe server.
        /// </summary>
        public static VncManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_sync)
                    {
                        if (_instance == null)
                        {
                            _instance = new VncManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only stores the values; nothing reaches the proxy until Start sends them.
        /// </summary>
        public void Initialize(string relayNamespace, string relayName, string listenerKey)
        {
            _relayNamespace = relayNamespace;
            _relayName = relayName;
            _key = listenerKey;
        }

        public void Start()
        {
            // Cleared before sending so that a connection reply left over from an earlier call
            // cannot end this wait at once.
            _listenerConnected = false;
            
            try{
                // The fields are, in order: namespace, relay name, key name, key, then a fixed
                // tag. If Initialize was never called, string.Format writes the null fields as
                // empty text.
                var sendString = string.Format("{0};{1};{2};{3};klgateway", _relayNamespace, _relayName, _keyName, _key);
                PipeClient pipeclient = new PipeClient();
                // A failed send is logged and swallowed below, so the wait still runs its full six
                // seconds.
                pipeclient.Send(sendString, VNC_SERVER_PIPE_NAME, 1000);
                LogFactory.Current.TraceInfo("Sent command to VNC Proxy");
            }
            catch (Exception ex)
            {
                LogFactory.Current.TraceError("Error in sending VNC Info to VNCProxy.");
                LogFactory.Current.TraceException(ex);
            }

            // Returns after the listener reply or after about 6 seconds, whichever comes first;
            // the method is void, so callers cannot tell which happened.
            DateTime startTime = DateTime.Now;
            TimeSpan waitTimeout = TimeSpan.FromSeconds(6);
            while (DateTime.Now - startTime < waitTimeout)
            {
                if (_listenerConnected)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            // Reset so that the next Start begins from a clean state.
            _listenerConnected = false;
        }

        public string GetVncServerLoginPassword()
        {
            // Cleared so that a password from an earlier request is never returned for this one.
            _vncPassword = string.Empty;

            try{
                PipeClient pipeclient = new PipeClient();
                pipeclient.Send("vncpasswordrequest", VNC_SERVER_PIPE_NAME, 1000);
                LogFactory.Current.TraceInfo("Sent vnc password request to VNCService");
            }
            catch (Exception ex)
            {
                LogFactory.Current.TraceError("Error in sending vnc password request to VNCService");
                LogFactory.Current.TraceException(ex);
            }

            DateTime startTime = DateTime.Now;
            TimeSpan waitTimeout = TimeSpan.FromSeconds(10);
            
            // Gives up after about 10 seconds, so the caller gets an empty string on a timeout or
            // a failed send.
            while (DateTime.Now - startTime < waitTimeout)
            {
                if(!string.IsNullOrEmpty(_vncPassword))
                {
                    break;
                }
                Thread.Sleep(100);
            }

            return _vncPassword;

        }

        public void Close()
        {
            try
            {
                PipeClient pipeclient = new PipeClient();
                pipeclient.Send("Restart", VNC_SERVER_PIPE_NAME, 1000);
            }
            catch (Exception ex)
            {
                LogFactory.Current.TraceException(ex);
            }

        }

        /// <summary>
        /// Runs on the pipe server's PipeMessage event. Only replies that split into exactly two
        /// parts are used: "vncpasswordresponse;abc" stores "abc", while a value containing ';'
        /// splits into more parts and is dropped.
        /// </summary>
        void _pipeServer_PipeMessage(string Reply)
        {
            string[] pipeMessage = Reply.Split(';');
            if (pipeMessage != null)
            {
                if (pipeMessage.Length == 2 && pipeMessage[0] == "vncpasswordresponse")
                {
                    _vncPassword = pipeMessage[1];
                }
                else if (pipeMessage.Length == 2 && pipeMessage[0] == "listenerconnected")
                {
                    // For a connection reply, the second field is ignored; only the flag polled by
                    // Start is set.
                    _listenerConnected = true;
                }
            }
        }

        private static object _sync = new object();
        private string _relayNamespace;
        private string _relayName;
        private string _key;
        private string _vncPassword = string.Empty;
        private string _keyName = "listenPolicy";
        private const string VNC_SERVER_PIPE_NAME = "RenneVo.DEB.VNCProxyServer";
        private const string BOT_PIPE_NAME = "RenneVo.DEB.Bot";
        private static VncManager _instance = null;
        private PipeServer _pipeServer;
        private bool _listenerConnected;

        /// <summary>
        /// The handler is attached before Listen, so that no message received on the bot pipe goes
        /// unhandled.
        /// </summary>
        private VncManager()
        {
            _pipeServer = new PipeServer();
            _pipeServer.PipeMessage += new DelegateMessage(_pipeServer_PipeMessage);
            _pipeServer.Listen(BOT_PIPE_NAME);
        }
    }
}
