// Stand-in for the seller web service, which cannot be had here: the handlers and their shared helpers.
//
// Adding endpoints: each area writes its own SellerEndpoints.<Area>.cs with
//     public static partial class SellerEndpoints { public static string <MethodName>(SellerCall call) { ... } }
// where <MethodName> is the ISellerService method (e.g. GetSellerUnitsAsync). The dispatcher finds every
// public static (SellerCall) -> string method by reflection; helpers stay internal. The area's data goes
// in SellerData.<Area>.cs (`public partial class SellerData { public List<X> Xs { get; set; } = new List<X>(); }`)
// and data/<area>.json, whose top-level keys are those properties.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using BrilaVel.Library;
using WelbeTra.Dto.Common;

namespace SellerServer
{
    public static partial class SellerEndpoints
    {
        internal const string NotAuthorizedMessage = "نام کاربری یا رمز عبور صحیح نمی باشد. لطفا دوباره وارد شوید";

        /// <summary>
        /// The encrypted ResultValue the app expects; data goes in ReturnData as JSON (enums as ints).
        /// </summary>
        internal static string Reply(bool status, string message, object data = null)
        {
            var resultValue = new ResultValue { Status = status, Messages = message, ReturnData = data };
            return new MyEncryptor().Encrypt(JsonConvert.SerializeObject(resultValue));
        }

        internal static string NotAuthorized() => Reply(false, NotAuthorizedMessage);

        /// <summary>
        /// One page of items: Page is 1-based, PageCount is the page size.
        /// </summary>
        internal static List<T> Page<T>(IEnumerable<T> items, PagingDto pagingDto) =>
            items.Skip((pagingDto.Page - 1) * pagingDto.PageCount).Take(pagingDto.PageCount).ToList();

        /// <summary>
        /// PagingDto.ExtraData (a JSON value after reading) as T.
        /// </summary>
        internal static T Extra<T>(PagingDto pagingDto) =>
            pagingDto.ExtraData == null ? default : JToken.FromObject(pagingDto.ExtraData).ToObject<T>();
    }
}
