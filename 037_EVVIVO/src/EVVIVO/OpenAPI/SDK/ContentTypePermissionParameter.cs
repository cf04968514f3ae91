/*
 * Bundles a content-type identifier with an identity token parameter, so one request carries both
 * the content type and the identity.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_ContentTypePermissionParameter
    {
        public KLOpenAPI_ContentTypeIdentifierParameter ContentTypeIdentifierParameter { get; set; }

        public KLOpenAPI_IdentityTokenParameter IdentityTokenParameter { get; set; }
    }
}
