// Stand-in for the Syncfusion namespace Syncfusion.SfTabView.XForms (not served here), which the app's files
// only name in a `using`: one internal type makes the namespace exist.
namespace Syncfusion.SfTabView.XForms
{
    internal static class NamespaceMarker
    {
    }
}
