namespace WelbeTra.Dto.Common
{
    /// <summary>
    /// One page of a list request; Page is 1-based and ExtraData carries the list's own caller.
    /// </summary>
    public class PagingDto
    {
        public int Page { get; set; }
        public int PageCount { get; set; }
        public object ExtraData { get; set; }
    }
}
