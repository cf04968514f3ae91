/*
 * Data payloads for identity permissions and catalog sync. Each permission set pairs an identity
 * token with a permission string, so one token may appear in several entries. A sync result lists
 * removed and added identities as KLOpenAPI_CatalogIdentityBaseDTO items, the same type the
 * catalog identity collection response returns.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_IdentityPermissionsDTO_Data_IdentityPermissionSets
    {
        public string IdentityToken { get; set; }

        public string Permission { get; set; }
    }

    public class KLOpenAPI_IdentityPermissionsDTO_Data
    {
        public System.Collections.Generic.List<string> V1_Identities { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_IdentityPermissionsDTO_Data_IdentityPermissionSets> IdentityPermissionSets { get; set; }
    }

    public class KLOpenAPI_DataResponseCatalogSyncDTO_Data
    {
        public System.Collections.Generic.List<KLOpenAPI_CatalogIdentityBaseDTO> Removed { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_CatalogIdentityBaseDTO> Added { get; set; }
    }
}
