/*
 * Outcomes Done and Canceled, with the member named _ at 0 as the default.
 */
namespace WelbeTra.Enum
{
    public enum OrderTempsType
    {
        _ = 0,
        Done = 1,
        Canceled = 2
    }
}
