/*
 * Builds the host settings once, at construction. It reads the assembly version and an optional
 * certificate file path and password from the app settings. It reads the UseSSL flag from the
 * persisted configuration store, and writes a default into the store when the flag is missing.
 */
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Apps.NativeClient.Contracts.Config;
using EVVIVO.Apps.NativeClient.Security;
using EVVIVO.Persistence.Contracts;
using System;
using System.Configuration;

namespace EVVIVO.Apps.NativeClient.Host.Config
{
    public class NativeClientHostConfiguration : INativeClientHostConfiguration
    {
        public string Version { get; }
        public string OverrideCertificatePath { get; set; }
        public string OverrideCertificatePass { get; set; }
        public bool UseSSL { get; set; }

        public NativeClientHostConfiguration(ISerializedObjectStore serializedObjectStore)
        {
            Version = typeof(NativeClientHostConfiguration).Assembly.GetName().Version.ToString();
            OverrideCertificatePath = ConfigurationManager.AppSettings["CertificateOverridePath"];
            OverrideCertificatePass = ConfigurationManager.AppSettings["CertificateOverridePassword"];

            // When the store has no AttendedBot/UseSSL entry, SSL defaults to on, and that default
            // is saved so later runs read the same value.
            if (!serializedObjectStore.TryGetConfigurationEntry<bool>("AttendedBot", "UseSSL", out bool useSSL))
            {
                useSSL = true;
                serializedObjectStore.TrySaveConfigurationEntry<bool>("AttendedBot", "UseSSL", useSSL);
            }
            UseSSL = useSSL;
        }
    }
}
