/*
 * Holds string constants for audit entries: a service name and two scope names, grouped under a
 * nested Scopes class.
 */
namespace BotService.Contracts.Audit
{
    /// <summary>
    /// Audit constants
    /// </summary>
    public static class AuditConstants
    {    
        public static class Scopes
        {
            public const string ServiceName = "botServices";
            public const string ConsumptionScope = "consumption";
            public const string FinishBotAutomation = "finishBotAutomation";
        }
    }
}
