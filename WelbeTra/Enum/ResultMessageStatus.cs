/*
 * Kinds of result message, from Default at 0 to Error at 4.
 */
namespace WelbeTra.Enum
{
    public enum ResultMessageStatus
    {
        Default = 0,
        Success = 1,
        Info = 2,
        Alert = 3,
        Error = 4
    }
}
