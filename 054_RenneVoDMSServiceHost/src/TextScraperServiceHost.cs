/*
 * Configures the base named-pipe host for the text scraper service, supplying the pipe address
 * prefix, contract and implementation type that the base constructor combines with the session
 * number.
 */
using System;
using RenneVo.DMS.Service.Plugins.TextScraper;

namespace RenneVo.DMS.ServiceHost
{
    class TextScraperServiceHost : BaseServiceHost
    {
        public override string Uri
        {
            get { return @"net.pipe://localhost/RenneVo.DMS.TextScrapeService"; }
        }

        public override Type ServiceContract
        {
            get { return typeof(ITextScraperService); }
        }

        public override Type ServiceType
        {
            get { return typeof(TextScraperService); }
        }
    }
}
