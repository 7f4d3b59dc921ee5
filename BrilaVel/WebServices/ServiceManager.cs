/*
 * Wraps each seller-service operation so callers pass plain DTOs and get a ResultValue back. Every
 * method hands its arguments to AppUtility (SerializeEncrypt for objects, Encrypt for text or
 * numbers), awaits the matching ISellerService method with the result, and gives the service's
 * reply to AppUtility.DecryptDeserialize<ResultValue>. The only shared state is the injected
 * service, set once in the constructor and never changed. Any exception at any step is caught and
 * turned into a null return. As a result, a null ResultValue is the only failure signal callers
 * receive.
 */
using BrilaVel.Interface;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using WelbeTra.Dto.Users;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrilaVel.WebServices
{
    /// <summary>
    /// Holds no per-call state, so one instance can be reused for any number of calls, including
    /// concurrent ones, as far as the injected service allows.
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// Every public method below goes through this one reference; it is assigned only in the
        /// constructor and never replaced.
        /// </summary>
        private readonly ISellerService _iSellerService;
        /// <summary>
        /// The argument is stored without a null check. If it is null, each method's service call
        /// throws a NullReferenceException inside its try block, so every method quietly returns
        /// null.
        /// </summary>
        public ServiceManager(ISellerService sellerService)
        {
            _iSellerService = sellerService;
        }

        /// <summary>
        /// Sends the caller's AuthorizeCall and returns the service's reply as a ResultValue. It
        /// returns null if serializing, the service call or the reply conversion throws.
        /// </summary>
        public async Task<ResultValue> GetSellerShopsAsync(AuthorizeCall authorize)
        {
            try
            {
                // The DTO must go through SerializeEncrypt before the call, because the service
                // method takes that converted form and not the object itself.
                var jsonSerialize = AppUtility.SerializeEncrypt(authorize);
                var serviceResult = await _iSellerService.GetSellerShopsAsync(jsonSerialize);

                // The service reply is not used directly. It is always run back through
                // DecryptDeserialize, the reverse step of the one applied to the request.
                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);

            }
            catch (Exception)
            {
                // Every exception type ends up here, including a cancelled or faulted service task
                // rethrown by await. The caller gets null with no detail, so it must null-check
                // the result before reading it.
                return null;
            }
        }

        /// <summary>
        /// Follows the same convert, call and convert-back sequence as GetSellerShopsAsync. A
        /// failed login and a failed transport can look different only if the service reports the
        /// login failure inside a ResultValue; any exception yields null.
        /// </summary>
        public async Task<ResultValue> LoginAsync(AuthorizeCall authorizeCall)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(authorizeCall);
                var serviceResult = await _iSellerService.LoginAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the whole ChangePasswordDto as one converted value. Nothing in the DTO is checked
        /// here, so any validation happens beyond this call.
        /// </summary>
        public async Task<ResultValue> ChangePasswordAsync(ChangePasswordDto changePasswordDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(changePasswordDto);
                var serviceResult = await _iSellerService.ChangePasswordAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);


            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Paged list call: the PagingDto is converted and sent unchanged, so page values reach the
        /// service exactly as the caller set them.
        /// </summary>
        public async Task<ResultValue> GetSlidersAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetSlidersAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// First of five paged list calls for factor products, one per status: queue, preparation,
        /// on-delivery, final sale and canceled. All five share the same PagingDto-in,
        /// ResultValue-out shape.
        /// </summary>
        public async Task<ResultValue> GetFactorProductQueueAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorProductQueueAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern as GetFactorProductQueueAsync; only the service method called
        /// differs.
        /// </summary>
        public async Task<ResultValue> GetFactorProductPreparationAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorProductPreparationAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern; the PagingDto is converted and forwarded to the on-delivery list
        /// call.
        /// </summary>
        public async Task<ResultValue> GetFactorProductOnDeliveryAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorProductOnDeliveryAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern, forwarded to the final-sale list call.
        /// </summary>
        public async Task<ResultValue> GetFactorProductFinalSaleAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorProductFinalSaleAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same paged pattern, forwarded to the canceled list call.
        /// </summary>
        public async Task<ResultValue> GetFactorProductCanceledAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorProductCanceledAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Detail calls take a status-specific caller DTO instead of PagingDto. Each DTO is
        /// converted on its own and sent as the single argument.
        /// </summary>
        public async Task<ResultValue> GetFactorProductQueueDetailAsync(FactorProductQueueDetailCallerDto productQueueDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productQueueDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorProductQueueDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same detail pattern as the queue detail call, using the preparation caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorProductPreparationDetailAsync(FactorProductPreparationDetailCallerDto productPreparationDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productPreparationDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorProductPreparationDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same detail pattern, using the on-delivery caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorProductOnDeliveryDetailAsync(FactorProductOnDeliveryDetailCallerDto productOnDeliveryDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productOnDeliveryDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorProductOnDeliveryDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same detail pattern, using the final-sale caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorProductFinalSaleDetailAsync(FactorProductFinalSaleDetailCallerDto productFinalSaleDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productFinalSaleDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorProductFinalSaleDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same detail pattern, using the canceled caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorProductCanceledDetailAsync(FactorProductCanceledDetailCallerDto productCanceledDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productCanceledDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorProductCanceledDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes a whole list of commit items plus the AuthorizeCall. The list goes out as one
        /// converted value, not one service call per item, so an empty list still makes a single
        /// call.
        /// </summary>
        public async Task<ResultValue> CommitFactorProductQueueDetailAsync(List<CommitFactorProductQueueDetailCallerDto> commitFactorProductQueueDetailCallerDto, AuthorizeCall authorizeCall)
        {
            try
            {
                // Each argument is converted separately. The list is passed first and the
                // AuthorizeCall second, and swapping them would hand the service each value in the
                // other's slot.
                var jsonSerialize1 = AppUtility.SerializeEncrypt(commitFactorProductQueueDetailCallerDto);
                var jsonSerialize2 = AppUtility.SerializeEncrypt(authorizeCall);
                var serviceResult = await _iSellerService.CommitFactorProductQueueDetailAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Order-side counterpart of the factor product lists. It begins the same five status calls
        /// (queue, preparation, on-delivery, final sale, canceled), each taking a PagingDto.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderQueueAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorOrderQueueAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern, forwarded to the order preparation list call.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderPreparationAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorOrderPreparationAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern, forwarded to the order on-delivery list call.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderOnDeliveryAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorOrderOnDeliveryAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern, forwarded to the order final-sale list call.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderFinalSaleAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorOrderFinalSaleAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same paged pattern, forwarded to the order canceled list call.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderCanceledAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetFactorOrderCanceledAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Order detail calls mirror the product detail calls, each with its own status-specific
        /// caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderQueueDetailAsync(FactorOrderQueueDetailCallerDto orderQueueDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(orderQueueDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorOrderQueueDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same detail pattern, using the order preparation caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderPreparationDetailAsync(FactorOrderPreparationDetailCallerDto orderPreparationDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(orderPreparationDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorOrderPreparationDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same detail pattern, using the order on-delivery caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderOnDeliveryDetailAsync(FactorOrderOnDeliveryDetailCallerDto orderOnDeliveryDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(orderOnDeliveryDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorOrderOnDeliveryDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same detail pattern, using the order final-sale caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderFinalSaleDetailAsync(FactorOrderFinalSaleDetailCallerDto orderFinalSaleDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(orderFinalSaleDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorOrderFinalSaleDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same detail pattern, using the order canceled caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorOrderCanceledDetailAsync(FactorOrderCanceledDetailCallerDto orderCanceledDetailCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(orderCanceledDetailCallerDto);
                var serviceResult = await _iSellerService.GetFactorOrderCanceledDetailAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Mirrors CommitFactorProductQueueDetailAsync for orders: one call carrying the whole list
        /// and the AuthorizeCall.
        /// </summary>
        public async Task<ResultValue> CommitFactorOrderQueueDetailAsync(List<CommitFactorOrderQueueDetailCallerDto> commitFactorOrderQueueDetailCallerDto, AuthorizeCall authorizeCall)
        {
            try
            {
                // Argument order matches the product commit: the list first, the AuthorizeCall
                // second.
                var jsonSerialize1 = AppUtility.SerializeEncrypt(commitFactorOrderQueueDetailCallerDto);
                var jsonSerialize2 = AppUtility.SerializeEncrypt(authorizeCall);
                var serviceResult = await _iSellerService.CommitFactorOrderQueueDetailAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern, forwarded to the seller product list call.
        /// </summary>
        public async Task<ResultValue> GetSellerProductsNewAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetSellerProductsNewAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The search DTO is converted as a whole and sent; no filtering happens on this side.
        /// </summary>
        public async Task<ResultValue> GetSellerProductCatsAsync(ProductSearchForSellerDto productSearchForSellerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productSearchForSellerDto);
                var serviceResult = await _iSellerService.GetSellerProductCatsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes a bare int alongside the AuthorizeCall, so the two arguments are prepared in
        /// different ways.
        /// </summary>
        public async Task<ResultValue> GetProductSellerAsync(AuthorizeCall authorizeCall, int productShopId)
        {
            try
            {
                var jsonSerialize1 = AppUtility.SerializeEncrypt(authorizeCall);
                // The int is turned into text and passed to Encrypt, not to SerializeEncrypt. For
                // example, productShopId 42 becomes the text "42" before Encrypt runs, so the
                // service receives a converted number string rather than a converted object.
                var jsonSerialize2 = AppUtility.Encrypt(productShopId.ToString());
                var serviceResult = await _iSellerService.GetProductSellerAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the call that changes a seller product's
        /// availability.
        /// </summary>
        public async Task<ResultValue> ChangeAvailableSellerProductAsync(ChangeAvailableSellerProductCallerDto changeAvailableSellerProductCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(changeAvailableSellerProductCallerDto);
                var serviceResult = await _iSellerService.ChangeAvailableSellerProductAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Here the AuthorizeCall comes first and the edit DTO second. This is the reverse of the
        /// commit methods, so the order must follow the service signature and not the other
        /// methods.
        /// </summary>
        public async Task<ResultValue> EditProductSellerAsync(AuthorizeCall authorizeCall, EditProductSellerDto editProductSellerDto)
        {
            try
            {
                // Both values go through SerializeEncrypt because both are objects; only the
                // int-id methods use plain Encrypt.
                var jsonSerialize1 = AppUtility.SerializeEncrypt(authorizeCall);
                var jsonSerialize2 = AppUtility.SerializeEncrypt(editProductSellerDto);
                var serviceResult = await _iSellerService.EditProductSellerAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern with AccKardexCallerDto.
        /// </summary>
        public async Task<ResultValue> GetAccKardexMasterAsync(AccKardexCallerDto accKardexCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(accKardexCallerDto);
                var serviceResult = await _iSellerService.GetAccKardexMasterAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Async form of the item query. GetAccKardexItem below does the same work synchronously.
        /// </summary>
        public async Task<ResultValue> GetAccKardexItemAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetAccKardexItemAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }




        /// <summary>
        /// The one synchronous member. It blocks the calling thread until the service returns, and
        /// it keeps the same null-on-any-exception rule as the async methods.
        /// </summary>
        public ResultValue GetAccKardexItem(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                // Calls the service's non-async GetAccKardexItem, so no await is needed and the
                // reply is converted back right away.
                var serviceResult = _iSellerService.GetAccKardexItem(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes no caller input, so every call sends the same request and differs only in what the
        /// service returns.
        /// </summary>
        public async Task<ResultValue> GetSettingAsync()
        {
            try
            {
                // A fixed literal is passed through Encrypt as the single argument, because the
                // service method expects one converted string even when there is nothing to send.
                var text = AppUtility.Encrypt("Salam");
                var serviceResult = await _iSellerService.GetSettingAsync(text);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the seller order product category call.
        /// </summary>
        public async Task<ResultValue> GetSellerOrderProductCatsAsync(SellerOrderProductCatCallerDto sellerOrderProductCatCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerOrderProductCatCallerDto);
                var serviceResult = await _iSellerService.GetSellerOrderProductCatsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same paged pattern, forwarded to the seller order product list call.
        /// </summary>
        public async Task<ResultValue> GetSellerOrderProductsAsync(PagingDto pagingDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(pagingDto);
                var serviceResult = await _iSellerService.GetSellerOrderProductsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Order-product counterpart of ChangeAvailableSellerProductAsync, with the same single-DTO
        /// flow.
        /// </summary>
        public async Task<ResultValue> ChangeAvailableSellerOrderProductAsync(ChangeAvailableSellerOrderProductCallerDto changeAvailableSellerOrderProductCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(changeAvailableSellerOrderProductCallerDto);
                var serviceResult = await _iSellerService.ChangeAvailableSellerOrderProductAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Same id-plus-AuthorizeCall shape as GetProductSellerAsync: the object goes through
        /// SerializeEncrypt and the int through Encrypt.
        /// </summary>
        public async Task<ResultValue> GetOrderProductSellerAsync(AuthorizeCall authorizeCall, int id)
        {
            try
            {
                var jsonSerialize1 = AppUtility.SerializeEncrypt(authorizeCall);
                // For example, an id of 7 is sent as Encrypt("7"), and the AuthorizeCall is still
                // passed first.
                var jsonSerialize2 = AppUtility.Encrypt(id.ToString());
                var serviceResult = await _iSellerService.GetOrderProductSellerAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends only the AuthorizeCall; the caller supplies no other parameter.
        /// </summary>
        public async Task<ResultValue> GetSellerUnitsAsync(AuthorizeCall authorizeCall)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(authorizeCall);
                var serviceResult = await _iSellerService.GetSellerUnitsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// AuthorizeCall first, edit DTO second, the same order as EditProductSellerAsync.
        /// </summary>
        public async Task<ResultValue> EditOrderProductSellerAsync(AuthorizeCall authorizeCall, EditOrderProductSellerDto editOrderProductSellerDto)
        {
            try
            {
                var jsonSerialize1 = AppUtility.SerializeEncrypt(authorizeCall);
                var jsonSerialize2 = AppUtility.SerializeEncrypt(editOrderProductSellerDto);
                var serviceResult = await _iSellerService.EditOrderProductSellerAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same two-object order (AuthorizeCall, then DTO), forwarded to the create call.
        /// </summary>
        public async Task<ResultValue> CreateOrderProductSellerAsync(AuthorizeCall authorizeCall, CreateOrderProductSellerDto createOrderProductSellerDto)
        {
            try
            {
                var jsonSerialize1 = AppUtility.SerializeEncrypt(authorizeCall);
                var jsonSerialize2 = AppUtility.SerializeEncrypt(createOrderProductSellerDto);
                var serviceResult = await _iSellerService.CreateOrderProductSellerAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the work-time entries as a list, sent in one call together with the AuthorizeCall.
        /// </summary>
        public async Task<ResultValue> EditOrderShopWorkTimeAsync(AuthorizeCall authorizeCall, List<OrderShopWorkTimeDto> orderShopWorkTimeDtoList)
        {
            try
            {
                var jsonSerialize1 = AppUtility.SerializeEncrypt(authorizeCall);
                // The list is converted as a single value, so an empty list is still sent as one
                // converted empty collection and not skipped.
                var jsonSerialize2 = AppUtility.SerializeEncrypt(orderShopWorkTimeDtoList);
                var serviceResult = await _iSellerService.EditOrderShopWorkTimeAsync(jsonSerialize1, jsonSerialize2);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Read counterpart of EditOrderShopWorkTimeAsync, with a single caller DTO.
        /// </summary>
        public async Task<ResultValue> GetOrderShopWorkTimeAsync(OrderShopWorkTimeCallerDto orderShopWorkTimeCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(orderShopWorkTimeCallerDto);
                var serviceResult = await _iSellerService.GetOrderShopWorkTimeAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, using the canceled-product caller DTO.
        /// </summary>
        public async Task<ResultValue> GetFactorProductMasterCanceledSaleAsync(FactorProductCanceledCallerDto factorProductCanceledCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(factorProductCanceledCallerDto);
                var serviceResult = await _iSellerService.GetFactorProductMasterCanceledSaleAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, using the category caller.
        /// </summary>
        public async Task<ResultValue> GetProductItemWithCatAsync(SellerProductItemWithCatCaller productItemWithCatCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(productItemWithCatCallerDto);
                var serviceResult = await _iSellerService.GetProductItemWithCatAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, using the property caller.
        /// </summary>
        public async Task<ResultValue> GetPropItemWithPropIdAsync(SellerPropItemWithPropCaller sellerPropItemWithPropCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerPropItemWithPropCaller);
                var serviceResult = await _iSellerService.GetPropItemWithPropIdAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Image data, if the caller DTO carries it, is converted together with the rest of the DTO
        /// as one value.
        /// </summary>
        public async Task<ResultValue> AddProductImageAsync(AddProductImageCaller addProductImageCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(addProductImageCaller);
                var serviceResult = await _iSellerService.AddProductImageAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The parameter type is written in full because the Order DTO namespace is not imported at
        /// the top of this file.
        /// </summary>
        public async Task<ResultValue> AddOrderProductImageAsync(WelbeTra.Dto.Seller.Order.AddOrderProductImageCaller addOrderProductImageCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(addOrderProductImageCaller);
                var serviceResult = await _iSellerService.AddOrderProductImageAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the product image removal call.
        /// </summary>
        public async Task<ResultValue> RemoveProductImageAsync(RemoveProductImageCaller removeProductImageCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(removeProductImageCaller);
                var serviceResult = await _iSellerService.RemoveProductImageAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Also fully qualified, for the same missing Order import as AddOrderProductImageAsync.
        /// </summary>
        public async Task<ResultValue> RemoveOrderProductImageAsync(WelbeTra.Dto.Seller.Order.RemoveOrderProductImageCaller removeOrderProductImageCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(removeOrderProductImageCaller);
                var serviceResult = await _iSellerService.RemoveOrderProductImageAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same single-DTO pattern, forwarded to the seller product search call.
        /// </summary>
        public async Task<ResultValue> SellerSearchProductAsync(SellerProductSearchCaller sellerProductSearchCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerProductSearchCaller);
                var serviceResult = await _iSellerService.SellerSearchProductAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the add-to-product call.
        /// </summary>
        public async Task<ResultValue> SellerAddToProductAsync(SellerAddToProductCaller sellerAddToProductCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerAddToProductCaller);
                var serviceResult = await _iSellerService.SellerAddToProductAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the create-product category call.
        /// </summary>
        public async Task<ResultValue> GetSellerCreateProductCatsAsync(SellerCreateProductCatCallerDto sellerCreateProductCatCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerCreateProductCatCallerDto);
                var serviceResult = await _iSellerService.GetSellerCreateProductCatsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Despite the Get prefix it takes a caller DTO and follows the same convert, call and
        /// convert-back flow as every other method.
        /// </summary>
        public async Task<ResultValue> GetCreateSellerProductAsync(CreateProductSellerCaller createProductSellerCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(createProductSellerCaller);
                var serviceResult = await _iSellerService.GetCreateSellerProductAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the save call for a created product.
        /// </summary>
        public async Task<ResultValue> SaveCreateSellerProductAsync(CreateProductSellerDto createProductSellerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(createProductSellerDto);
                var serviceResult = await _iSellerService.SaveCreateSellerProductAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the product status call.
        /// </summary>
        public async Task<ResultValue> GetStatusProductWithSellerAsync(StatusProductWithSellerCaller statusProductWithSellerCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(statusProductWithSellerCaller);
                var serviceResult = await _iSellerService.GetStatusProductWithSellerAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, using the variety property caller.
        /// </summary>
        public async Task<ResultValue> GetProductVarietyItemWithPropIdAsync(SellerProductVarietyItemWithPropCaller sellerProductVarietyItemWithPropCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerProductVarietyItemWithPropCaller);
                var serviceResult = await _iSellerService.GetProductVarietyItemWithPropIdAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, using the variety category caller.
        /// </summary>
        public async Task<ResultValue> GetProductVarietyWithCatAsync(SellerProductVarietyWithCatCaller sellerProductVarietyWithCatCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(sellerProductVarietyWithCatCaller);
                var serviceResult = await _iSellerService.GetProductVarietyWithCatAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Read side of the shop work-time status; ChangeShopWorkTimeStatusAsync below is the write
        /// side.
        /// </summary>
        public async Task<ResultValue> GetShopWorkTimeStatusAsync(ShopWorkTimeStatusCallerDto shopWorkTimeStatusCallerDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(shopWorkTimeStatusCallerDto);
                var serviceResult = await _iSellerService.GetShopWorkTimeStatusAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the status DTO as the only argument; no AuthorizeCall is passed separately here.
        /// </summary>
        public async Task<ResultValue> ChangeShopWorkTimeStatusAsync(ShopWorkTimeStatusDto shopWorkTimeStatusDto)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(shopWorkTimeStatusDto);
                var serviceResult = await _iSellerService.ChangeShopWorkTimeStatusAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same single-DTO pattern, forwarded to the conversion call.
        /// </summary>
        public async Task<ResultValue> ConvertFactorItemToProductSellerAsync(ConvertFactorItemToProductSellerCaller convertFactorItemToProductSellerCaller)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(convertFactorItemToProductSellerCaller);
                var serviceResult = await _iSellerService.ConvertFactorItemToProductSellerAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks for new factors with only the AuthorizeCall; SeenNewFactorsAsync takes the same
        /// input.
        /// </summary>
        public async Task<ResultValue> CheckHasNewFactorsAsync(AuthorizeCall authorizeCall)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(authorizeCall);
                var serviceResult = await _iSellerService.CheckHasNewFactorsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Same single-argument AuthorizeCall flow as CheckHasNewFactorsAsync, forwarded to a
        /// separate service method.
        /// </summary>
        public async Task<ResultValue> SeenNewFactorsAsync(AuthorizeCall authorizeCall)
        {
            try
            {
                var jsonSerialize = AppUtility.SerializeEncrypt(authorizeCall);
                var serviceResult = await _iSellerService.SeenNewFactorsAsync(jsonSerialize);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Takes a raw string rather than a DTO. A null or empty mobileNumber is not checked here
        /// and goes straight to Encrypt.
        /// </summary>
        public async Task<ResultValue> PasswordReminderAsync(string mobileNumber)
        {
            try
            {
                // Uses Encrypt and not SerializeEncrypt, so the service receives the converted
                // number text with no object wrapper around it.
                var text = AppUtility.Encrypt(mobileNumber);
                var serviceResult = await _iSellerService.PasswordReminderAsync(text);

                return AppUtility.DecryptDeserialize<ResultValue>(serviceResult);
            }
            catch (Exception)
            {
                // Same failure rule as every other method: whatever step throws, the caller sees
                // null.
                return null;
            }
        }
    }
}
