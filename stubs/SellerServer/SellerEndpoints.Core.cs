// Stand-in for the seller web service, which cannot be had here: the core calls (sign-in, password,
// settings, sliders, shops, new-factor flags).
using System.Collections.Generic;
using System.Linq;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Users;
using WelbeTra.Enum;

namespace SellerServer
{
    public static partial class SellerEndpoints
    {
        public static string LoginAsync(SellerCall call)
        {
            var authorizeCall = call.Read<AuthorizeCall>();
            var seller = call.Data.Sellers.FirstOrDefault(s => s.User == authorizeCall.User && s.Pass == authorizeCall.Pass);
            if (seller == null)
                return Reply(false, "نام کاربری یا رمز عبور صحیح نمی باشد");

            var loggedIn = new SellerLoggedInDto
            {
                Id = seller.Id,
                FName = seller.FName,
                LName = seller.LName,
                AuthorizeCall = new AuthorizeCall { User = seller.User, Pass = seller.Pass }
            };
            // The app reads every key without a check.
            foreach (PermissionUserType type in System.Enum.GetValues(typeof(PermissionUserType)))
                loggedIn.Permission[(int)type] = seller.Permission.TryGetValue((int)type, out var allowed) && allowed;

            return Reply(true, "", loggedIn);
        }

        public static string PasswordReminderAsync(SellerCall call)
        {
            var seller = call.Data.Sellers.FirstOrDefault(s => s.User == call.Text);
            if (seller == null)
                return Reply(false, "این شماره موبایل در سامانه ثبت نشده است");

            return Reply(true, "رمز عبور به شماره موبایل شما پیامک شد");
        }

        public static string ChangePasswordAsync(SellerCall call)
        {
            var changePasswordDto = call.Read<ChangePasswordDto>();
            var seller = call.CheckAuthorize(changePasswordDto.AuthorizeCall);
            if (seller == null)
                return NotAuthorized();

            if ((changePasswordDto.NewPassword ?? "").Length < 6)
                return Reply(false, "رمز عبور انتخابی شما باید حداقل 6 حرف باشد");

            seller.Pass = changePasswordDto.NewPassword;
            return Reply(true, "رمز عبور با موفقیت تغییر کرد");
        }

        public static string GetSettingAsync(SellerCall call) => Reply(true, "", call.Data.Setting);

        public static string GetSlidersAsync(SellerCall call)
        {
            var pagingDto = call.Read<PagingDto>();
            var sliderId = Extra<int>(pagingDto);
            var sliders = call.Data.Sliders.Where(s => s.SliderId == sliderId)
                .Select(s => new { s.Id, s.Title, s.UrlImage, s.ImageAddress, s.AppLinkJson });

            return Reply(true, "", Page(sliders, pagingDto));
        }

        public static string GetSellerShopsAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.Read<AuthorizeCall>());
            if (seller == null)
                return NotAuthorized();

            return Reply(true, "", seller.Shops);
        }

        public static string CheckHasNewFactorsAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.Read<AuthorizeCall>());
            if (seller == null)
                return NotAuthorized();

            return Reply(true, "", new HasNewFactorsDto
            {
                HasNewOrderFactors = NewFactors(seller, call.Data.OrderFactors).Any(),
                HasNewProductFactors = NewFactors(seller, call.Data.ProductFactors).Any()
            });
        }

        public static string SeenNewFactorsAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.Read<AuthorizeCall>());
            if (seller == null)
                return NotAuthorized();

            foreach (var factor in NewFactors(seller, call.Data.OrderFactors))
                factor.IsNew = false;
            foreach (var factor in NewFactors(seller, call.Data.ProductFactors))
                factor.IsNew = false;
            return Reply(true, "");
        }

        /// <summary>
        /// The factors of the seller's shops that wait in the queue and that the seller has not been told of.
        /// </summary>
        private static IEnumerable<Factor<TLine>> NewFactors<TLine>(SellerAccount seller, IEnumerable<Factor<TLine>> factors) where TLine : FactorLine =>
            factors.Where(f => f.IsNew && f.Stage == FactorStage.Queue && seller.Shops.Any(s => s.Id == f.ShopId));
    }
}
