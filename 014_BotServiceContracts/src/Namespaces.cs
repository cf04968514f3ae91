// Sub-namespace that 035 imports but that holds no type of its own yet; the marker lets the
// import resolve.
namespace BotService.Contracts.Service { internal static class NamespaceMarker { } }
