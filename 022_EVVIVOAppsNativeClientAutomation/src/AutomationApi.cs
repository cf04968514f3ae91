using System;
using System.IO;
using System.Net.Mime;
using System.Web;
using RestSharp;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using EVVIVO.Apps.NativeClient.Contracts.AutomationClient;
using System.Collections.Generic;
using System.Linq;

namespace EVVIVO.Apps.NativeClient.AutomationClient.Api
{
    /// <summary>
    /// Each public method follows the same sequence: get a token (prompting if needed), add the
    /// token and origin headers, send a GET, map 401, 4xx/5xx and no-response to Success false, and
    /// only then read the body.
    /// </summary>
    public class AutomationApi : IAutomationApi
    {
        /// <summary>
        /// The apiClient supplies the token store, the login prompt, the RestClient base URL, the
        /// transport and the deserializer that every call depends on.
        /// </summary>
        public AutomationApi(IApiClient apiClient)
        {
            ApiClient = apiClient;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IApiClient ApiClient { get; set; }



        /// <summary>
        /// Gets a list of automations currently assigned to the user
        /// </summary>
        /// <returns>ApiResponse of - List of AttendedAutomationInfo</returns>
        public ApiResponse<List<AttendedAutomationInfo>> GetAssignedAutomationsForUser()
        {
            // create path and map variables
            var path = "/api/AutomationAutomations/GetAssignedAutomationsForUser";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            String postBody = null;

            // The stored token is used when present, and a login prompt appears only when it is
            // null or empty. If the user leaves the prompt empty, no request is sent.
            string alias = ApiClient.GetStoredAliasTokenForAuth();

            // If no Identity Token, prompt for a login box.  If blank, exit
            if (String.IsNullOrEmpty(alias))
            {
                alias = ApiClient.PromptForLogin();

                if (String.IsNullOrEmpty(alias))
                {
                    // This failure carries no ResponseMessage, so callers must check Success and
                    // not the message.
                    return new ApiResponse<List<AttendedAutomationInfo>>() { Success = false };
                }
            }

            // Now temp identity token request is auto handled in ApiClient
            headerParams.Add("TempIdentityToken", alias);
            string uri = HttpUtility.UrlEncode(ApiClient.RestClient.BaseUrl.GetLeftPart(UriPartial.Authority));
            headerParams.Add("X-CSRF-URI", uri);

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams);

            // A 401 discards the stored alias token, so the next call in any method here finds
            // none and prompts for login again. The response still continues to the check below
            // and is returned as a failure, so this call does not retry.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                ApiClient.ClearStoredAliasToken();
            }

            // Any 4xx or 5xx status ends the call with Success false. The message holds the
            // numeric code and the start of the response body.
            if ((int)response.StatusCode >= 400)
            {
                // This keeps the returned message short. A 250-character body is cut to its first
                // 199 characters, and a body of 200 characters or fewer is kept whole.
                string content = (response.Content.Length > 200) ? response.Content.Substring(0, 199) : response.Content;
                string message = String.Format("Error {0} calling GetAssignedAutomationsForUser: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<List<AttendedAutomationInfo>>() { Success = false, ResponseMessage = message };
            }
            else if ((int)response.StatusCode == 0)
            {
                string content = (response.ErrorMessage.Length > 200) ? response.ErrorMessage.Substring(0, 199) : response.ErrorMessage;
                string message = String.Format("Error {0} calling GetAssignedAutomationsForUser: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<List<AttendedAutomationInfo>>() { Success = false, ResponseMessage = message };
            }

            // The body is a JSON ApiResponse envelope, and it is returned exactly as the server
            // built it, including its own Success flag.
            return (ApiResponse<List<AttendedAutomationInfo>>)ApiClient.Deserialize(response.Content, typeof(ApiResponse<List<AttendedAutomationInfo>>), response.Headers);
        }

        /// <summary>
        /// Retrieves a specific asset for an attended automation indicated by the returned automation info
        /// </summary>
        /// <returns>ApiResponse of - byte[]</returns>
        public ApiResponse<byte[]> DownloadAttendedAutomationAsset(Guid automationId, Guid assetId)
        {
            // create path and map variables
            var path = "/api/AutomationAutomations/DownloadAttendedAutomationAsset";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            String postBody = null;

            // Setup Params
            queryParams.Add("automationId", automationId.ToString());
            // Both GUIDs are sent in their default hyphenated text form as query values.
            queryParams.Add("assetId", assetId.ToString());

            // Setup Auth
            string alias = ApiClient.GetStoredAliasTokenForAuth();

            // If no Identity Token, prompt for a login box.  If blank, exit
            if (String.IsNullOrEmpty(alias))
            {
                alias = ApiClient.PromptForLogin();

                if (String.IsNullOrEmpty(alias))
                {
                    // This is reached when the user dismisses the login prompt without a token.
                    return new ApiResponse<byte[]>() { Success = false, ResponseMessage = "Could not get token" };
                }
            }

            // Now temp identity token request is auto handled in ApiClient
            headerParams.Add("TempIdentityToken", alias);
            string uri = HttpUtility.UrlEncode(ApiClient.RestClient.BaseUrl.GetLeftPart(UriPartial.Authority));
            headerParams.Add("X-CSRF-URI", uri);

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams);

            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                ApiClient.ClearStoredAliasToken();
            }

