/*
 * Like the single-item wrapper, except that Data is a list of
 * KLOpenAPI_LearnFingerprintInformation that stays null until assigned.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_DataResponseLearnFingerprintInformationList
    {
        public System.Collections.Generic.List<KLOpenAPI_LearnFingerprintInformation> Data { get; set; }

        public bool Success { get; set; }
    }
}
