// Stand-in for the Syncfusion namespace Syncfusion.XForms.ImageEditor (not served here), which the app's files only
// name in a `using`: one internal type makes the namespace exist.
namespace Syncfusion.XForms.ImageEditor
{
    internal static class NamespaceMarker
    {
    }
}
