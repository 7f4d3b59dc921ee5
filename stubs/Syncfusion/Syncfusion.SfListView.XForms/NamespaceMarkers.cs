// Stand-in for Syncfusion namespaces that the app's files only name in a `using` (not served here). A namespace
// of a referenced assembly exists only if a type lives in it, so each holds one internal type and nothing else.
namespace Syncfusion.ListView.XForms.Control
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.ListView.XForms.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.ComboBox
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.TextInputLayout
{
    internal static class NamespaceMarker
    {
    }
}
