/*
 * Image formats, each carrying its file extension with a leading dot as its Description text.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum ImageFormat
    {
        [Description(".Jpg")]
        Jpg = 0,

        [Description(".Jpeg")]
        Jpeg = 1,

        [Description(".Png")]
        Png = 2,

        [Description(".Gif")]
        Gif = 3
    }
}
