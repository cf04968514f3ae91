using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using EVVIVO.Apps.NativeClient.Contracts.Config;
using EVVIVO.Apps.NativeClient.Contracts.Host;
using EVVIVO.Apps.NativeClient.Security;
using EVVIVO.Persistence.Contracts;
using Newtonsoft.Json;
using RestSharp;

namespace EVVIVO.Apps.NativeClient.BaseClient
{
    /// <summary>
    /// Sends the API requests and keeps the alias token: the web portal posts it to the local host
    /// after a login, and it is kept encrypted in the settings store.
    /// </summary>
    public class ApiClient : IApiClient
    {
        private static readonly TimeSpan LoginTimeout = TimeSpan.FromMinutes(2);

        private readonly IHostCommunication _hostCommunication;
        private readonly ISerializedObjectStore _serializedObjectStore;
        private readonly ILogger _logger;

        /// <summary>
        /// Taking the host here starts its listener, so that the portal can deliver the token.
        /// </summary>
        public ApiClient(INativeClientConfiguration config, IHostCommunication hostCommunication,
            ISerializedObjectStore serializedObjectStore, ILogger logger)
        {
            RestClient = new RestClient(config.ApiUrl);
            _hostCommunication = hostCommunication;
            _serializedObjectStore = serializedObjectStore;
            _logger = logger;
        }

        public RestClient RestClient { get; set; }

        public object CallApi(String path, Method method, Dictionary<String, String> queryParams, String postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams, Dictionary<String, FileParameter> fileParams)
        {
            var request = new RestRequest(path, method);
            foreach (var param in headerParams) request.AddHeader(param.Key, param.Value);
            foreach (var param in queryParams) request.AddQueryParameter(param.Key, param.Value);
            foreach (var param in formParams) request.AddParameter(param.Key, param.Value);
            foreach (var param in fileParams) request.Files.Add(param.Value);
            if (postBody != null) request.AddParameter("application/json", postBody, ParameterType.RequestBody);

            return RestClient.Execute(request);
        }

        public object Deserialize(string content, Type type, IList<Parameter> headers = null)
        {
            return JsonConvert.DeserializeObject(content, type);
        }

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Returns null when no token is stored, or when it has expired or was issued for another
        /// address than the API's.
        /// </summary>
        public string GetStoredAliasTokenForAuth()
        {
            if (!_serializedObjectStore.TryGetConfigurationEntry(AttendedBotConstants.Scopes.AttendedBot,
                    AttendedBotConstants.Keys.EncryptedAppsAliasToken, out string encrypted))
            {
                return null;
            }

            var json = Encoding.UTF8.GetString(Encryption.Decrypt(Convert.FromBase64String(encrypted))).TrimEnd('\0');
            var token = JsonConvert.DeserializeObject<AppsAliasToken>(json);
            if (token.AliasExpiration < DateTime.UtcNow ||
                !string.Equals(token.AbsoluteUri, RestClient.BaseUrl.GetLeftPart(UriPartial.Authority), StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return token.AliasToken;
        }

        public void ClearStoredAliasToken()
        {
            _hostCommunication.AliasTokenResponse = null;
            _serializedObjectStore.TryDeleteConfigurationEntry(AttendedBotConstants.Scopes.AttendedBot,
                AttendedBotConstants.Keys.EncryptedAppsAliasToken);
        }

        /// <summary>
        /// Opens the web portal in the browser and waits for an unexpired token that the portal posts
        /// to the local host. Returns null when none arrives in time.
        /// </summary>
        public string PromptForLogin()
        {
            var loginUrl = RestClient.BaseUrl.AbsoluteUri;
            _logger.LogInfo("Log in at " + loginUrl);
            try
            {
                Process.Start(loginUrl);
            }
            catch (Exception e)
            {
                _logger.LogError("Could not open a browser, open " + loginUrl + " to log in: " + e.Message);
            }

            var waited = Stopwatch.StartNew();
            var token = _hostCommunication.AliasTokenResponse;
            while ((token == null || token.AliasExpiration < DateTime.UtcNow) && waited.Elapsed < LoginTimeout)
            {
                Thread.Sleep(200);
                token = _hostCommunication.AliasTokenResponse;
            }

            if (token == null || token.AliasExpiration < DateTime.UtcNow)
            {
                _logger.LogError("No login token was received");
                return null;
            }

            var encrypted = Encryption.Encrypt(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(token)));
            _serializedObjectStore.TrySaveConfigurationEntry(AttendedBotConstants.Scopes.AttendedBot,
                AttendedBotConstants.Keys.EncryptedAppsAliasToken, Convert.ToBase64String(encrypted));
            return token.AliasToken;
        }
    }
}
