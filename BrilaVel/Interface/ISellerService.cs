/*
 * Declares the seller web API as a Refit interface, which App turns into a working client with
 * RestService.For against ServiceUrl and passes to ServiceManager. Each method is a POST whose
 * route comes from its attribute, not from the C# name, so renaming a method keeps its endpoint
 * while editing the route string changes it. Every call sends one string as the body and awaits
 * the reply body as a string. A failing HTTP status reaches the caller as Refit's ApiException,
 * not as a reply string.
 */
using Refit;
using System.Threading.Tasks;

namespace BrilaVel.Interface
{
    /// <summary>
    /// The seller web service. Every call posts the encrypted request text and returns the encrypted reply;
    /// where a call takes two texts, the seller's encrypted AuthorizeCall travels in the Authorize header.
    /// </summary>
    public interface ISellerService
    {
        /// <summary>
        /// Routes are relative to ServiceUrl, which has to hold its final value before App builds
        /// the client, since the base address is fixed at that point.
        /// </summary>
        [Post("/api/Seller/GetSellerShopsAsync")]
        Task<string> GetSellerShopsAsync([Body] string value);

        /// <summary>
        /// Login sends only a body, with no Authorize header, as do the password change and the
        /// password reminder.
        /// </summary>
        [Post("/api/Seller/LoginAsync")]
        Task<string> LoginAsync([Body] string value);

        [Post("/api/Seller/ChangePasswordAsync")]
        Task<string> ChangePasswordAsync([Body] string value);

        [Post("/api/Seller/GetSlidersAsync")]
        Task<string> GetSlidersAsync([Body] string value);

        /// <summary>
        /// The next five calls list product factors by stage: queue, preparation, on delivery,
        /// final sale and canceled.
        /// </summary>
        [Post("/api/Seller/GetFactorProductQueueAsync")]
        Task<string> GetFactorProductQueueAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductPreparationAsync")]
        Task<string> GetFactorProductPreparationAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductOnDeliveryAsync")]
        Task<string> GetFactorProductOnDeliveryAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductFinalSaleAsync")]
        Task<string> GetFactorProductFinalSaleAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductCanceledAsync")]
        Task<string> GetFactorProductCanceledAsync([Body] string value);

        /// <summary>
        /// The detail calls follow the same stage order as the list calls above, one per stage.
        /// </summary>
        [Post("/api/Seller/GetFactorProductQueueDetailAsync")]
        Task<string> GetFactorProductQueueDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductPreparationDetailAsync")]
        Task<string> GetFactorProductPreparationDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductOnDeliveryDetailAsync")]
        Task<string> GetFactorProductOnDeliveryDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductFinalSaleDetailAsync")]
        Task<string> GetFactorProductFinalSaleDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductCanceledDetailAsync")]
        Task<string> GetFactorProductCanceledDetailAsync([Body] string value);

        /// <summary>
        /// Only the queue stage has a commit call. Here the body comes first and the Authorize
        /// header second, so callers must pass them in that order; both are strings, so a swap
        /// would still compile.
        /// </summary>
        [Post("/api/Seller/CommitFactorProductQueueDetailAsync")]
        Task<string> CommitFactorProductQueueDetailAsync([Body] string value, [Header("Authorize")] string authorizeCall);

        /// <summary>
        /// The order side mirrors the product side: five stage lists, five detail calls and a
        /// commit for the queue stage only.
        /// </summary>
        [Post("/api/Seller/GetFactorOrderQueueAsync")]
        Task<string> GetFactorOrderQueueAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderPreparationAsync")]
        Task<string> GetFactorOrderPreparationAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderOnDeliveryAsync")]
        Task<string> GetFactorOrderOnDeliveryAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderFinalSaleAsync")]
        Task<string> GetFactorOrderFinalSaleAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderCanceledAsync")]
        Task<string> GetFactorOrderCanceledAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderQueueDetailAsync")]
        Task<string> GetFactorOrderQueueDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderPreparationDetailAsync")]
        Task<string> GetFactorOrderPreparationDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderOnDeliveryDetailAsync")]
        Task<string> GetFactorOrderOnDeliveryDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderFinalSaleDetailAsync")]
        Task<string> GetFactorOrderFinalSaleDetailAsync([Body] string value);

