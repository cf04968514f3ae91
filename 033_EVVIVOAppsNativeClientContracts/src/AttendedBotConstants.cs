using System.IO;
using System;

namespace EVVIVO.Apps.NativeClient.Contracts
{
    /// <summary>
    /// Defines the <see cref="AttendedBotConstants" />
    /// </summary>
    public static class AttendedBotConstants
    {
        /// <summary>
        /// Defines the <see cref="Keys" />
        /// </summary>
        public static class Keys
        {
            /// <summary>
            /// Defines the EncryptedAppsAliasToken
            /// </summary>
            public const string EncryptedAppsAliasToken = "EncryptedAppsAliasToken";

            /// <summary>
            /// Defines the UseSSL
            /// </summary>
            public const string UseSSL = "UseSSL";
        }

        /// <summary>
        /// Defines the <see cref="Scopes" />
        /// </summary>
        public static class Scopes
        {
            /// <summary>
            /// Defines the AttendedBot
            /// </summary>
            public const string AttendedBot = "AttendedBot";
        }
        /// <summary>
        /// Defines the <see cref="ClientStorage" />
        /// </summary>
        public static class ClientStorage
        {
            /// <summary>
            /// Defines the DirectoryName
            /// </summary>
            public const string DirectoryName = @"AlvaDor\AttendedBot";

            /// <summary>
            /// Defines the SettingsFileName
            /// </summary>
            public const string SettingsFileName = "settings.db";

            /// <summary>
            /// Defines the LogDirectory
            /// </summary>
            public const string LogDirectory = "Logs";
            /// <summary>
            /// Defines the SettingsFilePath
            /// </summary>
            public static readonly string SettingsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                DirectoryName,
                SettingsFileName);

            /// <summary>
            /// Defines the LogsFilePath
            /// </summary>
            public static readonly string LogsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                DirectoryName,
                LogDirectory);
        }
    }
}
