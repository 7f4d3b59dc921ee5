using WelbeTra.Enum;

namespace WelbeTra.Dto.Common
{
    /// <summary>
    /// Where a slider or an ad leads: the kind of target and its value (an id, a search text or an address).
    /// </summary>
    public class AppLink
    {
        public LinkPart LinkPart { get; set; }
        public string Value { get; set; }
    }
}
