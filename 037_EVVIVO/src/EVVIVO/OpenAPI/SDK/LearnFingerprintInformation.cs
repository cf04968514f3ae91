/*
 * Response wrapper holding one KLOpenAPI_LearnFingerprintInformation in Data, with a Success flag.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_DataResponseLearnFingerprintInformation
    {
        public KLOpenAPI_LearnFingerprintInformation Data { get; set; }

        public bool Success { get; set; }
    }
}
