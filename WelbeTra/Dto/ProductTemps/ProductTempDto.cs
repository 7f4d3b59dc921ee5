/*
 * Lists one pending product edit and mirrors the order edit shape, with ProductId in place of
 * OrderId. Both ids are nullable, and two flags mark image and property changes.
 */
using System;

namespace WelbeTra.Dto.ProductTemps
{
    public class ProductTempDto
    {
        public string ProductName { get; set; }

        public int? ProductId { get; set; }

        public int? SellerId { get; set; }

        public string SellerName { get; set; }

        public string UserName { get; set; }

        public DateTime InsertDateTime { get; set; }

        public bool IsImagedChange { get; set; }
        public bool IsPropChange { get; set; }
    }
}
