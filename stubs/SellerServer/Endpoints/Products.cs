// Stand-in for the seller web service, which cannot be had here: the shops' products (data/products.json): the
// categories with their properties and varieties, the catalogue every shop sells from, the shops' products, and
// the calls of the products page, the filter, the catalogue search, the create and edit pages and the variety
// popups, plus ConvertFactorItemToProductSeller of the product factor pages.
using System;
using System.Collections.Generic;
using System.Linq;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Products;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using WelbeTra.Enum;

namespace SellerServer
{
    public partial class SellerData
    {
        public List<ProductCat> ProductCats { get; set; } = new List<ProductCat>();
        public List<CatalogueProduct> CatalogueProducts { get; set; } = new List<CatalogueProduct>();
        public List<ShopProduct> ShopProducts { get; set; } = new List<ShopProduct>();

        /// <summary>
        /// The product pictures sellers sent, by the address given back for them (kept in memory only).
        /// </summary>
        public Dictionary<string, byte[]> ProductPictures { get; set; } = new Dictionary<string, byte[]>();
    }

    /// <summary>
    /// A product category: its properties (one value each, e.g. material) and its varieties (several values
    /// with their own additions and deductions, e.g. colour).
    /// </summary>
    public class ProductCat
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public List<ProductProperty> Properties { get; set; } = new List<ProductProperty>();
        public List<ProductProperty> Varieties { get; set; } = new List<ProductProperty>();
    }

    public class ProductProperty
    {
        public int Id { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Item ids are unique over all properties.
        /// </summary>
        public List<ProductPropertyItem> Items { get; set; } = new List<ProductPropertyItem>();
    }

    public class ProductPropertyItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// A product of the shared catalogue; its pictures and property values belong to it, so every shop
    /// selling it shows the same.
    /// </summary>
    public class CatalogueProduct
    {
        public int Id { get; set; }
        public int CatId { get; set; }
        public string Title { get; set; }
        public int Money { get; set; }
        public int Off { get; set; }
        public List<string> Images { get; set; } = new List<string>();
        public List<string> ImageTitles { get; set; } = new List<string>();

        /// <summary>
        /// The chosen item of each property of the category.
        /// </summary>
        public List<int> PropertyItemIds { get; set; } = new List<int>();
    }

    /// <summary>
    /// A catalogue product as one shop sells it.
    /// </summary>
    public class ShopProduct
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public int ProductId { get; set; }
        public string Title { get; set; }
        public int Price { get; set; }
        public int Discount { get; set; }
        public int Score { get; set; }
        public SellerProductStatus Status { get; set; }
        public bool Special { get; set; }
        public bool IsCritical { get; set; }
        public DateTime LastModify { get; set; }
        public List<string> BarCodes { get; set; } = new List<string>();
        public List<EditProductSellerVarietyDto> Varieties { get; set; } = new List<EditProductSellerVarietyDto>();
    }

    public static partial class SellerEndpoints
    {
        private const string ProductPictureSite = "https://shop.example/Images/Products/";

        /// <summary>
        /// The categories of the shop's products, for the chips of the products page.
        /// </summary>
        public static string GetSellerProductCatsAsync(SellerCall call)
        {
            var caller = call.Read<ProductSearchForSellerDto>();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.ShopId);
            if (refusal != null)
                return refusal;

            var catIds = call.Data.ShopProducts.Where(p => p.ShopId == caller.ShopId)
                .Select(p => CatalogueProductOf(call, p).CatId).Distinct().ToList();
            var cats = call.Data.ProductCats.Where(c => catIds.Contains(c.Id))
                .Select(c => new SellerProductCatsDto { Id = c.Id, Title = c.Title });

            return Reply(true, "", cats);
        }

        /// <summary>
        /// One page of the shop's products matching the filter. The three-state boxes read as their labels:
        /// IsActive true = active, IsEndInventory true = in stock, IsEndBuild true = in production, Special
        /// true = special; null leaves the box out.
        /// </summary>
        public static string GetSellerProductsNewAsync(SellerCall call)
        {
            var pagingDto = call.Read<PagingDto>();
            var caller = Extra<ProductSearchForSellerDto>(pagingDto) ?? new ProductSearchForSellerDto();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.ShopId);
            if (refusal != null)
                return refusal;

            var products = call.Data.ShopProducts.Where(p => p.ShopId == caller.ShopId &&
                (caller.CatId == null || CatalogueProductOf(call, p).CatId == caller.CatId) &&
                (string.IsNullOrWhiteSpace(caller.Title) || p.Title.Contains(caller.Title.Trim())) &&
                (caller.IsActive == null || caller.IsActive == (p.Status != SellerProductStatus.Deactive)) &&
                (caller.IsEndInventory == null || caller.IsEndInventory == (p.Status != SellerProductStatus.EndInventory)) &&
                (caller.IsEndBuild == null || caller.IsEndBuild == (p.Status != SellerProductStatus.EndBuild)) &&
                (caller.Special == null || caller.Special == p.Special));

            switch (caller.Sort)
            {
                case ProductSort.Expensive:
                    products = products.OrderByDescending(p => p.Price - p.Discount);
                    break;
                case ProductSort.Cheapest:
                    products = products.OrderBy(p => p.Price - p.Discount);
                    break;
                case ProductSort.BestSelling:
                case ProductSort.MostVisited:
                    products = products.OrderByDescending(p => p.Score);
                    break;
                default:
                    products = products.OrderByDescending(p => p.LastModify);
                    break;
            }

            var rows = products.Select((p, i) => SellerProductRow(call, p, i + 1));
            return Reply(true, "", Page(rows, pagingDto));
        }

        /// <summary>
        /// The four counts of the products page and the total; SellerId is the shop's id.
        /// </summary>
        public static string GetStatusProductWithSellerAsync(SellerCall call)
        {
            var caller = call.Read<StatusProductWithSellerCaller>();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.SellerId);
            if (refusal != null)
                return refusal;

            var products = call.Data.ShopProducts.Where(p => p.ShopId == caller.SellerId).ToList();
            var counts = new StatusProductWithSellerDto
            {
                CountAll = products.Count,
                CountDeactive = products.Count(p => p.Status == SellerProductStatus.Deactive),
                CountEndInventory = products.Count(p => p.Status == SellerProductStatus.EndInventory),
                CountEndBuild = products.Count(p => p.Status == SellerProductStatus.EndBuild)
            };
            counts.CountActive = counts.CountAll - counts.CountDeactive - counts.CountEndInventory - counts.CountEndBuild;

            return Reply(true, "", counts);
        }

        /// <summary>
        /// Available (0) and SellerAvailable put the product back in stock, NotAvailable (1, the action sheet's
        /// "توقف تولید") stops its production, SellerUnAvailable (2, the action sheet's "ناموجود") marks it out
        /// of stock.
        /// </summary>
        public static string ChangeAvailableSellerProductAsync(SellerCall call)
        {
            var caller = call.Read<ChangeAvailableSellerProductCallerDto>();
            var product = SellerShopProduct(call, caller.AuthorizeCall, caller.ProductId, out var refusal);
            if (product == null)
                return refusal;

            SellerProductStatus status;
            string message;
            switch (caller.ChangeAvailableSellerProduct)
            {
                case ChangeAvailableSellerProductMode.NotAvailable:
                    status = SellerProductStatus.EndBuild;
                    message = "تولید محصول متوقف شد";
                    break;
                case ChangeAvailableSellerProductMode.SellerUnAvailable:
                    status = SellerProductStatus.EndInventory;
                    message = "محصول ناموجود شد";
                    break;
                case ChangeAvailableSellerProductMode.Available:
                case ChangeAvailableSellerProductMode.SellerAvailable:
                    status = SellerProductStatus.Active;
                    message = "محصول موجود شد";
                    break;
                default:
                    return Reply(false, "درخواست نامعتبر است");
            }

            if (product.Status == status)
                return Reply(false, "وضعیت محصول همین است");

            product.Status = status;
            product.LastModify = DateTime.Now;
            return Reply(true, message);
        }

        /// <summary>
        /// Catalogue products whose title holds the text, a page of Count (default 20).
        /// </summary>
        public static string SellerSearchProductAsync(SellerCall call)
        {
            var caller = call.Read<SellerProductSearchCaller>();
            var title = (caller.Title ?? "").Trim();
            var hits = call.Data.CatalogueProducts.Where(p => p.Title.Contains(title) &&
                                                              (caller.CatId == null || p.CatId == caller.CatId))
                .Select(p => new SearchProductDto
                {
                    Id = p.Id,
                    Title = p.Title,
                    ImageList = p.Images,
                    ImagesTitleList = p.ImageTitles,
                    Money = p.Money,
                    Off = p.Off,
                    MinOrder = 1,
                    MaxOrder = 10
                });

            var pagingDto = new PagingDto { Page = caller.Page ?? 1, PageCount = caller.Count ?? 20 };
            return Reply(true, "", Page(hits, pagingDto));
        }

        /// <summary>
        /// Adds a catalogue product to the shop; the reply is the new row, which the app opens for editing.
        /// </summary>
        public static string SellerAddToProductAsync(SellerCall call)
        {
            var caller = call.Read<SellerAddToProductCaller>();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.ShopId);
            if (refusal != null)
                return refusal;

            var catalogueProduct = call.Data.CatalogueProducts.FirstOrDefault(p => p.Id == caller.ProductId);
            if (catalogueProduct == null)
                return Reply(false, "محصول مورد نظر یافت نشد");
            if (call.Data.ShopProducts.Any(p => p.ShopId == caller.ShopId && p.ProductId == caller.ProductId))
                return Reply(false, "این محصول قبلا به فروشگاه شما اضافه شده است");

            var product = AddShopProduct(call, caller.ShopId, catalogueProduct);
            return Reply(true, "محصول به فروشگاه شما اضافه شد", SellerProductRow(call, product, 1));
        }

        /// <summary>
        /// The shop's product of a catalogue product a customer bought, added to the shop when it has none.
        /// </summary>
        public static string ConvertFactorItemToProductSellerAsync(SellerCall call)
        {
            var caller = call.Read<ConvertFactorItemToProductSellerCaller>();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.ShopId);
            if (refusal != null)
                return refusal;

            var product = call.Data.ShopProducts.FirstOrDefault(p => p.ShopId == caller.ShopId && p.ProductId == caller.ProductId);
            if (product == null)
            {
                var catalogueProduct = call.Data.CatalogueProducts.FirstOrDefault(p => p.Id == caller.ProductId);
                if (catalogueProduct == null)
                    return Reply(false, "محصول مورد نظر یافت نشد");
                product = AddShopProduct(call, caller.ShopId, catalogueProduct);
            }

            return Reply(true, "", SellerProductRow(call, product, 1));
        }

        public static string GetSellerCreateProductCatsAsync(SellerCall call)
        {
            var caller = call.Read<SellerCreateProductCatCallerDto>();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.ShopId);
            if (refusal != null)
                return refusal;

            return Reply(true, "", call.Data.ProductCats.Select(c => new SellerCreateProductCatDto { Id = c.Id, Title = c.Title }));
        }

        /// <summary>
        /// The empty form of a new product: one row per property of the category, no value chosen.
        /// </summary>
        public static string GetCreateSellerProductAsync(SellerCall call)
        {
            var caller = call.Read<CreateProductSellerCaller>();
            var refusal = CheckShop(call, caller.AuthorizeCall, caller.ShopId);
            if (refusal != null)
                return refusal;

            var cat = call.Data.ProductCats.FirstOrDefault(c => c.Id == caller.ProductCatId);
            if (cat == null)
                return Reply(false, "دسته بندی مورد نظر یافت نشد");

            return Reply(true, "", new CreateProductSellerDto
            {
                CatId = cat.Id,
                ShopId = caller.ShopId,
                BarcodeList = new List<string>(),
                CreateProductImages = new List<WelbeTra.Dto.Product.CreateProductImageDto>(),
                CreateProductSellerVariety = new List<CreateProductSellerVarietyDto>(),
                CreateProductSellerItems = cat.Properties.Select(p => new CreateProductSellerItemDto
                {
                    PropertyId = p.Id,
                    PropertyTitle = p.Title,
                    PropertyItemTitle = ""
                }).ToList()
            });
        }

        public static string GetPropItemWithPropIdAsync(SellerCall call)
        {
            var caller = call.Read<SellerPropItemWithPropCaller>();
            if (call.CheckAuthorize(caller.AuthorizeCall) == null)
                return NotAuthorized();

            var property = call.Data.ProductCats.SelectMany(c => c.Properties).FirstOrDefault(p => p.Id == caller.PropertyId);
            if (property == null)
                return Reply(false, "ویژگی مورد نظر یافت نشد");

            return Reply(true, "", property.Items.Select(i => new SellerPropItemWithPropDto
            {
                PropertyId = property.Id,
                PropertyTitle = property.Title,
                PropertyItemId = i.Id,
                PropertyItemTitle = i.Title
            }));
        }

        public static string GetProductVarietyWithCatAsync(SellerCall call)
        {
            var caller = call.Read<SellerProductVarietyWithCatCaller>();
            if (call.CheckAuthorize(caller.AuthorizeCall) == null)
                return NotAuthorized();

            var cat = call.Data.ProductCats.FirstOrDefault(c => c.Id == caller.CatId);
            if (cat == null)
                return Reply(false, "دسته بندی مورد نظر یافت نشد");

            return Reply(true, "", cat.Varieties.Select(v => new SellerProductVarietyWithCatDto { PropertyId = v.Id, PropertyTitle = v.Title }));
        }

        /// <summary>
        /// The items of a variety, leaving out ItemsId (the ones the product already has).
        /// </summary>
        public static string GetProductVarietyItemWithPropIdAsync(SellerCall call)
        {
            var caller = call.Read<SellerProductVarietyItemWithPropCaller>();
            if (call.CheckAuthorize(caller.AuthorizeCall) == null)
                return NotAuthorized();

            var variety = call.Data.ProductCats.SelectMany(c => c.Varieties).FirstOrDefault(v => v.Id == caller.PropertyId);
            if (variety == null)
                return Reply(false, "ویژگی مورد نظر یافت نشد");

            var used = caller.ItemsId ?? new List<int>();
            return Reply(true, "", variety.Items.Where(i => !used.Contains(i.Id)).Select(i => new CreateProductSellerVarietyDto
            {
                PropertyId = variety.Id,
                PropertyTitle = variety.Title,
                PropertyItemId = i.Id,
                PropertyItemTitle = i.Title
            }));
        }

        /// <summary>
        /// A new catalogue product and the shop's product of it, waiting for confirmation. Name, price and a
        /// value for every property are required.
        /// </summary>
        public static string SaveCreateSellerProductAsync(SellerCall call)
        {
            var createProductSellerDto = call.Read<CreateProductSellerDto>();
            var refusal = CheckShop(call, createProductSellerDto.AuthorizeCall, createProductSellerDto.ShopId);
            if (refusal != null)
                return refusal;

            var cat = call.Data.ProductCats.FirstOrDefault(c => c.Id == createProductSellerDto.CatId);
            if (cat == null)
                return Reply(false, "دسته بندی مورد نظر یافت نشد");
            if (string.IsNullOrWhiteSpace(createProductSellerDto.Name))
                return Reply(false, "نام محصول را وارد کنید");
            if (createProductSellerDto.Price <= 0 || createProductSellerDto.Price > int.MaxValue)
                return Reply(false, "قیمت محصول را وارد کنید");

            var itemIds = createProductSellerDto.CreateProductSellerItems?.Where(i => i.PropertyItemId != null)
                .Select(i => i.PropertyItemId.Value).ToList() ?? new List<int>();
            refusal = CheckPropertyItems(cat, itemIds);
            if (refusal != null)
                return refusal;

            var varieties = (createProductSellerDto.CreateProductSellerVariety ?? new List<CreateProductSellerVarietyDto>())
                .Select(v => new EditProductSellerVarietyDto
                {
                    PropertyId = v.PropertyId,
                    PropertyTitle = v.PropertyTitle,
                    PropertyItemId = v.PropertyItemId,
                    PropertyItemTitle = v.PropertyItemTitle,
                    Additions = v.Additions,
                    Deductions = v.Deductions
                }).ToList();
            refusal = CheckVarieties(cat, varieties);
            if (refusal != null)
                return refusal;

            var catalogueProduct = new CatalogueProduct
            {
                Id = call.Data.CatalogueProducts.Select(p => p.Id).DefaultIfEmpty(100).Max() + 1,
                CatId = cat.Id,
                Title = createProductSellerDto.Name.Trim(),
                Money = (int)createProductSellerDto.Price,
                PropertyItemIds = itemIds
            };
            foreach (var image in createProductSellerDto.CreateProductImages ?? new List<WelbeTra.Dto.Product.CreateProductImageDto>())
            {
                if (!KeepProductPicture(call, catalogueProduct, image.Base64, ""))
                    return Reply(false, "تصویر ارسالی معتبر نیست");
            }
            call.Data.CatalogueProducts.Add(catalogueProduct);

            var product = AddShopProduct(call, createProductSellerDto.ShopId, catalogueProduct);
            product.BarCodes = (createProductSellerDto.BarcodeList ?? new List<string>()).Where(b => !string.IsNullOrWhiteSpace(b)).ToList();
            product.Varieties = varieties;

            return Reply(true, "محصول با موفقیت ثبت شد و پس از تایید نمایش داده می شود");
        }

        /// <summary>
        /// The edit form of a shop's product; the body is the product's id.
        /// </summary>
        public static string GetProductSellerAsync(SellerCall call)
        {
            var product = SellerShopProduct(call, call.ReadAuthorize(), int.TryParse(call.Text, out var id) ? id : 0, out var refusal);
            if (product == null)
                return refusal;

            var catalogueProduct = CatalogueProductOf(call, product);
            var cat = call.Data.ProductCats.First(c => c.Id == catalogueProduct.CatId);
            return Reply(true, "", new EditProductSellerDto
            {
                Id = product.Id,
                Name = product.Title,
                CatId = catalogueProduct.CatId,
                BarcodeList = product.BarCodes,
                EditProductSellerVariety = product.Varieties,
                ImagesList = catalogueProduct.Images,
                EditProductSellerItems = cat.Properties.SelectMany(p => p.Items.Where(i => catalogueProduct.PropertyItemIds.Contains(i.Id))
                    .Select(i => new EditProductSellerItemDto { Id = i.Id, ItemTitle = p.Title, ItemValue = i.Title })).ToList()
            });
        }

        /// <summary>
        /// One row per property of the category with the catalogue product's value (none for a new product).
        /// </summary>
        public static string GetProductItemWithCatAsync(SellerCall call)
        {
            var caller = call.Read<SellerProductItemWithCatCaller>();
            if (call.CheckAuthorize(caller.AuthorizeCall) == null)
                return NotAuthorized();

            var cat = call.Data.ProductCats.FirstOrDefault(c => c.Id == caller.CatId);
            if (cat == null)
                return Reply(false, "دسته بندی مورد نظر یافت نشد");

            var chosen = call.Data.CatalogueProducts.FirstOrDefault(p => p.Id == caller.ProductId)?.PropertyItemIds ?? new List<int>();
            return Reply(true, "", cat.Properties.Select(p =>
            {
                var item = p.Items.FirstOrDefault(i => chosen.Contains(i.Id));
                return new SellerProductItemWithCatDto
                {
                    PropertyId = p.Id,
                    PropertyTitle = p.Title,
                    PropertyItemId = item?.Id,
                    PropertyItemTitle = item?.Title ?? ""
                };
            }));
        }

        /// <summary>
        /// Stores name, barcodes, varieties and property values (the item ids in EditProductSellerItems);
        /// pictures change at once through Add/RemoveProductImage.
        /// </summary>
        public static string EditProductSellerAsync(SellerCall call)
        {
            var editProductSellerDto = call.Read<EditProductSellerDto>();
            var product = SellerShopProduct(call, call.ReadAuthorize(), editProductSellerDto.Id, out var refusal);
            if (product == null)
                return refusal;

            var catalogueProduct = CatalogueProductOf(call, product);
            var cat = call.Data.ProductCats.First(c => c.Id == catalogueProduct.CatId);
            if (string.IsNullOrWhiteSpace(editProductSellerDto.Name))
                return Reply(false, "نام محصول را وارد کنید");

            var itemIds = (editProductSellerDto.EditProductSellerItems ?? new List<EditProductSellerItemDto>()).Select(i => i.Id).ToList();
            refusal = CheckPropertyItems(cat, itemIds);
            if (refusal != null)
                return refusal;

            var varieties = editProductSellerDto.EditProductSellerVariety ?? new List<EditProductSellerVarietyDto>();
            refusal = CheckVarieties(cat, varieties);
            if (refusal != null)
                return refusal;

            product.Title = editProductSellerDto.Name.Trim();
            product.BarCodes = (editProductSellerDto.BarcodeList ?? new List<string>()).Where(b => !string.IsNullOrWhiteSpace(b)).ToList();
            product.Varieties = varieties;
            product.LastModify = DateTime.Now;
            catalogueProduct.PropertyItemIds = itemIds;

            return Reply(true, "تغییرات با موفقیت ثبت شد");
        }

        /// <summary>
        /// Adds a picture to a catalogue product one of the seller's shops sells; the reply is the full list.
        /// </summary>
        public static string AddProductImageAsync(SellerCall call)
        {
            var caller = call.Read<AddProductImageCaller>();
            var catalogueProduct = SellerCatalogueProduct(call, caller.AuthorizeCall, caller.ProductId, out var refusal);
            if (catalogueProduct == null)
                return refusal;

            return AddPicture(caller.ImageTitle, () => KeepProductPicture(call, catalogueProduct, caller.Base64, caller.ImageTitle.Trim()),
                catalogueProduct.Images);
        }

        public static string RemoveProductImageAsync(SellerCall call)
        {
            var caller = call.Read<RemoveProductImageCaller>();
            var catalogueProduct = SellerCatalogueProduct(call, caller.AuthorizeCall, caller.ProductId, out var refusal);
            if (catalogueProduct == null)
                return refusal;

            return RemovePicture(call.Data.ProductPictures, catalogueProduct.Images, catalogueProduct.ImageTitles, caller.Image);
        }

        /// <summary>
        /// A product of one of the shops of these credentials, else null with the refusal to send.
        /// </summary>
        private static ShopProduct SellerShopProduct(SellerCall call, AuthorizeCall authorizeCall, int id, out string refusal) =>
            SellerProduct(call, authorizeCall, seller => call.Data.ShopProducts.FirstOrDefault(p => p.Id == id && seller.Shops.Any(s => s.Id == p.ShopId)),
                out refusal);

        /// <summary>
        /// A catalogue product one of the shops of these credentials sells, else null with the refusal to send.
        /// </summary>
        private static CatalogueProduct SellerCatalogueProduct(SellerCall call, AuthorizeCall authorizeCall, int productId, out string refusal) =>
            SellerProduct(call, authorizeCall, seller => call.Data.ShopProducts.Any(p => p.ProductId == productId && seller.Shops.Any(s => s.Id == p.ShopId))
                ? call.Data.CatalogueProducts.First(p => p.Id == productId)
                : null, out refusal);

        private static CatalogueProduct CatalogueProductOf(SellerCall call, ShopProduct product) =>
            call.Data.CatalogueProducts.First(p => p.Id == product.ProductId);

        private static ShopProduct AddShopProduct(SellerCall call, int shopId, CatalogueProduct catalogueProduct)
        {
            var product = new ShopProduct
            {
                Id = call.Data.ShopProducts.Select(p => p.Id).DefaultIfEmpty(0).Max() + 1,
                ShopId = shopId,
                ProductId = catalogueProduct.Id,
                Title = catalogueProduct.Title,
                Price = catalogueProduct.Money,
                Discount = catalogueProduct.Off,
                Status = SellerProductStatus.NotConfirm,
                LastModify = DateTime.Now
            };
            call.Data.ShopProducts.Add(product);
            return product;
        }

        /// <summary>
        /// A row of the products page (BrilaVel.Model.Products.SellerProduct): the first picture, and the values
        /// of the first variety as "Items" under its title.
        /// </summary>
        private static ProductSearchDto SellerProductRow(SellerCall call, ShopProduct product, int row)
        {
            var catalogueProduct = CatalogueProductOf(call, product);
            var firstVariety = product.Varieties.FirstOrDefault();
            return new ProductSearchDto
            {
                Id = product.Id,
                ProductId = product.ProductId,
                Title = product.Title,
                Image = catalogueProduct.Images.FirstOrDefault(),
                BarCodes = product.BarCodes,
                ItemTitle = firstVariety?.PropertyTitle,
                Items = product.Varieties.Where(v => v.PropertyId == firstVariety?.PropertyId).Select(v => v.PropertyItemTitle).ToList(),
                Price = product.Price,
                Discount = product.Discount,
                Score = product.Score,
                Status = product.Status,
                Row = row,
                IsCritical = product.IsCritical,
                LastModify = product.LastModify
            };
        }

        /// <summary>
        /// Null when the ids hold exactly one item of every property of the category, else the refusal.
        /// </summary>
        private static string CheckPropertyItems(ProductCat cat, List<int> itemIds)
        {
            foreach (var property in cat.Properties)
            {
                if (property.Items.Count(i => itemIds.Contains(i.Id)) != 1)
                    return Reply(false, $"مقدار {property.Title} را انتخاب کنید");
            }
            if (itemIds.Any(id => cat.Properties.All(p => p.Items.All(i => i.Id != id))))
                return Reply(false, "مقدار انتخاب شده معتبر نیست");
            return null;
        }

        /// <summary>
        /// Null when every variety is an item of one of the category's varieties, at most once each.
        /// </summary>
        private static string CheckVarieties(ProductCat cat, List<EditProductSellerVarietyDto> varieties)
        {
            if (varieties.Any(v => cat.Varieties.All(p => p.Id != v.PropertyId || p.Items.All(i => i.Id != v.PropertyItemId))))
                return Reply(false, "تنوع انتخاب شده معتبر نیست");
            if (varieties.GroupBy(v => v.PropertyItemId).Any(g => g.Count() > 1))
                return Reply(false, "هر تنوع فقط یک بار قابل ثبت است");
            if (varieties.Any(v => v.Additions < 0 || v.Deductions < 0))
                return Reply(false, "مبلغ تنوع نمی تواند منفی باشد");
            return null;
        }

        /// <summary>
        /// Keeps the picture's bytes and adds its address and title to the product; false when the text is no base64.
        /// </summary>
        private static bool KeepProductPicture(SellerCall call, CatalogueProduct product, string base64, string title)
        {
            if (!KeepPicture(call.Data.ProductPictures, product.Images, ProductPictureSite + product.Id, base64))
                return false;

            product.ImageTitles.Add(title);
            return true;
        }
    }
}
