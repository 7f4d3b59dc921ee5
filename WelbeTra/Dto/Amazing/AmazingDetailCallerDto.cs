/*
 * Carries an optional category filter and the sort order for listing discounted products.
 */
using WelbeTra.Enum;

namespace WelbeTra.Dto.Amazing
{
    public class AmazingDetailCallerDto
    {
        public int? CatId { get; set; }
        public AmazingSort AmazingSort { get; set; }
    }
}
