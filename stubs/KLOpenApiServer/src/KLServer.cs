// Stand-in for the document-capture platform's OpenAPI, a server this machine lacks. It serves, on a loopback
// prefix, the calls the block toolbox (037 KLAPI) makes: POST /api/V1_BatchAPI/{NewBatch, LockBatch, UnlockBatch,
// CommitBatch, AddDocument, AddDocumentFile (multipart File + Payload), UpsertDocumentMetadata, UpsertBatchMetadata}
// and /api/V1_ProcessingAPI/NewWorkItem. Every call needs the TempIdentityToken header; batches, locks, documents,
// files, metadata and work items are kept in memory. Replies are {"Success":true,"Data":...}; errors carry an HTTP
// error status and {"Success":false,"Messages":[{"MessageKey":...}]}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace KLOpenApiServer
{
    public class KLServer : IDisposable
    {
        public class StoredFile
        {
            public string Id, FileName, Extension, LocationHash;
            public int Type;
            public byte[] Content;
        }

        public class Document
        {
            public string Id;
            public int Index;
            public List<StoredFile> Files = new List<StoredFile>();
            public Dictionary<string, Dictionary<string, string>> Metadata = new Dictionary<string, Dictionary<string, string>>();
        }

        public class Batch
        {
            public string Id, LockId, LocationId;
            public bool Committed;
            public List<Document> Documents = new List<Document>();
            public Dictionary<string, Dictionary<string, string>> Metadata = new Dictionary<string, Dictionary<string, string>>();
        }

        public class WorkItem
        {
            public string ItemId, BatchId, BatchName;
        }

        private class ApiError : Exception
        {
            public readonly int Status;
            public ApiError(int status, string key) : base(key) { Status = status; }
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _apiKey;
        private readonly object _lock = new object();

        public ConcurrentDictionary<string, Batch> Batches { get; } = new ConcurrentDictionary<string, Batch>();
        public ConcurrentQueue<WorkItem> WorkItems { get; } = new ConcurrentQueue<WorkItem>();
        /// <summary>Every call in arrival order, as "Area/Op token".</summary>
        public ConcurrentQueue<string> Calls { get; } = new ConcurrentQueue<string>();

        public KLServer(string prefix, string apiKey)
        {
            _apiKey = apiKey;
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var req = context.Request;
            int status = 200;
            JObject reply;
            try
            {
                var token = req.Headers["TempIdentityToken"];
                var op = req.Url.AbsolutePath.Trim('/');
                Calls.Enqueue(op.Replace("api/", "") + " " + token);
                Console.WriteLine("{0} {1} token={2}", req.HttpMethod, req.Url.AbsolutePath, token);
                if (token != _apiKey) throw new ApiError(401, "Unauthorized");
                if (req.HttpMethod != "POST") throw new ApiError(405, "MethodNotAllowed");
                byte[] body;
                using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
                lock (_lock)
                {
                    reply = new JObject { ["Success"] = true, ["Data"] = Dispatch(op, req.ContentType, body) };
                }
            }
            catch (ApiError e)
            {
                status = e.Status;
                reply = Error(e.Message);
            }
            catch (Exception e)
            {
                status = 400;
                reply = Error("BadRequest: " + e.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(reply.ToString(Newtonsoft.Json.Formatting.None));
            var res = context.Response;
            res.StatusCode = status;
            res.ContentType = "application/json";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
            res.Close();
        }

        private static JObject Error(string key)
        {
            return new JObject
            {
                ["Success"] = false,
                ["Messages"] = new JArray(new JObject { ["Data"] = null, ["Success"] = false, ["MessageKey"] = key })
            };
        }

        private JToken Dispatch(string op, string contentType, byte[] body)
        {
            JObject json = null;
            Dictionary<string, Tuple<string, byte[]>> parts = null;
            if (contentType != null && contentType.StartsWith("multipart/form-data"))
            {
                parts = ReadMultipart(contentType, body);
                json = JObject.Parse(Encoding.UTF8.GetString(Part(parts, "Payload").Item2));
            }
            else
            {
                json = JObject.Parse(Encoding.UTF8.GetString(body));
            }

            switch (op)
            {
                case "api/V1_BatchAPI/NewBatch":
                {
                    var id = (string)json["BatchId"] ?? Guid.NewGuid().ToString();
                    var batch = new Batch { Id = id, LockId = Guid.NewGuid().ToString(), LocationId = Hash(Encoding.UTF8.GetBytes(id)).Substring(0, 16) };
                    if (!Batches.TryAdd(id, batch)) throw new ApiError(409, "BatchAlreadyExists");
                    return Token(batch);
                }
                case "api/V1_BatchAPI/LockBatch":
                {
                    var batch = Find((string)json["BatchId"]);
                    if (batch.LockId != null) throw new ApiError(423, "BatchLocked");
                    batch.LockId = Guid.NewGuid().ToString();
                    return Token(batch);
                }
                case "api/V1_BatchAPI/UnlockBatch":
                {
                    var batch = Locked(json);
                    batch.LockId = null;
                    return Token(batch);
                }
                case "api/V1_BatchAPI/CommitBatch":
                {
                    var batch = Locked(json);
                    batch.Committed = true;
                    return Token(batch);
                }
                case "api/V1_BatchAPI/AddDocument":
                {
                    var batch = Locked((JObject)json["BatchToken"]);
                    var id = (string)json["DocumentId"] ?? Guid.NewGuid().ToString();
                    if (batch.Documents.Any(d => d.Id == id)) throw new ApiError(409, "DocumentAlreadyExists");
                    batch.Documents.Add(new Document { Id = id, Index = batch.Documents.Count });
                    return Projection(batch);
                }
                case "api/V1_BatchAPI/AddDocumentFile":
                {
                    var batch = Locked((JObject)json["BatchToken"]);
                    var document = FindDocument(batch, (string)json["DocumentId"]);
                    var file = Part(parts, "File");
                    document.Files.Add(new StoredFile
                    {
                        Id = (string)json["DocumentFileId"] ?? Guid.NewGuid().ToString(),
                        FileName = file.Item1,
                        Extension = Path.GetExtension(file.Item1),
                        Type = (int?)json["DocumentFileType"] ?? 0,
                        Content = file.Item2,
                        LocationHash = Hash(file.Item2)
                    });
                    return Projection(batch);
                }
                case "api/V1_BatchAPI/UpsertDocumentMetadata":
                {
                    var batch = Locked((JObject)json["BatchToken"]);
                    Upsert(FindDocument(batch, (string)json["DocumentId"]).Metadata, json["Metadata"]);
                    return Projection(batch);
                }
                case "api/V1_BatchAPI/UpsertBatchMetadata":
                {
                    var batch = Locked((JObject)json["BatchToken"]);
                    Upsert(batch.Metadata, json["Metadata"]);
                    return Projection(batch);
                }
                case "api/V1_ProcessingAPI/NewWorkItem":
                {
                    var batch = Find((string)json["BatchId"]);
                    if (batch.LockId != null) throw new ApiError(423, "BatchLocked");
                    var item = new WorkItem { ItemId = Guid.NewGuid().ToString(), BatchId = batch.Id, BatchName = (string)json["BatchName"] };
                    WorkItems.Enqueue(item);
                    return new JObject { ["ItemId"] = item.ItemId, ["BatchName"] = item.BatchName, ["Status"] = 0, ["Suspended"] = false };
                }
                default:
                    throw new ApiError(404, "UnknownOperation");
            }
        }

        private Batch Find(string batchId)
        {
            if (batchId == null || !Batches.TryGetValue(batchId, out var batch)) throw new ApiError(404, "BatchNotFound");
            return batch;
        }

        // A batch token names the batch and must carry the batch's current lock.
        private Batch Locked(JObject token)
        {
            if (token == null) throw new ApiError(400, "BatchTokenMissing");
            var batch = Find((string)token["BatchId"]);
            if (batch.LockId == null || batch.LockId != (string)token["LockId"]) throw new ApiError(423, "BatchNotLockedByCaller");
            return batch;
        }

        private static Document FindDocument(Batch batch, string documentId)
        {
            return batch.Documents.FirstOrDefault(d => d.Id == documentId) ?? throw new ApiError(404, "DocumentNotFound");
        }

        private static void Upsert(Dictionary<string, Dictionary<string, string>> metadata, JToken values)
        {
            foreach (var value in values ?? new JArray())
            {
                var bucket = (string)value["Bucket"];
                if (!metadata.TryGetValue(bucket, out var entries)) metadata[bucket] = entries = new Dictionary<string, string>();
                entries[(string)value["Key"]] = (string)value["Value"];
            }
        }

        private static JObject Token(Batch batch)
        {
            return new JObject { ["BatchId"] = batch.Id, ["LockId"] = batch.LockId, ["LocationId"] = batch.LocationId };
        }

        private static JObject Projection(Batch batch)
        {
            return JObject.FromObject(new
            {
                batch.Id,
                Name = batch.Id,
                Documents = batch.Documents.Select(d => new
                {
                    d.Id,
                    d.Index,
                    Pages = new object[0],
                    Files = d.Files.Select(f => new { f.Id, f.FileName, f.Extension, f.LocationHash, f.Type }),
                    d.Metadata
                }),
                batch.Metadata
            });
        }

        // Where the store keeps a batch or a file: the SHA-256 of the batch id or of the file's content.
        private static string Hash(byte[] data)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
        }

        private static Tuple<string, byte[]> Part(Dictionary<string, Tuple<string, byte[]>> parts, string name)
        {
            return parts != null && parts.TryGetValue(name, out var part) ? part : throw new ApiError(400, name + "PartMissing");
        }

        // multipart/form-data: part name -> (file name or null, content).
        private static Dictionary<string, Tuple<string, byte[]>> ReadMultipart(string contentType, byte[] body)
        {
            var boundary = Encoding.ASCII.GetBytes("--" + Regex.Match(contentType, "boundary=\"?([^\";]+)\"?").Groups[1].Value);
            var parts = new Dictionary<string, Tuple<string, byte[]>>();
            int start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                int headerStart = start + boundary.Length + 2;
                int next = IndexOf(body, boundary, headerStart);
                if (next < 0) break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart);
                var headers = Encoding.UTF8.GetString(body, headerStart, headerEnd - headerStart);
                var name = Regex.Match(headers, "name=\"?([^\";\r\n]+)\"?").Groups[1].Value;
                var fileName = Regex.Match(headers, "filename=\"?([^\";\r\n]+)\"?");
                var content = new byte[next - 2 - (headerEnd + 4)];
                Array.Copy(body, headerEnd + 4, content, 0, content.Length);
                parts[name] = Tuple.Create(fileName.Success ? fileName.Groups[1].Value : null, content);
                start = next;
            }
            return parts;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
