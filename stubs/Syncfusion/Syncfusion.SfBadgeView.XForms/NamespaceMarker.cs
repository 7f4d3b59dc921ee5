// Stand-in for the Syncfusion namespace Syncfusion.SfBadgeView.XForms (not served here), which the app's files
// only name in a `using`: one internal type makes the namespace exist.
namespace Syncfusion.SfBadgeView.XForms
{
    internal static class NamespaceMarker
    {
    }
}
