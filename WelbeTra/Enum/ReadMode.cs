/*
 * Add and Del modes; Add is 0 and so the default.
 */
namespace WelbeTra.Enum
{
    public enum ReadMode
    {
        Add = 0,
        Del = 1
    }
}
