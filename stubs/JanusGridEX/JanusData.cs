// Stand-in for the Janus.Data namespace of the Janus GridEX library. The suite only names the namespace in using
// lines (032 RwMarkerControl.cs, RwSnippetControl.cs); this type only makes the namespace exist.
namespace Janus.Data
{
    internal static class NamespaceMarker { }
}
