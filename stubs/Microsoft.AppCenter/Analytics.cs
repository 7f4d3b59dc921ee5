// Stand-in for the namespace Microsoft.AppCenter.Analytics (not served here), which the app's files only name in a
// `using`: one internal type makes the namespace exist.
namespace Microsoft.AppCenter.Analytics
{
    internal static class NamespaceMarker
    {
    }
}
