/*
 * Pairs a numeric id with a name for search lists.
 */
namespace BrilaVel.Model
{
    public class SearchData
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
