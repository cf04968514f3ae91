// The Appspace Editor's connector wizard files import RenneVo.ScriptEditor.ServerScriptEditor but use none of its
// types, and none of them survives; this type only makes the namespace exist.
namespace RenneVo.ScriptEditor.ServerScriptEditor
{
    internal static class NamespaceMarker { }
}
