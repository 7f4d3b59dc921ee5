/*
 * Describes one shop work time row for a day of the week, with AzDate and TaDate as full DateTime
 * values and separate IsReserve and IsClose flags.
 */
using System;

namespace WelbeTra.Dto.Seller
{
    public class OrderShopWorkTimeDto
    {
        public int Id { get; set; }
        public DayOfWeek Days { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public DateTime AzDate { get; set; }
        public DateTime TaDate { get; set; }
        public bool IsReserve { get; set; }
        public bool IsClose { get; set; }
    }
}
