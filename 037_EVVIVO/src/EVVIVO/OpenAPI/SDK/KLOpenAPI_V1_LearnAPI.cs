/*
 * Wraps the fingerprint endpoints of the learn API over Flurl: each method POSTs to a fixed path
 * under the base URL with the token in a TempIdentityToken header. Requests take one of three
 * shapes: no body, a JSON body, or a multipart form that combines files from FileParameter objects
 * with JSON parts. The JSON-returning methods parse error replies into their own result type
 * instead of throwing. The two export methods return the raw reply stream in a KLFileResponse,
 * named through GetFileName from the Content-Disposition header, and they also turn failures
 * without any response into results.
 */
using Flurl;
using Flurl.Http;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Flurl.Util;
using System.Threading.Tasks;

namespace EVVIVO.OpenAPI.SDK
{
    public class KLOpenAPI_V1_LearnAPI
    {
        /// <summary>
        /// Sent unchanged as the TempIdentityToken header on every call, including the multipart
        /// uploads and the exports.
        /// </summary>
        private string _apiToken { get; set; }
        /// <summary>
        /// Replaced by the constructor; each endpoint path is appended to it with Flurl's
        /// AppendPathSegment, which keeps a single slash at the join.
        /// </summary>
        private string _baseUrl { get; set; } = "";

        // Wrapper constructor
        public KLOpenAPI_V1_LearnAPI(string baseUrl, string apiToken)
        {
            // Both values are stored as given; neither is checked for null or format.
            _baseUrl = baseUrl;
            _apiToken = apiToken;
        }

        // Reads the file name from a Content-Disposition header; null when it cannot be found.
        private static string GetFileName(string contentDisposition)
        {
            // A null header value returns before TryParse is called, and a malformed one makes
            // TryParse return false rather than throw, so the export calls never fail because of a
            // bad header.
            if (contentDisposition == null || !ContentDispositionHeaderValue.TryParse(contentDisposition, out var value))
                return null;
            // The extended filename* parameter, which the parser decodes from its charset and
            // percent-encoded form, takes precedence over the plain filename. The plain value
            // keeps its surrounding quotes, so attachment; filename="fp.json" gives "fp.json" and
            // the Trim turns it into fp.json; with neither parameter present the result is null.
            return (value.FileNameStar ?? value.FileName)?.Trim('"');
        }

        /// <summary>
        /// GetFingerprintInformation
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseLearnFingerprintInformation> GetFingerprintInformation(KLOpenAPI_FingerprintIdParameter body)
        {
            // Deserializes the JSON reply. A 400, 401 or 500 reply throws inside Flurl, and the
            // catch returns that error body parsed into the same type, so the caller checks the
            // result rather than catching.
            try
            {
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/GetFingerprintInformation")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<KLOpenAPI_DataResponseLearnFingerprintInformation>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseLearnFingerprintInformation>();
                return content;
            }
        }

        /// <summary>
        /// GetAllFingerprintInformation
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseLearnFingerprintInformationList> GetAllFingerprintInformation()
        {
            try
            {
                // PostAsync(null) sends a POST with no body, because this call takes no parameter.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/GetAllFingerprintInformation")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostAsync(null)
                    .ReceiveJson<KLOpenAPI_DataResponseLearnFingerprintInformationList>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseLearnFingerprintInformationList>();
                return content;
            }
        }

        /// <summary>
        /// ExportFingerprintDefinition
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLFileResponse> ExportFingerprintDefinition(KLOpenAPI_FingerprintIdParameter body)
        {
            try
            {
                // Only the send is awaited, with no JSON read, so the reply body stays a raw
                // stream; a non-2xx status still throws from this await and goes to the catch.
                var response = await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/ExportFingerprintDefinition")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body);

                // The stream is returned unread and not disposed, so the caller owns it and must
                // read and dispose it.
                var stream = await response.GetStreamAsync();

                // The file name is parsed from Content-Disposition with quotes removed; it is null
                // when the header is missing or has no file name.
                return new KLFileResponse(GetFileName(response.Headers.FirstOrDefault("Content-Disposition")), stream);
            }
            catch (FlurlHttpException ex)
            {
                // This catch has no when filter, so failures with no response, such as a timeout,
                // also come back as a result instead of an exception. The name is the literal
                // "error" and DataStream is the error body, or null when nothing was received, so
                // callers must check for a null stream.
                var stream = ex.Call?.Response != null ? await ex.Call.Response.GetStreamAsync() : null;
                return new KLFileResponse("error", stream);
            }
        }

        /// <summary>
        /// ExportFingerprintFiles
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLFileResponse> ExportFingerprintFiles(KLOpenAPI_FingerprintIdParameter body)
        {
            try
            {
                // Same flow as ExportFingerprintDefinition, and the Content-Disposition parsing
                // below is the same.
                var response = await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/ExportFingerprintFiles")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body);

                // As in ExportFingerprintDefinition, the caller receives this stream unread and is
                // responsible for disposing it.
                var stream = await response.GetStreamAsync();

                return new KLFileResponse(GetFileName(response.Headers.FirstOrDefault("Content-Disposition")), stream);
            }
            catch (FlurlHttpException ex)
            {
                var stream = ex.Call?.Response != null ? await ex.Call.Response.GetStreamAsync() : null;
                return new KLFileResponse("error", stream);
            }
        }

