/*
 * Order product DTO extended with display values: item presence, a status description and its
 * items converted to the model type.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using WelbeTra.Enum;
using System.Collections.Generic;

namespace BrilaVel.Model.Orders
{
    public class SellerOrderProduct : SellerOrderProductDto
    {
        public bool HasItem => SellerOrderProductItems.Count > 0;
        public string StatusName => AppUtility.GetEnumDescription<ChangeAvailableSellerOrderProductMode>(Status);
        /// <summary>
        /// A new list is built on each access, so edits to it do not change
        /// SellerOrderProductItems.
        /// </summary>
        public List<SellerOrderProductItem> OrderProductItems => AppUtility.SerializeDeserialize<List<SellerOrderProductItem>>(SellerOrderProductItems);
    }
}
