/*
 * Runs a loopback-only HTTP server that accepts POST requests from a browser page and passes them
 * to the commander handler. The constructor picks a certificate: the override file from the host
 * configuration, or else an embedded PFX when a fixed host name resolves. If that certificate
 * verifies, the server uses HTTPS on port 9003 with TLS 1.2; otherwise it uses plain HTTP on port
 * 9002. Each POST has its Referer checked against the configured API URL, then is routed by path
 * prefix to the alias-token, list-automations or run-automation handler. The alias-token handler
 * stores its result in AliasTokenResponse.
 */
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Apps.NativeClient.Contracts.Host;
using EVVIVO.Persistence.Contracts;
using Newtonsoft.Json;
using WebSocketSharp.Net;
using WebSocketSharp.Server;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Reflection;
using EVVIVO.Apps.NativeClient.Security;
using EVVIVO.Apps.NativeClient.Contracts.Config;
using System.Web;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using System.Text;
using HttpListenerRequest = WebSocketSharp.Net.HttpListenerRequest;
using HttpListenerResponse = WebSocketSharp.Net.HttpListenerResponse;

namespace EVVIVO.Apps.NativeClient.Host
{
    public class HostCommunication : IDisposable, IHostCommunication
    {
        private readonly ILogger _logger;
        private IHandleCommanderRequest _handleCommanderRequest;
        private ISerializedObjectStore _serializedObjectStore;
        /// <summary>
        /// Created and started in the constructor, and stopped by Dispose.
        /// </summary>
        private HttpServer _httpsv;
        /// <summary>
        /// Set by whichever validateAndSetCertificate overload ran last, even when verification
        /// then fails. It is attached to the server only when it verified.
        /// </summary>
        private X509Certificate2 _cert;
        /// <summary>
        /// Null until the first successful aliastokencallback, and replaced by each later one.
        /// </summary>
        public AppsAliasToken AliasTokenResponse { get; set; }
        /// <summary>
        /// The constructor overwrites this with the executing assembly, which is the one that holds
        /// this class. It is used to find the embedded PFX resource.
        /// </summary>
        private Assembly _assembly = typeof(HostCommunication).Assembly;

        /// <summary>
        /// Sizes the buffer from Length, so the stream must support seeking. It fills the buffer
        /// with a single Read call and closes the stream before returning.
        /// </summary>
        internal static byte[] ReadStream(Stream s)
        {
            int len = (int)s.Length;
            var bytes = new byte[len];
            len = s.Read(bytes, 0, len);
            s.Close();
            return bytes;
        }

