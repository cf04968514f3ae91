// App.xaml.cs imports this namespace, which holds no type of its own yet; the marker lets the import resolve.
namespace BotGateway.WPF.Service.Models { internal static class NamespaceMarker { } }
