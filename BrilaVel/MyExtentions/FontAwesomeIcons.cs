namespace BrilaVel.MyExtentions
{
    /// <summary>
    /// Font Awesome glyphs the pages show through FontImageExtension.
    /// </summary>
    public static class FontAwesomeIcons
    {
        public const string Trash = "\uf2ed";
        public const string PhotoVideo = "\uf87c";
        public const string Camera = "\uf030";
        public const string Tags = "\uf02c";
        public const string BarcodeScan = "\uf02a";
    }
}
