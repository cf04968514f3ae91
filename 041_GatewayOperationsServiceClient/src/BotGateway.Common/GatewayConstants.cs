using System;
using System.IO;

namespace BotGateway.Common
{
    public static class GatewayConstants
    {
        public static class BotGatewaySettingsStorage
        {
            /// <summary>
            /// Settings database of the gateway tray app, under the user's application data.
            /// </summary>
            public static readonly string ClientStorageFilePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlvaDor", "BotGateway", "settings.db");
        }
    }
}
