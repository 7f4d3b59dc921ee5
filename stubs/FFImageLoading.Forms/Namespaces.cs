// Stand-in for FFImageLoading (not served here): the types of the core namespaces that the CachedImage stand-in
// needs, and one placeholder in each namespace the app only names in a `using`.
namespace FFImageLoading
{
    /// <summary>What a loaded image is; only its height in pixels is read.</summary>
    public class ImageInformation
    {
        public ImageInformation(int originalHeight)
        {
            OriginalHeight = originalHeight;
        }

        public int OriginalHeight { get; }
    }

    public enum CacheType
    {
        None
    }
}

namespace FFImageLoading.Transformations
{
    internal static class Placeholder
    {
    }
}

namespace FFImageLoading.Extensions
{
    internal static class Placeholder
    {
    }
}
