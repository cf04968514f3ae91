// Stand-in for the VisualHint.SmartPropertyGrid.PropertyPages, .Editors.Collection and .Attributes namespaces of
// SmartPropertyGrid. The suite only names them in using lines (042 ScriptParameterEditorForm.cs); these types only
// make them exist.
namespace VisualHint.SmartPropertyGrid.PropertyPages { internal static class NamespaceMarker { } }
namespace VisualHint.SmartPropertyGrid.Editors.Collection { internal static class NamespaceMarker { } }
namespace VisualHint.SmartPropertyGrid.Attributes { internal static class NamespaceMarker { } }
