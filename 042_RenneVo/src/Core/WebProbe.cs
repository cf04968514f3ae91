using System.Net;

namespace RenneVo.Core
{
    /// <summary>
    /// Hands out the web client used for plain downloads (Utility.DownloadToString, Serializer.DeserializeFromUrl,
    /// GoogleGeocoder), going through the system proxy with the user's credentials.
    /// </summary>
    public static class WebProbe
    {
        public static WebClient GetWebClient()
        {
            WebClient client = new WebClient();
            client.UseDefaultCredentials = true;
            if (client.Proxy != null)
                client.Proxy.Credentials = CredentialCache.DefaultCredentials;
            return client;
        }
    }
}
