/*
 * Wraps a search outcome: a status flag and a typed result.
 */
namespace BrilaVel.Model
{
    public class SearchResult<T>
    {
        public bool Status { get; set; }

        public T Result { get; set; }
    }
}
