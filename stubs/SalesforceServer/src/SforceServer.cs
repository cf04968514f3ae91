// Stand-in for the Salesforce SOAP enterprise API (v33.0), a cloud service this machine lacks. It serves, on a
// loopback prefix, the SOAP 1.1 calls the 056 integrator makes: login (user, password + security token, checked
// against the store's User records), and, with the session id of a login and at the server URL that login handed
// back, query (SELECT fields FROM object [WHERE f = 'v' AND f IN ('a','b')] [LIMIT n], with parent fields such as
// LastModifiedBy.Name or X__r.Name) in batches of 500 records, queryMore for the next batch, create, update and
// delete. Records live in the in-memory store it is given; a write stamps LastModifiedById/LastModifiedDate. Errors
// come back as SOAP faults, and as errors[] of a result for a single record that cannot be saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SalesforceServer
{
    public class SforceServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Api = "urn:enterprise.soap.sforce.com";
        private static readonly XNamespace Sf = "urn:sobject.enterprise.soap.sforce.com";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private class Fault : Exception
        {
            public readonly string Code;
            public Fault(string code, string message) : base(code + ": " + message) { Code = code; }
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;
        private readonly string _orgPath = "/services/Soap/c/33.0/00D" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        /// <summary>Query results whose later batches are still to be fetched, by the cursor part of their locator.</summary>
        private readonly Dictionary<string, List<XElement>> _cursors = new Dictionary<string, List<XElement>>();
        private const int BatchSize = 500;
        private readonly object _lock = new object();
        private int _nextId;

        /// <summary>Object name to records; each record maps a field name to its XML text.</summary>
        public Dictionary<string, List<Dictionary<string, string>>> Store { get; }

        /// <summary>Where a client logs in; later calls must go to the serverUrl of the login result.</summary>
        public string LoginUrl { get { return _prefix + "services/Soap/c/33.0"; } }

        public SforceServer(string prefix, Dictionary<string, List<Dictionary<string, string>>> store)
        {
            _prefix = prefix;
            Store = store;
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
            int status = 200;
            XElement body;
            try
            {
                XDocument request;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request = XDocument.Load(reader);
                var call = request.Root.Element(Soap + "Body").Elements().First();
                var sessionId = (string)request.Root.Element(Soap + "Header")?.Element(Api + "SessionHeader")?.Element(Api + "sessionId");
                Console.WriteLine("{0} {1}", context.Request.Url.AbsolutePath, call.Name.LocalName);
                lock (_lock)
                    body = new XElement(Api + (call.Name.LocalName + "Response"), Dispatch(context.Request.Url.AbsolutePath, call, sessionId));
            }
            catch (Exception e)
            {
                status = 500;
                var code = e is Fault f ? f.Code : "UNKNOWN_EXCEPTION";
                body = new XElement(Soap + "Fault",
                    new XElement("faultcode", new XAttribute(XNamespace.Xmlns + "sf", Api.NamespaceName), "sf:" + code),
                    new XElement("faultstring", e is Fault ? e.Message : code + ": " + e.Message),
                    new XElement("detail", new XElement(Api + "fault", new XElement(Api + "exceptionCode", code))));
            }
            var envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "sf", Sf.NamespaceName),
                new XElement(Soap + "Body", body));
            var bytes = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "UTF-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
            var res = context.Response;
            res.StatusCode = status;
            res.ContentType = "text/xml; charset=utf-8";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
            res.Close();
        }

        private IEnumerable<XElement> Dispatch(string path, XElement call, string sessionId)
        {
            string op = call.Name.LocalName;
            if (op == "login")
                return new[] { Login((string)call.Element(Api + "username"), (string)call.Element(Api + "password")) };

            if (sessionId == null || !_sessions.ContainsKey(sessionId))
                throw new Fault("INVALID_SESSION_ID", "Invalid Session ID found in SessionHeader");
            if (path.TrimEnd('/') != _orgPath)
                throw new Fault("INVALID_OPERATION", "call the serverUrl of the login result, not " + path);
            string userId = _sessions[sessionId];

            switch (op)
            {
                case "query":
                    return new[] { Query((string)call.Element(Api + "queryString")) };
                case "queryMore":
                    return new[] { QueryMore((string)call.Element(Api + "queryLocator")) };
                case "create":
                    return call.Elements(Api + "sObjects").Select(o => Save(o, userId, true)).ToList();
                case "update":
                    return call.Elements(Api + "sObjects").Select(o => Save(o, userId, false)).ToList();
                case "delete":
                    return call.Elements(Api + "ids").Select(i => Delete((string)i)).ToList();
                default:
                    throw new Fault("INVALID_OPERATION", "unsupported call " + op);
            }
        }

        private XElement Login(string username, string password)
        {
            var user = Table("User").FirstOrDefault(u =>
                string.Equals(Field(u, "Username"), username, StringComparison.OrdinalIgnoreCase) &&
                Field(u, "Password") + Field(u, "SecurityToken") == password);
            if (user == null)
                throw new Fault("INVALID_LOGIN", "Invalid username, password or security token");
            string sessionId = Guid.NewGuid().ToString("N");
            _sessions[sessionId] = user["Id"];
            return new XElement(Api + "result",
                new XElement(Api + "serverUrl", _prefix.TrimEnd('/') + _orgPath),
                new XElement(Api + "sessionId", sessionId),
                new XElement(Api + "userId", user["Id"]),
                new XElement(Api + "userInfo",
                    new XElement(Api + "profileId", Field(user, "ProfileId")),
                    new XElement(Api + "userFullName", Field(user, "Name"))));
        }

        private static readonly Regex Soql = new Regex(
            @"^\s*select\s+(?<fields>.+?)\s+from\s+(?<obj>\w+)(?:\s+where\s+(?<where>.+?))?(?:\s+limit\s+(?<limit>\d+))?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Condition = new Regex(
            @"^\s*(?<field>\w+)\s*(?:=\s*(?<value>'(?:[^'\\]|\\.)*')|in\s*\((?<list>[^)]*)\))\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Literal = new Regex(@"'((?:[^'\\]|\\.)*)'");

        private XElement Query(string soql)
        {
            var m = Soql.Match(soql ?? "");
            if (!m.Success)
                throw new Fault("MALFORMED_QUERY", "unsupported query: " + soql);
            string obj = m.Groups["obj"].Value;
            if (!Store.Keys.Any(k => k.Equals(obj, StringComparison.OrdinalIgnoreCase)))
                throw new Fault("INVALID_TYPE", "sObject type '" + obj + "' is not supported.");
            obj = Store.Keys.First(k => k.Equals(obj, StringComparison.OrdinalIgnoreCase));

            IEnumerable<Dictionary<string, string>> rows = Store[obj];
            if (m.Groups["where"].Success)
            {
                // Conditions joined by AND; a quoted value may hold " and ", so split only outside quotes.
                foreach (var part in Regex.Split(m.Groups["where"].Value, @"\s+and\s+(?=(?:[^']*'[^']*')*[^']*$)", RegexOptions.IgnoreCase))
                {
                    var c = Condition.Match(part);
                    if (!c.Success)
                        throw new Fault("MALFORMED_QUERY", "unsupported condition: " + part);
                    var values = Literal.Matches(c.Groups["value"].Success ? c.Groups["value"].Value : c.Groups["list"].Value)
                        .Cast<Match>().Select(v => Regex.Unescape(v.Groups[1].Value)).ToList();
                    string field = c.Groups["field"].Value;
                    rows = rows.Where(r => values.Any(v => string.Equals(Field(r, field), v, StringComparison.OrdinalIgnoreCase))).ToList();
                }
            }
            if (m.Groups["limit"].Success)
                rows = rows.Take(int.Parse(m.Groups["limit"].Value));

            var fields = m.Groups["fields"].Value.Split(',').Select(f => f.Trim()).ToList();
            var records = rows.Select(r => Record(obj, r, fields)).ToList();
            return Batch(Guid.NewGuid().ToString("N"), records, 0);
        }

        /// <summary>The batch of records from the given index; a locator "cursor-next index" names the batch after it.</summary>
        private XElement Batch(string cursor, List<XElement> records, int from)
        {
            bool done = records.Count <= from + BatchSize;
            if (done) _cursors.Remove(cursor); else _cursors[cursor] = records;
            return new XElement(Api + "result",
                new XElement(Api + "done", done ? "true" : "false"),
                done ? new XElement(Api + "queryLocator", new XAttribute(Xsi + "nil", "true")) : new XElement(Api + "queryLocator", cursor + "-" + (from + BatchSize)),
                records.Skip(from).Take(BatchSize),
                new XElement(Api + "size", records.Count));
        }

        private XElement QueryMore(string locator)
        {
            int dash = locator == null ? -1 : locator.LastIndexOf('-');
            if (dash < 0 || !_cursors.TryGetValue(locator.Substring(0, dash), out var records))
                throw new Fault("INVALID_QUERY_LOCATOR", "invalid query locator");
            return Batch(locator.Substring(0, dash), records, int.Parse(locator.Substring(dash + 1)));
        }

        /// <summary>A record with the selected fields; "Parent.Field" reads the record that ParentId (or Parent__c
        /// for Parent__r) points at.</summary>
        private XElement Record(string obj, Dictionary<string, string> row, List<string> fields, XName name = null)
        {
            var e = new XElement(name ?? Api + "records", new XAttribute(Xsi + "type", "sf:" + obj), Value("Id", Field(row, "Id")));
            foreach (var group in fields.GroupBy(f => f.Contains('.') ? f.Substring(0, f.IndexOf('.')) : null, StringComparer.OrdinalIgnoreCase))
            {
                if (group.Key == null)
                {
                    foreach (var f in group.Where(f => !f.Equals("Id", StringComparison.OrdinalIgnoreCase)))
                    {
                        string key = row.Keys.FirstOrDefault(k => k.Equals(f, StringComparison.OrdinalIgnoreCase));
                        if (key != null) e.Add(Value(key, row[key]));
                    }
                    continue;
                }
                string rel = group.Key;
                string idField = rel.EndsWith("__r", StringComparison.OrdinalIgnoreCase) ? rel.Substring(0, rel.Length - 3) + "__c" : rel + "Id";
                string parentId = Field(row, idField);
                var parent = Store.SelectMany(t => t.Value.Select(r => new { Obj = t.Key, Row = r }))
                    .FirstOrDefault(p => parentId != null && Field(p.Row, "Id") == parentId);
                if (parent != null)
                    e.Add(Record(parent.Obj, parent.Row, group.Select(f => f.Substring(rel.Length + 1)).ToList(), Sf + rel));
            }
            return e;
        }

        private XElement Save(XElement sObject, string userId, bool create)
        {
            string type = ((string)sObject.Attribute(Xsi + "type") ?? "").Split(':').Last();
            var table = Table(type);
            var given = sObject.Elements().Where(f => (string)f.Attribute(Xsi + "nil") != "true")
                .ToDictionary(f => f.Name.LocalName, f => f.Value);
            Dictionary<string, string> row;
            if (create)
            {
                row = new Dictionary<string, string> { ["Id"] = "a0" + (++_nextId).ToString("D13"), ["CreatedById"] = userId };
                if (!Store.ContainsKey(type)) Store[type] = table;
                table.Add(row);
            }
            else
            {
                row = table.FirstOrDefault(r => given.ContainsKey("Id") && Field(r, "Id") == given["Id"]);
                if (row == null)
                    return Result(given.ContainsKey("Id") ? given["Id"] : null, "ENTITY_IS_DELETED", "entity is deleted");
            }
            foreach (var f in given.Where(f => f.Key != "Id"))
                row[f.Key] = f.Value;
            row["LastModifiedById"] = userId;
            row["LastModifiedDate"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
            return Result(row["Id"], null, null);
        }

        private XElement Delete(string id)
        {
            var table = Store.Values.FirstOrDefault(t => t.Any(r => Field(r, "Id") == id));
            if (table == null)
                return Result(id, "ENTITY_IS_DELETED", "entity is deleted");
            table.RemoveAll(r => Field(r, "Id") == id);
            return Result(id, null, null);
        }

        private static XElement Result(string id, string statusCode, string message)
        {
            var e = new XElement(Api + "result");
            if (statusCode != null)
                e.Add(new XElement(Api + "errors", new XElement(Api + "message", message), new XElement(Api + "statusCode", statusCode)));
            e.Add(id == null ? new XElement(Api + "id", new XAttribute(Xsi + "nil", "true")) : new XElement(Api + "id", id));
            e.Add(new XElement(Api + "success", statusCode == null ? "true" : "false"));
            return e;
        }

        private List<Dictionary<string, string>> Table(string obj)
        {
            return Store.TryGetValue(obj, out var table) ? table : new List<Dictionary<string, string>>();
        }

        private static string Field(Dictionary<string, string> row, string field)
        {
            return row.FirstOrDefault(f => f.Key.Equals(field, StringComparison.OrdinalIgnoreCase)).Value;
        }

        private static XElement Value(string field, string value)
        {
            return value == null ? new XElement(Sf + field, new XAttribute(Xsi + "nil", "true")) : new XElement(Sf + field, value);
        }
    }
}
