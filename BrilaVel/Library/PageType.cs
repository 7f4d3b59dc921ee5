namespace BrilaVel.Library
{
    /// <summary>
    /// The kind of page WebBrowserPage loads by name.
    /// </summary>
    public enum PageType
    {
    }
}