        [Post("/api/Seller/GetFactorOrderCanceledDetailAsync")]
        Task<string> GetFactorOrderCanceledDetailAsync([Body] string value);

        /// <summary>
        /// Same argument order as the product commit: body first, header second.
        /// </summary>
        [Post("/api/Seller/CommitFactorOrderQueueDetailAsync")]
        Task<string> CommitFactorOrderQueueDetailAsync([Body] string value, [Header("Authorize")] string authorizeCall);

        [Post("/api/Seller/GetSellerProductsNewAsync")]
        Task<string> GetSellerProductsNewAsync([Body] string value);

        [Post("/api/Seller/GetSellerProductCatsAsync")]
        Task<string> GetSellerProductCatsAsync([Body] string value);

        /// <summary>
        /// Here the header comes first and the body second, the reverse of the commit calls. The
        /// same holds for EditProductSellerAsync, the order-product get, edit and create calls, and
        /// EditOrderShopWorkTimeAsync.
        /// </summary>
        [Post("/api/Seller/GetProductSellerAsync")]
        Task<string> GetProductSellerAsync([Header("Authorize")] string authorizeCall, [Body] string value);

        /// <summary>
        /// Changing availability takes only a body, unlike the edit call below, which also needs
        /// the header.
        /// </summary>
        [Post("/api/Seller/ChangeAvailableSellerProductAsync")]
        Task<string> ChangeAvailableSellerProductAsync([Body] string value);

        [Post("/api/Seller/EditProductSellerAsync")]
        Task<string> EditProductSellerAsync([Header("Authorize")] string authorizeCall, [Body] string value);

        /// <summary>
        /// Kardex master and item are fetched by separate calls.
        /// </summary>
        [Post("/api/Seller/GetAccKardexMasterAsync")]
        Task<string> GetAccKardexMasterAsync([Body] string value);

        [Post("/api/Seller/GetAccKardexItemAsync")]
        Task<string> GetAccKardexItemAsync([Body] string value);

        string GetAccKardexItem(string value);

        /// <summary>
        /// Settings are read with a body only.
        /// </summary>
        [Post("/api/Seller/GetSettingAsync")]
        Task<string> GetSettingAsync([Body] string value);

        /// <summary>
        /// These order-product calls pair with the product calls above: categories, list,
        /// availability, then the single item that takes a header.
        /// </summary>
        [Post("/api/Seller/GetSellerOrderProductCatsAsync")]
        Task<string> GetSellerOrderProductCatsAsync([Body] string value);

        [Post("/api/Seller/GetSellerOrderProductsAsync")]
        Task<string> GetSellerOrderProductsAsync([Body] string value);

        [Post("/api/Seller/ChangeAvailableSellerOrderProductAsync")]
        Task<string> ChangeAvailableSellerOrderProductAsync([Body] string value);

        [Post("/api/Seller/GetOrderProductSellerAsync")]
        Task<string> GetOrderProductSellerAsync([Header("Authorize")] string authorizeCall, [Body] string value);

        [Post("/api/Seller/GetSellerUnitsAsync")]
        Task<string> GetSellerUnitsAsync([Body] string value);

        [Post("/api/Seller/EditOrderProductSellerAsync")]
        Task<string> EditOrderProductSellerAsync([Header("Authorize")] string authorizeCall, [Body] string value);

        [Post("/api/Seller/CreateOrderProductSellerAsync")]
        Task<string> CreateOrderProductSellerAsync([Header("Authorize")] string authorizeCall, [Body] string value);