        /// <summary>
        /// ImportFingerprint
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseLearnFingerprintInformation> ImportFingerprint(FileParameter FingerprintDefinitionFile, FileParameter FingerprintFilesFile, KLOpenAPI_ContentTypeMappingParameter ContentTypeMapping)
        {
            try
            {
                // The multipart lambda runs while the request is built, before anything is sent. A
                // null FileParameter therefore throws NullReferenceException there and escapes
                // this method, because the catch handles only FlurlHttpException.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/ImportFingerprint")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostMultipartAsync(c =>
                    {
                        // Each file part uses the field name given as its first argument and is
                        // sent from its stream's current position, with the file name and MIME
                        // type carried by its FileParameter; the two-argument FileParameter
                        // constructor derives that type from the file extension.
                        c.AddFile("FingerprintDefinitionFile", FingerprintDefinitionFile.Data, FingerprintDefinitionFile.FileName, FingerprintDefinitionFile.MimeType);
                        c.AddFile("FingerprintFilesFile", FingerprintFilesFile.Data, FingerprintFilesFile.FileName, FingerprintFilesFile.MimeType);
                        // AddJson serializes the mapping parameter into a separate JSON part, so
                        // one request carries two files and one JSON document.
                        c.AddJson("ContentTypeMapping", ContentTypeMapping);
                    })
                    .ReceiveJson<KLOpenAPI_DataResponseLearnFingerprintInformation>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseLearnFingerprintInformation>();
                return content;
            }
        }

        /// <summary>
        /// CreateNewFingerprint
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseLearnFingerprintInformation> CreateNewFingerprint(FileParameter FingerprintModelImageFile, KLOpenAPI_AddLearnFingerprintInformationParameter AddFingerprintInformation)
        {
            try
            {
                // Same multipart pattern as ImportFingerprint, but with one image file and one
                // JSON part built from AddFingerprintInformation.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/CreateNewFingerprint")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostMultipartAsync(c =>
                    {
                        c.AddFile("FingerprintModelImageFile", FingerprintModelImageFile.Data, FingerprintModelImageFile.FileName, FingerprintModelImageFile.MimeType);
                        c.AddJson("AddFingerprintInformation", AddFingerprintInformation);
                    })
                    .ReceiveJson<KLOpenAPI_DataResponseLearnFingerprintInformation>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseLearnFingerprintInformation>();
                return content;
            }
        }

        /// <summary>
        /// DeleteFingerprint
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V1_LearnAPI_DeleteFingerprint_Result> DeleteFingerprint(KLOpenAPI_ModifyTrainingFilesParameter body)
        {
            try
            {
                // Takes the same parameter type as AddTrainingFile's JSON part and
                // RemoveTrainingFiles, sent here as a plain JSON body.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/DeleteFingerprint")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<V1_LearnAPI_DeleteFingerprint_Result>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<V1_LearnAPI_DeleteFingerprint_Result>();
                return content;
            }
        }

        /// <summary>
        /// AddTrainingFile
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V1_LearnAPI_AddTrainingFile_Result> AddTrainingFile(FileParameter FingerprintTrainingImageFile, KLOpenAPI_ModifyTrainingFilesParameter ModifyTrainingFiles)
        {
            try
            {
                // Multipart again: the training image goes in as a file part and
                // ModifyTrainingFiles as a JSON part, and the null rule described for
                // ImportFingerprint applies to the file argument.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/AddTrainingFile")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostMultipartAsync(c =>
                    {
                        c.AddFile("FingerprintTrainingImageFile", FingerprintTrainingImageFile.Data, FingerprintTrainingImageFile.FileName, FingerprintTrainingImageFile.MimeType);
                        c.AddJson("ModifyTrainingFiles", ModifyTrainingFiles);
                    })
                    .ReceiveJson<V1_LearnAPI_AddTrainingFile_Result>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<V1_LearnAPI_AddTrainingFile_Result>();
                return content;
            }
        }

        /// <summary>
        /// RemoveTrainingFiles
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V1_LearnAPI_RemoveTrainingFiles_Result> RemoveTrainingFiles(KLOpenAPI_ModifyTrainingFilesParameter body)
        {
            try
            {
                // Unlike AddTrainingFile, this sends the parameter as a plain JSON body with no
                // file part.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/RemoveTrainingFiles")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<V1_LearnAPI_RemoveTrainingFiles_Result>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<V1_LearnAPI_RemoveTrainingFiles_Result>();
                return content;
            }
        }

        /// <summary>
        /// SetTags
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V1_LearnAPI_SetTags_Result> SetTags(KLOpenAPI_SetFingerprintTagsParameter body)
        {
            try
            {
                // JSON body in, JSON result out; error replies come back parsed into the result
                // type, as in the other JSON calls.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/SetTags")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<V1_LearnAPI_SetTags_Result>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<V1_LearnAPI_SetTags_Result>();
                return content;
            }
        }

        /// <summary>
        /// ChangeFingerprintContentType
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V1_LearnAPI_ChangeFingerprintContentType_Result> ChangeFingerprintContentType(KLOpenAPI_ChangeFingerprintContentTypeParameter body)
        {
            try
            {
                // Same JSON-in, JSON-out pattern, with a result type specific to this call.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/ChangeFingerprintContentType")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<V1_LearnAPI_ChangeFingerprintContentType_Result>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<V1_LearnAPI_ChangeFingerprintContentType_Result>();
                return content;
            }
        }

        /// <summary>
        /// Sync fingerprints for processing
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V1_LearnAPI_SyncFingerprintsForProcessing_Result> SyncFingerprintsForProcessing()
        {
            try
            {
                // Sends no body, like GetAllFingerprintInformation; the reply is parsed into a
                // result type specific to this call.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_LearnAPI/SyncFingerprintsForProcessing")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostAsync(null)
                    .ReceiveJson<V1_LearnAPI_SyncFingerprintsForProcessing_Result>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                // Any reply outside 2xx, including a 401 for a bad token, is returned here in the
                // same parsed form.
                var content = await ex.GetResponseJsonAsync<V1_LearnAPI_SyncFingerprintsForProcessing_Result>();
                return content;
            }
        }
    }
}