            if ((int)response.StatusCode >= 400)
            {
                string content = (response.Content.Length > 200) ? response.Content.Substring(0, 199) : response.Content;
                string message = String.Format("Error {0} calling DownloadAttendedAutomationAsset: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<byte[]>() { Success = false, ResponseMessage = message };
            }
            else if ((int)response.StatusCode == 0) // or if our RestRequest generated an exception
            {
                string content = (response.ErrorMessage.Length > 200) ? response.ErrorMessage.Substring(0, 199) : response.ErrorMessage;
                string message = String.Format("Error {0} calling DownloadAttendedAutomationAsset: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<byte[]>() { Success = false, ResponseMessage = message };
            }

            // The asset is binary, so RawBytes is returned as is and never deserialized. Success
            // is set here because no server envelope exists to supply it.
            return new ApiResponse<byte[]>() { Data = response.RawBytes, Success = true };
        }
        /// <summary>
        /// Gets the current Bot Client version from the server
        /// </summary>
        /// <returns></returns>
        public ApiResponse<string> GetCurrentBotClientVersion()
        {
            // create path and map variables
            var path = "/api/AutomationBots/CurrentBotClientVersion";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            String postBody = null;

            // authentication setting, if any
            string alias = ApiClient.GetStoredAliasTokenForAuth();
            // If no Identity Token, prompt for a login box.  If blank, exit
            if (String.IsNullOrEmpty(alias))
            {
                alias = ApiClient.PromptForLogin();

                if (String.IsNullOrEmpty(alias))
                {
                    return new ApiResponse<string>() { Success = false };
                }
            }

            // Now temp identity token request is auto handled in ApiClient
            headerParams.Add("TempIdentityToken", alias);

            // The same origin header is sent as on every other call here.
            string uri = HttpUtility.UrlEncode(ApiClient.RestClient.BaseUrl.GetLeftPart(UriPartial.Authority));
            headerParams.Add("X-CSRF-URI", uri);


            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams);

            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                ApiClient.ClearStoredAliasToken();
            }

            if ((int)response.StatusCode >= 400)
            {
                string content = (response.Content.Length > 200) ? response.Content.Substring(0, 199) : response.Content;
                string message = String.Format("Error {0} calling GetCurrentBotClientVersion: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<string>() { Success = false, ResponseMessage = message };
            }
            else if ((int)response.StatusCode == 0) // or if our RestRequest generated an exception
            {
                string content = (response.ErrorMessage.Length > 200) ? response.ErrorMessage.Substring(0, 199) : response.ErrorMessage;
                string message = String.Format("Error {0} calling GetCurrentBotClientVersion: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<string>() { Success = false, ResponseMessage = message };
            }


            // The version string comes from the Data of the server envelope.
            return (ApiResponse<string>)ApiClient.Deserialize(response.Content, typeof(ApiResponse<string>), response.Headers);
        }

        /// <summary>
        /// Downloads the current Bot Client installer
        /// </summary>
        /// <returns></returns>
        public ApiResponse<CommanderInstaller> DownloadCurrentBotClientInstaller()
        {
            // create path and map variables
            var path = "/api/AutomationBots/DownloadBotClientForNativeClient";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            String postBody = null;

            // authentication setting, if any
            string alias = ApiClient.GetStoredAliasTokenForAuth();
            // If no Identity Token, prompt for a login box.  If blank, exit
            if (String.IsNullOrEmpty(alias))
            {
                alias = ApiClient.PromptForLogin();

                if (String.IsNullOrEmpty(alias))
                {
                    return new ApiResponse<CommanderInstaller>() { Success = false, ResponseMessage = "Could not get token" };
                }
            }

            // Now temp identity token request is auto handled in ApiClient
            headerParams.Add("TempIdentityToken", alias);
            string uri = HttpUtility.UrlEncode(ApiClient.RestClient.BaseUrl.GetLeftPart(UriPartial.Authority));
            headerParams.Add("X-CSRF-URI", uri);

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams);

            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                ApiClient.ClearStoredAliasToken();
            }

