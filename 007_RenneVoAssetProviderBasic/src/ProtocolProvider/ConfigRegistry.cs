using System.Collections.Generic;
using RenneVo.Core;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    /// <summary>
    /// Registered asset URLs live in the application settings, one element per URL, under a key
    /// chosen by asset type.
    /// </summary>
    public static class ConfigRegistry
    {
        public static string[] GetRegistered(AssetType type, string startsWith)
        {
            List<string> result = new List<string>();
            string[] list = CommanderOptions.Current.ConfigGetElements(GetManagerKeyFromAssetType(type));

            foreach (string item in list)
            {
                // One key holds URLs of every protocol, so the scheme prefix filters them.
                if (item.StartsWith(startsWith))
                {
                    result.Add(item);
                }
            }
            return result.ToArray();
        }

        public static void Register(string url, AssetType type)
        {
            CommanderOptions.Current.ConfigSetValue(GetManagerKeyFromAssetType(type), url, type.ToString());
        }

        public static void Unregister(string url, AssetType type)
        {
            CommanderOptions.Current.ConfigRemoveElement(GetManagerKeyFromAssetType(type), url);
        }

        public static string GetManagerKeyFromAssetType(AssetType type)
        {
            switch (type)
            {
                case AssetType.Appspace:
                    return "http://rennevo.com/commander/appspacemanager/installed";
                case AssetType.Action:
                    return "http://rennevo.com/commander/actionmanager/installed";
                // Every other type shares the empty key.
                default:
                    return "";
            }
        }
    }
}
