using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EVVIVO.OpenAPI.SDK;
using KLOpenApiServer;
using RenneVo.Block.Toolbox;
using RenneVo.Block.Toolbox.APIDomain;
using Xunit;

namespace BlockToolbox.Tests
{
    /// <summary>
    /// The KL API blocks (klapi_uploadbatch, klapi_editbatch) against the OpenAPI stand-in on a free loopback port.
    /// </summary>
    public class KLApiTests : IDisposable
    {
        private const string ApiKey = "test-api-key";
        private readonly KLServer _server;
        private readonly string _url;
        private readonly string _file = Path.Combine(Path.GetTempPath(), "invoice-" + Guid.NewGuid().ToString("N") + ".pdf");

        public KLApiTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The block's AlvaDorUrl, with the trailing '/' that KLAPI trims.
            _url = "http://127.0.0.1:" + port + "/";
            _server = new KLServer(_url, ApiKey);
            _server.Start();
            File.WriteAllText(_file, "%PDF-1.4 invoice 4711");
        }

        public void Dispose()
        {
            _server.Dispose();
            File.Delete(_file);
        }

        private ApiResponse<UploadedBatch> Upload(string apiKey)
        {
            var document = new DocumentForUpload
            {
                DocumentFile = new DocumentFile { FilePath = _file },
                DocMetadata = new Dictionary<string, string> { { "InvoiceNo", "4711" }, { "Vendor", "ACME" } }
            };
            return new KLAPI(_url, apiKey).UploadBatch(document, "CT-42").GetAwaiter().GetResult();
        }

        [Fact]
        public void UploadBatch_runs_the_batch_sequence_and_returns_the_batch_id()
        {
            var response = Upload(ApiKey);

            Assert.True(response.Success, response.Message);
            Assert.Equal(new[]
            {
                "V1_BatchAPI/NewBatch", "V1_BatchAPI/AddDocument", "V1_BatchAPI/AddDocumentFile",
                "V1_BatchAPI/UpsertDocumentMetadata", "V1_BatchAPI/UpsertBatchMetadata", "V1_BatchAPI/CommitBatch",
                "V1_BatchAPI/UnlockBatch", "V1_ProcessingAPI/NewWorkItem"
            }.Select(c => c + " " + ApiKey), _server.Calls);

            var batch = _server.Batches[response.Data.BatchId];
            Assert.True(batch.Committed);
            Assert.Null(batch.LockId);
            Assert.Equal("CT-42", batch.Metadata["General"]["DocTypeId"]);
            var document = Assert.Single(batch.Documents);
            Assert.Equal(response.Data.DocumentIds.Single(), document.Id);
            Assert.Equal("ACME", document.Metadata["Index"]["Vendor"]);
            var file = Assert.Single(document.Files);
            Assert.Equal(Path.GetFileName(_file), file.FileName);
            Assert.Equal(File.ReadAllBytes(_file), file.Content);
            Assert.Equal(batch.Id, Assert.Single(_server.WorkItems).BatchId);
        }

        [Fact]
        public void An_http_error_comes_back_as_the_parsed_error_response()
        {
            var reply = new KLOpenAPI_V1_BatchAPI(url: _url, apikey: "wrong-key")
                .NewBatch(new KLOpenAPI_BatchIdentifierParameter { BatchId = "b-1" }).GetAwaiter().GetResult();

            Assert.False(reply.Success);
            Assert.Null(reply.Data);
            Assert.Empty(_server.Batches);

            // The toolbox reports the failed upload instead of throwing.
            var response = Upload("wrong-key");
            Assert.False(response.Success);
            Assert.Null(response.Data);
            Assert.NotNull(response.Exception);
        }

        [Fact]
        public void EditDocumentInBatch_replaces_the_metadata_of_the_uploaded_document()
        {
            // As the blocks chain them: UploadBatch stores BatchId and DocumentIds[0], EditBatch reads them back.
            var uploaded = Upload(ApiKey).Data;

            var response = new KLAPI(_url, ApiKey).EditDocumentInBatch(uploaded.BatchId, uploaded.DocumentIds[0],
                new Dictionary<string, string> { { "Vendor", "ACME Corp" } }).GetAwaiter().GetResult();

            Assert.True(response.Success, response.Message);
            Assert.Equal(new[] { "V1_BatchAPI/LockBatch", "V1_BatchAPI/UpsertDocumentMetadata", "V1_BatchAPI/CommitBatch", "V1_BatchAPI/UnlockBatch" },
                _server.Calls.Skip(8).Select(c => c.Split(' ')[0]));
            var metadata = _server.Batches[uploaded.BatchId].Documents.Single().Metadata["Index"];
            Assert.Equal("ACME Corp", metadata["Vendor"]);
            Assert.Equal("4711", metadata["InvoiceNo"]);
        }

        [Fact]
        public void UploadBatchOfMultipleDocuments_gives_each_document_its_own_file_and_metadata()
        {
            var second = Path.Combine(Path.GetTempPath(), "invoice-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(second, "%PDF-1.4 invoice 4712");
            try
            {
                var documents = new List<DocumentForUpload>
                {
                    new DocumentForUpload { DocumentFile = new DocumentFile { FilePath = _file }, DocMetadata = new Dictionary<string, string> { { "InvoiceNo", "4711" } } },
                    new DocumentForUpload { DocumentFile = new DocumentFile { FilePath = second }, DocMetadata = new Dictionary<string, string> { { "InvoiceNo", "4712" } } }
                };
                var response = new KLAPI(_url, ApiKey).UploadBatchOfMultipleDocuments(documents, "Invoices").GetAwaiter().GetResult();

                Assert.True(response.Success, response.Message);
                var stored = _server.Batches[response.Data.BatchId].Documents;
                Assert.Equal(response.Data.DocumentIds, stored.Select(d => d.Id));
                Assert.Equal(new[] { Path.GetFileName(_file), Path.GetFileName(second) }, stored.Select(d => Assert.Single(d.Files).FileName));
                Assert.Equal(new[] { "4711", "4712" }, stored.Select(d => d.Metadata["Index"]["InvoiceNo"]));
            }
            finally
            {
                File.Delete(second);
            }
        }
    }
}
