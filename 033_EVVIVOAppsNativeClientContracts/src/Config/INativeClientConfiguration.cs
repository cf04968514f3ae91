/*
 * Contract for native client configuration, exposing the API base address as a settable Uri.
 */
using System;

namespace EVVIVO.Apps.NativeClient.Contracts.Config
{
    public interface INativeClientConfiguration
    {
        Uri ApiUrl { get; set; }
    }
}
