/*
 * Same members and numbers as OrderTempsType, but a distinct type that needs a cast to convert.
 */
namespace WelbeTra.Enum
{
    public enum ProductTempsType
    {
        _ = 0,
        Done = 1,
        Canceled = 2
    }
}
