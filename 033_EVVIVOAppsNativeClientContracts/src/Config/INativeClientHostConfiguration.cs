/*
 * Contract for host settings: a read-only version, certificate path and password overrides, and an
 * SSL on/off flag.
 */
using System;

namespace EVVIVO.Apps.NativeClient.Contracts.Config
{
    public interface INativeClientHostConfiguration
    {
        string Version { get; }
        string OverrideCertificatePath { get; set; }
        string OverrideCertificatePass { get; set; }
        bool UseSSL { get; set; }
    }
}
