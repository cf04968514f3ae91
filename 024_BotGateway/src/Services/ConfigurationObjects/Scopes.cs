/*
 * Scope name grouping all gateway ticket entries in configuration persistence.
 */
namespace BotGateway.Services.ConfigurationObjects
{
    public class Scopes
    {
        public static string Gateway = "botgateway";
    }
}
