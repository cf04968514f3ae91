/*
 * Pairs an identity token with a catalog id in one request value.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_IdentityTokenParameter
    {
        public string IdentityToken { get; set; }
        public string CatalogId { get; set; }
    }
}
