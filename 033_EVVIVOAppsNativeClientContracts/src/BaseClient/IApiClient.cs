using System;
using System.Collections.Generic;
using RestSharp;

namespace EVVIVO.Apps.NativeClient.Contracts.BaseClient
{
    /// <summary>
    /// Defines the <see cref="IApiClient" />
    /// </summary>
    public interface IApiClient
    {
        /// <summary>
        /// Gets or sets the RestClient
        /// </summary>
        RestClient RestClient
        {
            // The setter lets callers swap the underlying RestSharp client after construction, so
            // anything holding the old instance keeps using it. CallApi returns a plain object,
            // and callers must cast it to whatever response type the implementation produces.
            // Deserialize takes the target type at run time and may also read the response
            // headers, which default to null when none are passed. Serialize is expected to
            // produce the string passed as postBody.
            get; set;
        }

        /// <summary>
        /// The CallApi
        /// </summary>
        /// <param name="path">The path<see cref="string"/></param>
        /// <param name="method">The method<see cref="Method"/></param>
        /// <param name="queryParams">The queryParams<see cref="Dictionary{string, string}"/></param>
        /// <param name="postBody">The postBody<see cref="string"/></param>
        /// <param name="headerParams">The headerParams<see cref="Dictionary{string, string}"/></param>
        /// <param name="formParams">The formParams<see cref="Dictionary{string, string}"/></param>
        /// <param name="fileParams">The fileParams<see cref="Dictionary{string, FileParameter}"/></param>
        /// <returns>The <see cref="object"/></returns>
        object CallApi(String path, Method method, Dictionary<String, String> queryParams, String postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams, Dictionary<String, FileParameter> fileParams);

        /// <summary>
        /// The Deserialize
        /// </summary>
        /// <param name="content">The content<see cref="string"/></param>
        /// <param name="type">The type<see cref="System.Type"/></param>
        /// <param name="headers">The headers<see cref="IList{Parameter}"/></param>
        /// <returns>The <see cref="object"/></returns>
        object Deserialize(string content, System.Type type, IList<Parameter> headers = null);

        /// <summary>
        /// The Serialize
        /// </summary>
        /// <param name="obj">The obj<see cref="object"/></param>
        /// <returns>The <see cref="string"/></returns>
        string Serialize(object obj);

        /// <summary>
        /// The GetStoredAliasTokenForAuth
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        string GetStoredAliasTokenForAuth();

        /// <summary>
        /// The ClearStoredAliasToken
        /// </summary>
        void ClearStoredAliasToken();

        /// <summary>
        /// The PromptForLogin
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        string PromptForLogin();
    }
}