        /// <summary>
        /// Treats the fixed host name as usable when DNS returns at least one address. Every
        /// resolved address is logged, and any resolution exception yields false.
        /// </summary>
        private bool isDefaultSSLHostAvailable()
        {
            try
            {
                IPHostEntry ipHostInfo = Dns.GetHostEntry("apphost.example");
                _logger.LogInfo(string.Format("GetHostEntry({0}) returns:", "apphost.example"));
                foreach (IPAddress ipaddress in ipHostInfo.AddressList)
                {
                    _logger.LogInfo(string.Format("    {0}", ipaddress));
                }

                return ipHostInfo.AddressList.Length > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a PFX from disk into _cert and returns whether X509Certificate2.Verify accepts its
        /// chain. A missing file is only logged, and the load is still attempted. A
        /// CryptographicException from the load is logged and the method returns false.
        /// </summary>
        private bool validateAndSetCertificate(string path, string pass)
        {
            _logger.LogInfo(string.Format("Begining EVVIVO.Apps.NativeClient Http Server using SSL certificate at {0}", path));
            if (!File.Exists(path))
            {
                _logger.LogError("Certificate file is not found!");
            }

            try
            {
                _cert =new X509Certificate2(path, pass);
                if (_cert.Verify())
                {
                    _logger.LogInfo("Certificate verified");
                    return true;
                }
            }
            catch(CryptographicException e)
            {
                _logger.LogError(e.ToString());
            }

            _logger.LogError("Invalid certificate or certificate parameters");
            return false;
        }

        /// <summary>
        /// Works like the file overload but loads from in-memory PFX bytes. Any exception type, not
        /// only CryptographicException, is logged and turned into false.
        /// </summary>
        private bool validateAndSetCertificate(byte[] bytes, string pass)
        {
            try
            {
                _logger.LogInfo(string.Format("Begining EVVIVO.Apps.NativeClient Http Server using embedded (default) SSL certificate"));
                _cert = new X509Certificate2(bytes, pass);
                if (_cert.Verify())
                {
                    _logger.LogInfo("Certificate verified");
                    return true;
                }
                
                _logger.LogError("Invalid certificate");
                return false;
            }
            catch (Exception e)
            {
                _logger.LogError(e.ToString());
                return false;
            }
        }

        //utility method for populating the ssl certificate for our web socket server
        private string getDefaultPfxPass()
        {
            // Passes a fixed 48-byte buffer to Encryption.Decrypt and reads the output as UTF-16
            // text to form the embedded PFX password.
            var cipher = new byte[48];
            return Encoding.Unicode.GetString(Encryption.Decrypt(cipher))
                .Replace("\0", ""); //this gets added somewhere but we don't need it		
        }
        
        /// <summary>
        /// Loads the PFX embedded as a manifest resource, gets its password from getDefaultPfxPass,
        /// and verifies it through the byte-array overload.
        /// </summary>
        private bool validateAndSetDefaultCertificate()
        {
            var path = _assembly.GetManifestResourceStream("EVVIVO.Apps.NativeClient.Host.zaltanix_com.pfx");
            var bytes = ReadStream(path);
            var pw = getDefaultPfxPass();
            return validateAndSetCertificate(bytes, pw);
        }
        

        /// <summary>
        /// Certificate choice runs in order. An override path wins when UseSSL is on and the path
        /// is non-empty. Otherwise, with UseSSL on, the embedded certificate is tried only if the
        /// fixed host name resolves. Any failure leaves useSSLCertValid false, and the server falls
        /// back to plain HTTP. The server is started before the constructor returns, so the single
        /// registered instance is already listening once it is resolved.
        /// </summary>
        public HostCommunication(ILogger logger, INativeClientConfiguration config, INativeClientHostConfiguration hostConfig, ISerializedObjectStore serializedObjectStore, IHandleCommanderRequest handleCommanderRequest)
        {
            _logger = logger;
            _serializedObjectStore = serializedObjectStore;
            _handleCommanderRequest = handleCommanderRequest;
            _assembly = Assembly.GetExecutingAssembly();
            bool useSSLCertValid = false;

            // With UseSSL off, neither branch runs: no certificate is loaded and the server runs
            // as plain HTTP on port 9002.
            if (hostConfig.UseSSL && hostConfig.OverrideCertificatePath != null && hostConfig.OverrideCertificatePath != "")
            {
                _logger.LogInfo(string.Format("Begining EVVIVO.Apps.NativeClient Http Server using SSL certificate at {0}", hostConfig.OverrideCertificatePath));
                useSSLCertValid = validateAndSetCertificate(hostConfig.OverrideCertificatePath, hostConfig.OverrideCertificatePass);
            }
            else if (hostConfig.UseSSL)
            {
                if(isDefaultSSLHostAvailable())//if our api endpoint is available then grab and set the default pfx
                {
                    useSSLCertValid = validateAndSetDefaultCertificate();
                    if(useSSLCertValid)
                    {
                        _logger.LogInfo(string.Format("Begining EVVIVO.Apps.NativeClient Http Server using SSL certificate at {0}", "apphost.example"));
                    } else {
                        _logger.LogError("Default SSL certificate is invalid");
                    }
                }
                else //likely no connection, or maybe in dev mode, in thoses cases we should try to note the issue and advise adding the domain to hosts file
                {
                    _logger.LogError(string.Format("Unable to connect to {0}. If you do not have an internet connection, you may need to add the domain to your hosts file with address 127.0.0.1", "apphost.example"));
                }
            }

            // This only logs. The fallback itself comes from useSSLCertValid selecting port 9002
            // and no TLS below.
            if (!useSSLCertValid && hostConfig.UseSSL)
            {
                _logger.LogError("Unable to start Http Server using SSL. Defaulting to unsecured Http Server");
            }

            _httpsv = new HttpServer(IPAddress.Loopback, useSSLCertValid ? 9003 : 9002, useSSLCertValid);
            if (useSSLCertValid)
            {
                // Restricts the handshake to TLS 1.2 and serves the certificate that passed
                // verification.
                _httpsv.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
                _httpsv.SslConfiguration.ServerCertificate = _cert;
            }
            // Only POST is handled. The origin check runs first, so no route sees a request whose
            // Referer fails to match config.ApiUrl. Paths are matched case-insensitively by
            // prefix, so /RunAutomation?x=1 and /runautomationFoo both reach the run handler.
            // Unknown paths and any exception thrown by a handler answer 500.
            _httpsv.OnPost += (sender, e) =>
            {

                try
                {
                    HttpListenerRequest req = e.Request;
                    HttpListenerResponse res = e.Response;

                    var rawUrl = req.RawUrl;


                    //perform origin checking here
                    if (!IsRequestOriginValid(req, config.ApiUrl))
                    {
                        FailRequestUnauthorized(req, res);
                        return;
                    }


                    if (rawUrl.ToLower().StartsWith("/aliastokencallback"))
                    {
                        HandleAliasTokenCallbackRequest(req, res);
                        return;
                    }

                    if (rawUrl.ToLower().StartsWith("/getavailableautomations"))
                    {
                        HandleGetAvailableAutomationsRequest(req, res);
                        return;
                    }

                    if (rawUrl.ToLower().StartsWith("/runautomation"))
                    {
                        HandleRunAutomationRequest(req, res);
                        return;
                    }

                    _logger.LogError("Failing request, invalid path requested");
                    FailRequestInternalError(req, res);
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError("Failing request due to exception: " + ex.ToString());
                    FailRequestInternalError(e.Request, e.Response);
                }

            };
            Start();
        }

        public void Start()
        {
            _httpsv.Start();
        }


        public void Dispose()
        {
            _httpsv.Stop();
        }

        public bool IsRequestOriginValid(HttpListenerRequest req, Uri configUri)
        {
            if (req.UrlReferrer == null || string.IsNullOrEmpty(req.UrlReferrer.Host) || string.IsNullOrEmpty(configUri.AbsoluteUri))
            {
                _logger.LogError("Failing request, request origin or config url is empty");
                return false;
            }

            if (!string.Equals(configUri.AbsoluteUri, req.UrlReferrer.AbsoluteUri, StringComparison.CurrentCultureIgnoreCase))
            {
                _logger.LogError("Failing request from non-whitelisted domain");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Echoes the Referer's scheme, host and port as Access-Control-Allow-Origin so the calling
        /// page can read the 401 status. Without a Referer the header is left out.
        /// </summary>
        private void FailRequestUnauthorized(HttpListenerRequest req, HttpListenerResponse res)
        {
            if (req.UrlReferrer != null)
            {
                res.AppendHeader("Access-Control-Allow-Origin", req.UrlReferrer.GetLeftPart(UriPartial.Authority));
            }
            res.StatusCode = 401;
            res.Close();
        }

        /// <summary>
        /// Same as the 401 helper but sends 500. It is used for unknown paths, bad payloads and
        /// handler exceptions.
        /// </summary>
        private void FailRequestInternalError(HttpListenerRequest req, HttpListenerResponse res)
        {
            if (req.UrlReferrer != null)
            {
                res.AppendHeader("Access-Control-Allow-Origin", req.UrlReferrer.GetLeftPart(UriPartial.Authority));
            }
            res.StatusCode = 500;
            res.Close();
        }

        /// <summary>
        /// The body is URL-decoded and then parsed as JSON. A missing payload or an empty
        /// AliasToken answers 500 and leaves AliasTokenResponse unchanged.
        /// </summary>
        public void HandleAliasTokenCallbackRequest(HttpListenerRequest req, HttpListenerResponse res)
        {
            _logger.LogInfo("Handling aliastokencallback");
            AliasTokenCallbackRequest payloadResponse = null;

            using (StreamReader reader = new StreamReader(req.InputStream))
            {
                payloadResponse = JsonConvert.DeserializeObject<AliasTokenCallbackRequest>(HttpUtility.UrlDecode(reader.ReadToEnd()));
            }

            if (payloadResponse == null || string.IsNullOrEmpty(payloadResponse.AliasToken))
            {
                _logger.LogInfo("Invalid payload for alias token callback request");
                FailRequestInternalError(req, res);
                return;
            }

            // UrlReferrer is non-null here because the POST handler's origin check ran first. The
            // stored token records the Referer's origin and the expiration from the payload.
            var appsAliasToken = new AppsAliasToken()
            {
                AliasToken = payloadResponse.AliasToken,
                AbsoluteUri = req.UrlReferrer.GetLeftPart(UriPartial.Authority),
                AliasExpiration = payloadResponse.Expiration
            };

            AliasTokenResponse = appsAliasToken;

            res.AppendHeader("Access-Control-Allow-Origin", req.UrlReferrer.GetLeftPart(UriPartial.Authority));
            res.StatusCode = 200;
            res.Close();
        }

        /// <summary>
        /// Parses the body with the same URL-decode-then-JSON step, and an empty AutomationKey
        /// answers 500. The whole request object is passed to RunAutomation, and its boolean result
        /// is sent back as the JSON literal true or false.
        /// </summary>
        public void HandleRunAutomationRequest(HttpListenerRequest req, HttpListenerResponse res)
        {
            _logger.LogInfo("Handling runautomation");
            RunAutomationRequest payloadResponse = null;

            using (StreamReader reader = new StreamReader(req.InputStream))
            {
                payloadResponse = JsonConvert.DeserializeObject<RunAutomationRequest>(HttpUtility.UrlDecode(reader.ReadToEnd()));
            }

            if (payloadResponse == null || string.IsNullOrEmpty(payloadResponse.AutomationKey))
            {
                _logger.LogInfo("Invalid payload for runautomation request");
                FailRequestInternalError(req, res);
                return;
            }

            _logger.LogInfo(string.Format("AutomationKey requested: {0}, {1} nameValue Pairs sent", payloadResponse.AutomationKey, payloadResponse.NameValuePairs.Count.ToString()));
            var result = _handleCommanderRequest.RunAutomation(payloadResponse); //api calls
            var jsonResult = Encoding.UTF8.GetBytes(result.ToString().ToLower());//ToString on boolean does not lower case values

            res.AppendHeader("Access-Control-Allow-Origin", req.UrlReferrer.GetLeftPart(UriPartial.Authority));
            res.ContentType = "application/json; charset=utf-8";
            // The length is the byte count of the UTF-8 body that Close writes, so the header
            // matches what is sent.
            res.ContentLength64 = jsonResult.Length;
            res.StatusCode = 200;
            res.Close(jsonResult, true);
        }

        /// <summary>
        /// Ignores the request body. It returns only the RegisteredAttendedAutomations part of the
        /// GetAutomations result, serialized as JSON, with the same origin header and UTF-8 length
        /// handling as runautomation.
        /// </summary>
        public void HandleGetAvailableAutomationsRequest(HttpListenerRequest req, HttpListenerResponse res)
        {
            _logger.LogInfo("Handling getavailableautomations");
            var resp = _handleCommanderRequest.GetAutomations();
            var jsonResp = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resp.RegisteredAttendedAutomations));

            res.AppendHeader("Access-Control-Allow-Origin", req.UrlReferrer.GetLeftPart(UriPartial.Authority));
            res.ContentType = "application/json; charset=utf-8";
            res.ContentLength64 = jsonResp.Length;
            res.StatusCode = 200;
            res.Close(jsonResp, true);
        }
    }
}
