using System.Linq;
using System.Net;
using Microsoft.Net.Http.Server;

namespace DRAROLIO.Communication.Pipeline.NetCoreWebSocket
{
    public static class CookieTools
    {
        /// <summary>
        /// Single throws when the headers hold no Cookie entry or more than one, so callers need
        /// exactly one.
        /// </summary>
        public static CookieCollection GetCookies(this HeaderCollection hc)
        {
            //  find the cookie string line
            var r = hc.Single(h => h.Key == "Cookie");
            return CookieTools.GetAllCookiesFromHeader(r.Value);
        }

        public static CookieCollection GetAllCookiesFromHeader(string strHeader)
        {
            var cookieCol = new CookieCollection();
            string[] cookies = strHeader.Split(';');
            foreach(string c in cookies)
            {
                // A part without '=' gives -1 here and is skipped; an empty part, as from a
                // trailing ';', is skipped the same way.
                int indexEquals = c.IndexOf('=');
                if (indexEquals < 0)
                    continue;
                var cookie = new Cookie();
                cookie.Name = c.Substring(0, indexEquals).Trim();
                cookie.Value = c.Substring(indexEquals + 1).Trim();
                cookieCol.Add(cookie);
            }
            return cookieCol;
        }
    }
}
