// Stand-in for the seller web service, which cannot be had here: the made-to-order products of the shops
// (groups, units, priced items, pictures), the shops' open/closed state for orders, and the seller's account
// ledger (data/orders.json), with the calls of the order product pages and the account page.
using System.Collections.Generic;
using System.Linq;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Order;
using WelbeTra.Enum;

namespace SellerServer
{
    public partial class SellerData
    {
        public List<OrderShop> OrderShops { get; set; } = new List<OrderShop>();
        public List<OrderShopCat> OrderShopCats { get; set; } = new List<OrderShopCat>();
        public List<SellerUnitDto> SellerUnits { get; set; } = new List<SellerUnitDto>();
        public List<OrderProduct> OrderProducts { get; set; } = new List<OrderProduct>();
        public List<AccKardexAccount> AccKardexAccounts { get; set; } = new List<AccKardexAccount>();
        public List<AccKardexRow> AccKardexRows { get; set; } = new List<AccKardexRow>();

        /// <summary>
        /// The pictures sellers sent, by the address given back for them (kept in memory only).
        /// </summary>
        public Dictionary<string, byte[]> OrderProductPictures { get; set; } = new Dictionary<string, byte[]>();
    }

    /// <summary>
    /// Whether a shop takes orders now.
    /// </summary>
    public class OrderShop
    {
        public int ShopId { get; set; }
        public bool On { get; set; }
    }

