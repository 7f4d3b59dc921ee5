/*
 * Describes one product line of a queued factor, with the same fields as the preparation detail
 * shape plus IsEditable and IsAvailable. Both added flags are plain bools and read false when not
 * set.
 */
using WelbeTra.Enum;
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductQueueDetailDto
    {
        public int Id { get; set; }
        public int FactorId { get; set; }
        public int ProductId { get; set; }
        public int Price { get; set; }
        public int Fie { get; set; }
        public int Count { get; set; }
        public int CountSupplied { get; set; }
        public int Score { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public List<string> Items { get; set; }
        public string Description { get; set; } 
        public string CustomerDescription { get; set; } 
        public string SupportDescription { get; set; }
        public bool IsEditable { get; set; }
        public bool IsAvailable { get; set; }
    }
}
