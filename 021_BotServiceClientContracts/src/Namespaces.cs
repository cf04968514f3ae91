// Sub-namespaces that 006 and 016 import but that hold no type of their own yet; one marker each
// lets the imports resolve.
namespace BotService.Client.Contracts.Cache { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Dispatch { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Events { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Files { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Generated { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Misc { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Streaming { internal static class NamespaceMarker { } }
namespace BotService.Client.Contracts.Webinar { internal static class NamespaceMarker { } }
