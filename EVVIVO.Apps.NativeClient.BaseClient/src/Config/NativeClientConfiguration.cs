using System;
using EVVIVO.Apps.NativeClient.Contracts.Config;

namespace EVVIVO.Apps.NativeClient.BaseClient.Config
{
    /// <summary>
    /// Holds the address of the API and web portal that the client talks to.
    /// </summary>
    public class NativeClientConfiguration : INativeClientConfiguration
    {
        public Uri ApiUrl { get; set; }
    }
}
