// Namespace that 035 imports but that holds no type of its own yet; the marker lets the import
// resolve.
namespace DRAROLIO.Communication.Contracts.Serialization { internal static class NamespaceMarker { } }
