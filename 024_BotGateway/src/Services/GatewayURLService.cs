/*
 * Accepts a gateway address only when it is a bare host under an allowed domain, and turns a host
 * into the gateway's secure WebSocket endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BotGateway.Contracts;

namespace BotGateway.Services
{
    public class GatewayURLService : IGatewayURLService
    {
        public bool ValidateURL(string url)
        {
            var candidate = url.Contains("://") ? url : "https://" + url;
            Uri uri;
            // Anything past the host fails: gateway-one.example/x gives PathAndQuery "/x";
            // fragments and user info fail too.
            if (!Uri.TryCreate(candidate, UriKind.Absolute, out uri)
                || uri.PathAndQuery != "/"
                || !string.IsNullOrEmpty(uri.Fragment)
                || !string.IsNullOrEmpty(uri.UserInfo))
            {
                return false;
            }

            var hostName = uri.Host;
            // Case-insensitive exact or subdomain match: api.gateway-one.example passes,
            // xgateway-one.example fails because a dot must precede the domain.
            return DomainWhitelist.Any(domain =>
                hostName.Equals(domain, StringComparison.OrdinalIgnoreCase)
                || hostName.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase));
        }

        public Uri GetGatewayHostURL(string host)
        {
            var wssUrl = "wss://{0}/_wsgateway_1/";
            var bareUrl = (host.Contains("://") ? host.Substring(host.IndexOf("://") + 3) : host).Replace("/", "");

            return new Uri(string.Format(wssUrl, bareUrl));
        }

        private readonly List<string> DomainWhitelist = new List<string>()
        {
            "gateway-one.example",
            "gateway-two.example",
            "gateway-lab.example",
            "gateway-dev.example",
            "partner-cloud.example",
            "partner-short.example",
            "product-site.example"
        };
    }
}