        /// <summary>
        /// Editing the shop work time needs the header, but reading it back does not.
        /// </summary>
        [Post("/api/Seller/EditOrderShopWorkTimeAsync")]
        Task<string> EditOrderShopWorkTimeAsync([Header("Authorize")] string authorizeCall, [Body] string value);

        [Post("/api/Seller/GetOrderShopWorkTimeAsync")]
        Task<string> GetOrderShopWorkTimeAsync([Body] string value);

        [Post("/api/Seller/GetFactorProductMasterCanceledSaleAsync")]
        Task<string> GetFactorProductMasterCanceledSaleAsync([Body] string value);

        [Post("/api/Seller/GetProductItemWithCatAsync")]
        Task<string> GetProductItemWithCatAsync([Body] string value);

        [Post("/api/Seller/GetPropItemWithPropIdAsync")]
        Task<string> GetPropItemWithPropIdAsync([Body] string value);

        /// <summary>
        /// Images are added and removed through four calls, split between products and order
        /// products. No parameter here is a stream or file part, so any image data travels inside
        /// the body string.
        /// </summary>
        [Post("/api/Seller/AddProductImageAsync")]
        Task<string> AddProductImageAsync([Body] string value);

        [Post("/api/Seller/AddOrderProductImageAsync")]
        Task<string> AddOrderProductImageAsync([Body] string value);

        [Post("/api/Seller/RemoveProductImageAsync")]
        Task<string> RemoveProductImageAsync([Body] string value);

        [Post("/api/Seller/RemoveOrderProductImageAsync")]
        Task<string> RemoveOrderProductImageAsync([Body] string value);

        [Post("/api/Seller/SellerSearchProductAsync")]
        Task<string> SellerSearchProductAsync([Body] string value);

        [Post("/api/Seller/SellerAddToProductAsync")]
        Task<string> SellerAddToProductAsync([Body] string value);

        [Post("/api/Seller/GetSellerCreateProductCatsAsync")]
        Task<string> GetSellerCreateProductCatsAsync([Body] string value);

        [Post("/api/Seller/GetCreateSellerProductAsync")]
        Task<string> GetCreateSellerProductAsync([Body] string value);

        [Post("/api/Seller/SaveCreateSellerProductAsync")]
        Task<string> SaveCreateSellerProductAsync([Body] string value);

        [Post("/api/Seller/GetStatusProductWithSellerAsync")]
        Task<string> GetStatusProductWithSellerAsync([Body] string value);

        [Post("/api/Seller/GetProductVarietyItemWithPropIdAsync")]
        Task<string> GetProductVarietyItemWithPropIdAsync([Body] string value);

        [Post("/api/Seller/GetProductVarietyWithCatAsync")]
        Task<string> GetProductVarietyWithCatAsync([Body] string value);

        /// <summary>
        /// Reading and changing the work-time status are separate from the work-time edit above,
        /// and neither takes an Authorize header.
        /// </summary>
        [Post("/api/Seller/GetShopWorkTimeStatusAsync")]
        Task<string> GetShopWorkTimeStatusAsync([Body] string value);

        [Post("/api/Seller/ChangeShopWorkTimeStatusAsync")]
        Task<string> ChangeShopWorkTimeStatusAsync([Body] string value);

        [Post("/api/Seller/ConvertFactorItemToProductSellerAsync")]
        Task<string> ConvertFactorItemToProductSellerAsync([Body] string value);

        /// <summary>
        /// New factors are checked and marked as seen by two calls, each with a body only.
        /// </summary>
        [Post("/api/Seller/CheckHasNewFactorsAsync")]
        Task<string> CheckHasNewFactorsAsync([Body] string value);

        [Post("/api/Seller/SeenNewFactorsAsync")]
        Task<string> SeenNewFactorsAsync([Body] string value);

        [Post("/api/Seller/PasswordReminderAsync")]
        Task<string> PasswordReminderAsync([Body] string value);
    }
}