    public class OrderShopCat
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public string Title { get; set; }
    }

    public class OrderProduct
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int OrderShopCatId { get; set; }
        public int UnitId { get; set; }
        public ChangeAvailableSellerOrderProductMode Status { get; set; }
        public List<string> Images { get; set; } = new List<string>();
        public List<OrderProductItem> Items { get; set; } = new List<OrderProductItem>();
    }

    /// <summary>
    /// A priced item of an order product; MinOrder and MaxOrder both 0 means not available now, IsSpecial
    /// that the price is agreed per order.
    /// </summary>
    public class OrderProductItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int Price { get; set; }
        public int Discount { get; set; }
        public int Sort { get; set; }
        public int MinOrder { get; set; }
        public int MaxOrder { get; set; }
        public int Score { get; set; }
        public bool IsSpecial { get; set; }
    }

    /// <summary>
    /// The ledger account of a shop (SellerSummeryDto.AccCode).
    /// </summary>
    public class AccKardexAccount
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// One ledger entry, oldest first: Bed is what the seller owes (fees, payouts), Bes what is owed to the seller.
    /// </summary>
    public class AccKardexRow
    {
        public string Code { get; set; }
        public string Date { get; set; }
        public string Title { get; set; }
        public string Detail { get; set; }
        public long Bed { get; set; }
        public long Bes { get; set; }
    }

    public static partial class SellerEndpoints
    {
        private const string OrderProductPictureSite = "https://shop.example/Images/OrderProducts/";

        public static string GetShopWorkTimeStatusAsync(SellerCall call)
        {
            var caller = call.Read<ShopWorkTimeStatusCallerDto>();
            var shop = SellerOrderShop(call, caller.AuthorizeCall, caller.ShopId, out var refusal);
            if (shop == null)
                return refusal;

            return Reply(true, "", shop.On);
        }

        /// <summary>
        /// Opens or closes the shop for orders; a shop without an active order product cannot be opened.
        /// </summary>
        public static string ChangeShopWorkTimeStatusAsync(SellerCall call)
        {
            var shopWorkTimeStatusDto = call.Read<ShopWorkTimeStatusDto>();
            var shop = SellerOrderShop(call, shopWorkTimeStatusDto.AuthorizeCall, shopWorkTimeStatusDto.ShopId, out var refusal);
            if (shop == null)
                return refusal;

            if (shopWorkTimeStatusDto.On &&
                !call.Data.OrderProducts.Any(p => p.ShopId == shop.ShopId && p.Status == ChangeAvailableSellerOrderProductMode.Active))
                return Reply(false, "برای باز کردن فروشگاه حداقل یک محصول سفارشی فعال لازم است");

            shop.On = shopWorkTimeStatusDto.On;
            return Reply(true, shop.On ? "فروشگاه باز شد" : "فروشگاه بسته شد");
        }

        public static string GetSellerOrderProductCatsAsync(SellerCall call)
        {
            var caller = call.Read<SellerOrderProductCatCallerDto>();
            var shop = SellerOrderShop(call, caller.AuthorizeCall, caller.ShopId, out var refusal);
            if (shop == null)
                return refusal;

            return Reply(true, "", call.Data.OrderShopCats.Where(c => c.ShopId == shop.ShopId)
                .Select(c => new SellerOrderProductCatDto { Id = c.Id, Title = c.Title }));
        }

        /// <summary>
        /// One page of the shop's order products of a group (every group when CatId is null), newest first.
        /// </summary>
        public static string GetSellerOrderProductsAsync(SellerCall call)
        {
            var pagingDto = call.Read<PagingDto>();
            var caller = Extra<SellerOrderProductCallerDto>(pagingDto);
            var shop = SellerOrderShop(call, caller?.AuthorizeCall, caller?.ShopId ?? 0, out var refusal);
            if (shop == null)
                return refusal;

            var products = call.Data.OrderProducts
                .Where(p => p.ShopId == shop.ShopId && (caller.CatId == null || p.OrderShopCatId == caller.CatId))
                .OrderByDescending(p => p.Id)
                .Select((p, index) => new
                {
                    p.Id,
                    Title = p.Name,
                    p.Description,
                    CatId = p.OrderShopCatId,
                    Image = p.Images.FirstOrDefault(),
                    p.Status,
                    CatTitle = call.Data.OrderShopCats.FirstOrDefault(c => c.Id == p.OrderShopCatId)?.Title,
                    IsSpecial = p.Items.Any(i => i.IsSpecial),
                    Row = index + 1,
                    SellerOrderProductItems = p.Items.OrderBy(i => i.Sort).Select(i => new
                    {
                        i.Id,
                        i.Title,
                        i.Price,
                        i.Discount,
                        i.Score,
                        Min = i.MinOrder,
                        Max = i.MaxOrder,
                        i.IsSpecial
                    })
                });
            return Reply(true, "", Page(products, pagingDto));
        }

        public static string ChangeAvailableSellerOrderProductAsync(SellerCall call)
        {
            var caller = call.Read<ChangeAvailableSellerOrderProductCallerDto>();
            var product = SellerOrderProduct(call, caller.AuthorizeCall, caller.OrderProductId, out var refusal);
            if (product == null)
                return refusal;

            product.Status = caller.ChangeAvailableSellerOrderProduct;
            return Reply(true, product.Status == ChangeAvailableSellerOrderProductMode.Active
                ? "محصول فعال شد"
                : "محصول غیر فعال شد");
        }

        public static string GetSellerUnitsAsync(SellerCall call)
        {
            if (call.CheckAuthorize(call.Read<AuthorizeCall>()) == null)
                return NotAuthorized();

            return Reply(true, "", call.Data.SellerUnits);
        }

        /// <summary>
        /// The order product for its edit page; the id arrives as its digits. Items carry no GID: the app
        /// gives each item its own.
        /// </summary>
        public static string GetOrderProductSellerAsync(SellerCall call)
        {
            int.TryParse(call.Text, out var id);
            var product = SellerOrderProduct(call, call.ReadAuthorize(), id, out var refusal);
            if (product == null)
                return refusal;

            return Reply(true, "", new
            {
                product.Id,
                product.Name,
                product.OrderShopCatId,
                OrderShopCat = call.Data.OrderShopCats.FirstOrDefault(c => c.Id == product.OrderShopCatId)?.Title,
                product.UnitId,
                Unit = call.Data.SellerUnits.FirstOrDefault(u => u.Id == product.UnitId)?.Title,
                ImagesList = product.Images,
                EditOrderProductSellerItems = product.Items.OrderBy(i => i.Sort).Select(i => new
                {
                    i.Id,
                    i.Title,
                    i.Price,
                    i.Discount,
                    i.Sort,
                    i.MinOrder,
                    i.MaxOrder
                })
            });
        }

        public static string CreateOrderProductSellerAsync(SellerCall call)
        {
            var createOrderProductSellerDto = call.Read<CreateOrderProductSellerDto>();
            var refusal = CheckShop(call, call.ReadAuthorize(), createOrderProductSellerDto.ShopId);
            if (refusal != null)
                return refusal;

            var items = (createOrderProductSellerDto.CreateOrderProductSellerItems ?? new List<CreateOrderProductItemSellerDto>())
                .Select(i => new OrderProductItem
                {
                    Title = i.Title,
                    Price = i.Price,
                    Discount = i.Discount,
                    Sort = i.Sort,
                    MinOrder = i.MinOrder,
                    MaxOrder = i.MaxOrder
                }).ToList();
            refusal = CheckOrderProduct(call, createOrderProductSellerDto.ShopId, createOrderProductSellerDto.Name,
                createOrderProductSellerDto.OrderShopCatId ?? 0, createOrderProductSellerDto.UnitId, items);
            if (refusal != null)
                return refusal;

            var product = new OrderProduct
            {
                Id = call.Data.OrderProducts.Select(p => p.Id).DefaultIfEmpty(200).Max() + 1,
                ShopId = createOrderProductSellerDto.ShopId,
                Name = createOrderProductSellerDto.Name.Trim(),
                Description = "",
                OrderShopCatId = createOrderProductSellerDto.OrderShopCatId.Value,
                UnitId = createOrderProductSellerDto.UnitId,
                Status = ChangeAvailableSellerOrderProductMode.Active
            };
            foreach (var image in createOrderProductSellerDto.ImagesList ?? new List<CreateOrderProductImageDto>())
            {
                if (!KeepOrderProductPicture(call, product, image.Base64))
                    return Reply(false, "تصویر ارسالی معتبر نیست");
            }
            NumberOrderProductItems(call, items);
            product.Items = items;
            call.Data.OrderProducts.Add(product);

            return Reply(true, "محصول با موفقیت ثبت شد");
        }

        /// <summary>
        /// Stores name, group, unit and items; an item keeps its score when its Id is one of the product's.
        /// Pictures are not part of it: they change at once through Add/RemoveOrderProductImage.
        /// </summary>
        public static string EditOrderProductSellerAsync(SellerCall call)
        {
            var editOrderProductSellerDto = call.Read<EditOrderProductSellerDto>();
            var product = SellerOrderProduct(call, call.ReadAuthorize(), editOrderProductSellerDto.Id, out var refusal);
            if (product == null)
                return refusal;

            var items = (editOrderProductSellerDto.EditOrderProductSellerItems ?? new List<EditOrderProductItemSellerDto>())
                .Select(i => new OrderProductItem
                {
                    Id = product.Items.Any(old => old.Id == i.Id) ? i.Id : 0,
                    Title = i.Title,
                    Price = i.Price,
                    Discount = i.Discount,
                    Sort = i.Sort,
                    MinOrder = i.MinOrder,
                    MaxOrder = i.MaxOrder,
                    Score = product.Items.FirstOrDefault(old => old.Id == i.Id)?.Score ?? 0,
                    IsSpecial = product.Items.FirstOrDefault(old => old.Id == i.Id)?.IsSpecial ?? false
                }).ToList();
            refusal = CheckOrderProduct(call, product.ShopId, editOrderProductSellerDto.Name,
                editOrderProductSellerDto.OrderShopCatId, editOrderProductSellerDto.UnitId, items);
            if (refusal != null)
                return refusal;

            NumberOrderProductItems(call, items);
            product.Name = editOrderProductSellerDto.Name.Trim();
            product.OrderShopCatId = editOrderProductSellerDto.OrderShopCatId;
            product.UnitId = editOrderProductSellerDto.UnitId;
            product.Items = items;
            return Reply(true, "تغییرات با موفقیت ثبت شد");
        }

        public static string AddOrderProductImageAsync(SellerCall call)
        {
            var caller = call.Read<AddOrderProductImageCaller>();
            var product = SellerOrderProduct(call, caller.AuthorizeCall, caller.OrderProductId, out var refusal);
            if (product == null)
                return refusal;

            return AddPicture(caller.ImageTitle, () => KeepOrderProductPicture(call, product, caller.Base64), product.Images);
        }

        public static string RemoveOrderProductImageAsync(SellerCall call)
        {
            var caller = call.Read<RemoveOrderProductImageCaller>();
            var product = SellerOrderProduct(call, caller.AuthorizeCall, caller.OrderProductId, out var refusal);
            if (product == null)
                return refusal;

            return RemovePicture(call.Data.OrderProductPictures, product.Images, null, caller.Image);
        }

        /// <summary>
        /// The ledger header of one of the seller's shop accounts.
        /// </summary>
        public static string GetAccKardexMasterAsync(SellerCall call)
        {
            var caller = call.Read<AccKardexCallerDto>();
            var seller = SellerAccKardex(call, caller, out var account, out var refusal);
            if (seller == null)
                return refusal;

            return Reply(true, "", new AccKardexDto
            {
                Description = account.Description,
                FullName = seller.FName + " " + seller.LName,
                Mobile = seller.Shops.First(s => s.AccCode == account.Code).Mobile,
                Code = account.Code
            });
        }

        /// <summary>
        /// One page of the ledger, oldest first, each row with its running balance (credit minus debit); a debit
        /// shows in red, a credit in green.
        /// </summary>
        public static string GetAccKardexItemAsync(SellerCall call)
        {
            var pagingDto = call.Read<PagingDto>();
            var caller = Extra<AccKardexCallerDto>(pagingDto);
            var seller = SellerAccKardex(call, caller, out var account, out var refusal);
            if (seller == null)
                return refusal;

            long balance = 0;
            var items = call.Data.AccKardexRows.Where(r => r.Code == account.Code).Select((r, index) =>
            {
                balance += r.Bes - r.Bed;
                return new AccKardexItemDto
                {
                    Row = index + 1,
                    Date = r.Date,
                    Description1 = r.Detail,
                    Description2 = r.Title,
                    DescriptionFull = r.Title + " - " + r.Detail,
                    BedBes = r.Bed > 0 ? r.Bed : r.Bes,
                    Balance = balance,
                    ColorHex = r.Bed > 0 ? "#D32F2F" : "#388E3C"
                };
            }).ToList();
            return Reply(true, "", Page(items, pagingDto));
        }

        /// <summary>
        /// The order state of a shop of these credentials, else null with the refusal to send.
        /// </summary>
        private static OrderShop SellerOrderShop(SellerCall call, AuthorizeCall authorizeCall, int shopId, out string refusal)
        {
            refusal = CheckShop(call, authorizeCall, shopId);
            if (refusal != null)
                return null;

            var shop = call.Data.OrderShops.FirstOrDefault(s => s.ShopId == shopId);
            if (shop == null)
            {
                shop = new OrderShop { ShopId = shopId };
                call.Data.OrderShops.Add(shop);
            }
            return shop;
        }

        /// <summary>
        /// An order product of one of the shops of these credentials, else null with the refusal to send.
        /// </summary>
        private static OrderProduct SellerOrderProduct(SellerCall call, AuthorizeCall authorizeCall, int id, out string refusal) =>
            SellerProduct(call, authorizeCall, seller => call.Data.OrderProducts.FirstOrDefault(p => p.Id == id && seller.Shops.Any(s => s.Id == p.ShopId)),
                out refusal);

        private static string CheckOrderProduct(SellerCall call, int shopId, string name, int catId, int unitId,
            List<OrderProductItem> items)
        {
            if (string.IsNullOrWhiteSpace(name))
                return Reply(false, "نام محصول را وارد کنید");
            if (call.Data.OrderShopCats.All(c => c.Id != catId || c.ShopId != shopId))
                return Reply(false, "گروه محصول را انتخاب کنید");
            if (call.Data.SellerUnits.All(u => u.Id != unitId))
                return Reply(false, "واحد محصول را انتخاب کنید");
            if (items.Count == 0)
                return Reply(false, "لطفا حداقل یک تنوع تعریف کنید");
            if (items.Any(i => string.IsNullOrWhiteSpace(i.Title)))
                return Reply(false, "عنوان تنوع را وارد کنید");
            if (items.Any(i => i.Price < 0 || i.Discount < 0 || i.Discount > i.Price))
                return Reply(false, "تخفیف نمی تواند از قیمت بیشتر باشد");
            if (items.Any(i => i.MinOrder > i.MaxOrder))
                return Reply(false, "حداقل سفارش نمی تواند از حداکثر بیشتر باشد");
            return null;
        }

        /// <summary>
        /// Gives the new items (Id 0) ids no other item has.
        /// </summary>
        private static void NumberOrderProductItems(SellerCall call, List<OrderProductItem> items)
        {
            var lastId = call.Data.OrderProducts.SelectMany(p => p.Items).Select(i => i.Id)
                .Concat(items.Select(i => i.Id)).DefaultIfEmpty(0).Max();
            foreach (var item in items.Where(i => i.Id == 0))
                item.Id = ++lastId;
        }

        /// <summary>
        /// Keeps the picture's bytes and adds its address to the product; false when the text is no base64.
        /// </summary>
        private static bool KeepOrderProductPicture(SellerCall call, OrderProduct product, string base64) =>
            KeepPicture(call.Data.OrderProductPictures, product.Images, OrderProductPictureSite + product.Id, base64);

        /// <summary>
        /// The seller whose shop owns caller.Code, with that account; else null with the refusal to send.
        /// </summary>
        private static SellerAccount SellerAccKardex(SellerCall call, AccKardexCallerDto caller, out AccKardexAccount account,
            out string refusal)
        {
            account = null;
            refusal = null;
            var seller = call.CheckAuthorize(caller?.AuthorizeCall);
            if (seller == null)
            {
                refusal = NotAuthorized();
                return null;
            }

            if (seller.Shops.All(s => s.AccCode != caller.Code))
            {
                refusal = Reply(false, "این حساب متعلق به شما نیست");
                return null;
            }

            account = call.Data.AccKardexAccounts.FirstOrDefault(a => a.Code == caller.Code) ??
                      new AccKardexAccount { Code = caller.Code, Description = "" };
            return seller;
        }
    }
}
