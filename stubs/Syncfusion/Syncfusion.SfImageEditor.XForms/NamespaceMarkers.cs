// Stand-in for Syncfusion namespaces that the app's files only name in a `using` (not served here). A namespace
// of a referenced assembly exists only if a type lives in it, so each holds one internal type and nothing else.
namespace Syncfusion.ImageEditor.XForms
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.ImageEditor
{
    internal static class NamespaceMarker
    {
    }
}
