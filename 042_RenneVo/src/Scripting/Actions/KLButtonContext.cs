/*
 * Holds the raw payload string for a button-triggered action; instances are built only through the
 * two internal factories, which produce identical contexts from the given payload.
 */
using System.Web;
using GatewayOperationsService.Client;
using GatewayOperationsService.Client.GatewayOpsService;
using RenneVo.Core;
using RenneVo.Logging;
using System.Timers;
using Newtonsoft.Json;

namespace RenneVo.Scripting.Actions
{
  public class KLButtonContext
  {
    /// <summary>
    /// Set once at construction, and the private setter keeps it unchanged afterwards.
    /// </summary>
    public string RawPayload { get; private set; }

    private KLButtonContext(string rawPayload)
    {
      RawPayload = rawPayload;
    }

    internal static KLButtonContext GetKLButtonContext(string rawPayload)
    {
      return new KLButtonContext(rawPayload);
    }

    internal static KLButtonContext GetKLButtonSimulatorService(string rawPayload)
    {
      return new KLButtonContext(rawPayload);
    }
  }
}
