// Stand-in for Microsoft.Net.Http.Server's RequestContext/Request/HeaderCollection: the upgrade
// request as read by the WebSocketExtensions stand-in server, with its path and headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Net.Http.Server
{
    public class RequestContext
    {
        public RequestContext(Request request)
        {
            Request = request;
        }

        public Request Request { get; }
    }

    public class Request
    {
        public Request(string rawUrl, HeaderCollection headers)
        {
            RawUrl = rawUrl;
            Headers = headers;
        }

        public string RawUrl { get; }
        public HeaderCollection Headers { get; }
    }

    /// <summary>
    /// Headers by name, case-insensitive; a header sent more than once holds its values joined
    /// with ", " ("; " for Cookie).
    /// </summary>
    public class HeaderCollection : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();

        public void Add(string name, string value)
        {
            var i = _headers.FindIndex(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
            {
                _headers.Add(new KeyValuePair<string, string>(name, value));
            }
            else
            {
                var separator = string.Equals(name, "Cookie", StringComparison.OrdinalIgnoreCase) ? "; " : ", ";
                _headers[i] = new KeyValuePair<string, string>(_headers[i].Key, _headers[i].Value + separator + value);
            }
        }

        public string this[string name]
        {
            get { return _headers.FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value; }
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _headers.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