            if ((int)response.StatusCode >= 400)
            {
                string content = (response.Content.Length > 200) ? response.Content.Substring(0, 199) : response.Content;
                string message = String.Format("Error {0} calling DownloadCurrentBotClientInstaller: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<CommanderInstaller>() { Success = false, ResponseMessage = message };
            }
            else if ((int)response.StatusCode == 0) // or if our RestRequest generated an exception
            {
                string content = (response.ErrorMessage.Length > 200) ? response.ErrorMessage.Substring(0, 199) : response.ErrorMessage;
                string message = String.Format("Error {0} calling DownloadCurrentBotClientInstaller: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<CommanderInstaller>() { Success = false, ResponseMessage = message };
            }

            // Handle the filename
            var dispositionHeader = response.Headers.ToList().Find(header => String.Equals(header.Name, "Content-Disposition", StringComparison.OrdinalIgnoreCase));
            if (dispositionHeader == null || dispositionHeader.Value == null)
            {
                return new ApiResponse<CommanderInstaller>() { Success = false, ResponseMessage = "Error calling DownloadCurrentBotClientInstaller: no Content-Disposition header in response" };
            }
            string filenameHeaderValue = dispositionHeader.Value.ToString();
            // ContentDisposition parses the header's quoted and parameter syntax to produce the
            // FileName value.
            var contentDisposition = new ContentDisposition(filenameHeaderValue);
            // Path.GetFileName strips any directory part, so the name cannot point outside the
            // folder where the caller saves the file.
            string filename = Path.GetFileName(contentDisposition.FileName);

            // Create return object
            CommanderInstaller commanderInstaller = new CommanderInstaller() { FileBytes = response.RawBytes, FileName = filename };


            // As with the asset download, Success is set locally because the body is a file and
            // not an envelope.
            return new ApiResponse<CommanderInstaller>() { Data = commanderInstaller, Success = true };
        }


        /// <summary>
        /// Updates the user consumption count and commander version stored for consumption & reporting
        /// </summary>
        /// <param name="commanderVersion">The commander build/version for logging</param>
        /// <param name="userFingerprint">The user machine fingerprint to track individual usage</param>
        /// <param name="actionRunCount">How many times user has run an action in the specified version of Automation Anywhere. 
        /// (For multiple actions, they would be run as a semi colon list with no spaces, e.g.    1        2;4;3        3;2        )</param>
        /// <returns>ApiResponse of - bool</returns>
        public ApiResponse<bool> UpdateUserAutomationConsumption(string commanderVersion, string userFingerprint, string actionRunCount)
        {
            // create path and map variables
            var path = "/api/AutomationAutomations/UpdateUserAutomationConsumption";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            String postBody = null;

            // query params
            queryParams.Add("commanderVersion", commanderVersion);
            queryParams.Add("userFingerprint", userFingerprint);
            queryParams.Add("actionRunCount", actionRunCount);
            // authentication setting, if any
            string alias = ApiClient.GetStoredAliasTokenForAuth();

            // If no Identity Token, prompt for a login box.  If blank, exit
            if (String.IsNullOrEmpty(alias))
            {
                alias = ApiClient.PromptForLogin();

                if (String.IsNullOrEmpty(alias))
                {
                    // A cancelled login reports failure without a message, the same as the other
                    // methods that return no text.
                    return new ApiResponse<bool>() { Success = false };
                }
            }

            // Now temp identity token request is auto handled in ApiClient
            headerParams.Add("TempIdentityToken", alias);
            string uri = HttpUtility.UrlEncode(ApiClient.RestClient.BaseUrl.GetLeftPart(UriPartial.Authority));
            headerParams.Add("X-CSRF-URI", uri);

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams);

            // The token is cleared here too, so a rejected token is not reused by the next
            // consumption report.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                ApiClient.ClearStoredAliasToken();
            }

            if ((int)response.StatusCode >= 400)
            {
                string content = (response.Content.Length > 200) ? response.Content.Substring(0, 199) : response.Content;
                string message = String.Format("Error {0} calling UpdateUserAutomationConsumption: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<bool>() { Success = false, ResponseMessage = message };
            }
            else if ((int)response.StatusCode == 0) // or if our RestRequest generated an exception
            {
                string content = (response.ErrorMessage.Length > 200) ? response.ErrorMessage.Substring(0, 199) : response.ErrorMessage;
                string message = String.Format("Error {0} calling UpdateUserAutomationConsumption: {1} ", (int)response.StatusCode, content);
                return new ApiResponse<bool>() { Success = false, ResponseMessage = message };
            }

            // The bool result is in the envelope's Data, and the envelope's Success reflects what
            // the server returned.
            ApiResponse<bool> deserialized = (ApiResponse<bool>)ApiClient.Deserialize(response.Content, typeof(ApiResponse<bool>), response.Headers);
            return deserialized;
        }

    }
}
