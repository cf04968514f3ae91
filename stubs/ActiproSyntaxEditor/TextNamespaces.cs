// Stand-in for the ActiproSoftware.Text.Implementation and ActiproSoftware.Text.Parsing.LLParser namespaces of Actipro
// SyntaxEditor. The suite only names them in using lines (042 DataTypes.cs); these types only make them exist.
namespace ActiproSoftware.Text.Implementation
{
    internal static class NamespaceMarker { }
}

namespace ActiproSoftware.Text.Parsing.LLParser
{
    internal static class NamespaceMarker { }
}
