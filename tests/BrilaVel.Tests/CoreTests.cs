/*
 * End-to-end tests of the seller app, each driving a fresh AppRun (its own phone and seller
 * server) through text commands such as tap, type, toggle, ok, cancel, more, back, offline and
 * online. Elements are located by their visible text with Find or After, and each test asserts on
 * the notices a command prints (toasts, browser, dial) and on the printed screen. Some tests first
 * edit the server's JSON data to set up a case, such as a permission turned off or a version limit
 * raised. Tests that restart the phone keep the same server and data folder, so whatever the first
 * run stored is still there.
 */
using Xunit;

namespace BrilaVel.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SignIn_WithBlankFields_IsRefusedWithAToast()
        {
            using var app = AppRun.Start();
            // This toast is worded differently from the server's wrong-password message checked in
            // the next test, so the two refusals can be told apart.
            Assert.Contains("toast: نام کاربری/رمز صحیح نمی باشد", app.Do($"tap {app.Find("ورود")}"));
            Assert.Contains("LoginPage", app.Screen);
        }

        [Fact]
        public void SignIn_WithAWrongPassword_ShowsTheServersMessage()
        {
            using var app = AppRun.Start();
            Assert.Contains("toast: نام کاربری یا رمز عبور صحیح نمی باشد", app.SignInAs(AppRun.User, "654321"));
            Assert.Contains("LoginPage", app.Screen);
        }

        [Fact]
        public void SignIn_OpensTheDashboard_WithNameShopSlidersAndTheNewFactorsToast()
        {
            using var app = AppRun.Start();
            var output = app.SignInAs(AppRun.User, AppRun.Pass);
            Assert.Contains("toast: سفارش جدید برای شما ثبت شده است", output);
            Assert.Contains("toast: فاکتور محصول جدید برای شما ثبت شده است", output);
            var screen = app.Screen;
            Assert.Contains("MainPage", screen);
            Assert.Contains("Label: علی رضایی", screen);
            Assert.Contains("Label: فروشگاه مرکزی رضایی", screen);
            // Each of the five slider images from the server's data must appear as an image
            // address on the dashboard.
            foreach (var slider in new[] { "70-1", "71-1", "72-1", "73-1", "74-1" })
                Assert.Contains($"Slider/{slider}.jpg", screen);

            // The alert switch off and on again asks once more: the factors were seen.
            app.Do($"toggle {app.Find("Switch")}");
            // Confirms turning the alert off; the second toggle turns it back on.
            app.Do("ok");
            app.Do($"toggle {app.Find("Switch")}");
            Assert.DoesNotContain("toast:", app.Do("ok"));

            // Here a slider also comes with its image address alone, which is shown at the screen's width.
            using var emptyQueues = AppRun.Start(data => data.Replace("\"Stage\": \"Queue\"", "\"Stage\": \"Preparation\"")
                .Replace("\"UrlImage\": \"https://seller-shop.example/Images/Slider/70-1.jpg\"", "\"ImageAddress\": \"https://seller-shop.example/Images/Slider/70-1.jpg\""));
            // With every "Queue" stage changed to "Preparation", no new order or factor is
            // waiting, so signing in raises no toast.
            Assert.DoesNotContain("toast:", emptyQueues.SignInAs(AppRun.User, AppRun.Pass));
            Assert.Contains("MainPage", emptyQueues.Screen);
            Assert.Contains("Image: https://seller-shop.example/Images/Slider/70-1.jpg?w=1080", emptyQueues.Screen);
        }

        [Fact]
        public void RememberMe_FillsTheFieldsAtTheNextStart()
        {
            // Not in a using: Restart disposes this run's phone, and the returned run shares the
            // server and stops it when it is disposed.
            var app = AppRun.Start();
            // Ticking remember-me before signing in is what makes the next start fill in the
            // fields.
            app.Do($"toggle {app.Find("CheckBox")}");
            app.SignInAs(AppRun.User, AppRun.Pass);
            using var again = app.Restart();
            Assert.Contains("Entry (نام کاربری): " + AppRun.User, again.Screen);
            // The remembered six-digit Pass shows as six asterisks in the password field.
            Assert.Contains("password): ******", again.Screen);
        }

        [Fact]
        public void PrivacyLink_OpensTheBrowser()
        {
            using var app = AppRun.Start();
            Assert.Contains("browser: https://seller-portal.example/Folio/Index/sellerPrivacy", app.Do($"tap {app.Find("Link: حریم خصوصی")}"));
        }

        [Fact]
        public void ForgotPassword_SendsTheReminder()
        {
            using var app = AppRun.Start();
            app.Do($"tap {app.Find("فراموشی رمز")}");
            app.Do($"type {app.Find("شماره تلفن همراه")} {AppRun.User}");
            Assert.Contains("toast: رمز عبور به شماره موبایل شما پیامک شد", app.Do($"tap {app.Find("دریافت پیامک")}"));
            Assert.Contains("LoginPage", app.Screen);
        }

        [Fact]
        public void ActiveShop_IsSwitchedInThePopup()
        {
            using var app = AppRun.SignIn();
            app.Do($"tap {app.Find("فروشگاه مرکزی رضایی")}");
            // Tapping the active shop's name opens a popup that lists the seller's shops.
            Assert.Contains("(popup)", app.Screen);
            app.Do($"tap {app.Find("شعبه دوم رضایی")}");
            Assert.Contains("MainPage ==", app.Screen);
            Assert.Contains("Label: شعبه دوم رضایی", app.Screen);
        }

        [Fact]
        public void AlertSwitch_IsPutBackOnCancel_AndTurnsTheCheckOffOnConfirm()
        {
            using var app = AppRun.SignIn();
            // Turning the alert off asks for confirmation first, and cancelling leaves the switch
            // on.
            Assert.Contains("confirm", app.Do($"toggle {app.Find("Switch")}"));
            app.Do("cancel");
            Assert.Contains("Switch: on", app.Screen);

            app.Do($"toggle {app.Find("Switch")}");
            app.Do("ok");
            Assert.Contains("Switch: off", app.Screen);
        }

        [Fact]
        public void AdsTab_ShowsAPageLoadsMore_AndAnAdOpensItsLink()
        {
            using var app = AppRun.SignIn();
            app.Do($"tap {app.Find("تبلیغات")}");
            Assert.Contains("List: 20 rows", app.Screen);
            app.Do($"more {app.Find("List:")}");
            // One load-more adds five rows, taking the list from 20 to 25.
            Assert.Contains("List: 25 rows", app.Screen);
            Assert.Contains("browser: https://seller-shop.example/folio/ads/1", app.Do($"tap {app.Find("آگهی شماره 1")}"));
            // The second ad has no link, so tapping it opens no browser.
            Assert.DoesNotContain("browser:", app.Do($"tap {app.Find("آگهی شماره 2")}"));
        }

        [Fact]
        public void Settings_OpenHelpAndChat_DialSupport_AndSignOut()
        {
            using var app = AppRun.SignIn();
            app.Do($"tap {app.Find("پروفایل")}");
            app.Do($"tap {app.Find("uF013")}");
            Assert.Contains("Label: App Version: 2.7", app.Screen);
            Assert.Contains("browser: https://sellers-portal.example/folio/index/helpseller", app.Do($"tap {app.Find("راهنما")}"));
            Assert.Contains("browser: https://sellers-portal.example/app/chat", app.Do($"tap {app.Find("چت با ما")}"));
            Assert.Contains("dial: 03112345678", app.Do($"tap {app.Find("ارتباط با ما")}"));
            app.Do($"tap {app.Find("خروج از حساب کاربری")}");
            Assert.Contains("LoginPage", app.Screen);
        }

        [Fact]
        public void ChangePassword_RefusesAMismatch_AndTheNewPasswordIsSentAndRemembered()
        {
            // Not in a using, for the same reason as in RememberMe: Restart hands the server over
            // to the returned run.
            var app = AppRun.Start();
            app.Do($"toggle {app.Find("CheckBox")}");
            app.SignInAs(AppRun.User, AppRun.Pass);
            app.Do($"tap {app.Find("پروفایل")}");
            app.Do($"tap {app.Find("تغییر رمز عبور")}");
            app.Do($"type {app.Find("رمز عبور جدید")} 7654321");
            // Only the new password has been typed and the repeat field is still empty, so the two
            // do not match.
            Assert.Contains("toast: رمز جدید و تکرار رمز مطابقت ندارد", app.Do($"tap {app.Find("ارسال درخواست")}"));
            app.Do($"type {app.Find("تکرار")} 7654321");
            Assert.Contains("toast: رمز عبور با موفقیت تغییر کرد", app.Do($"tap {app.Find("ارسال درخواست")}"));

            app.Do($"tap {app.Find("خانه")}");
            // A server-backed tile still opens its 20-row list after the first change.
            Assert.Contains("List: 20 rows", app.Do($"tap {app.Find("محصولات من")}"));
            app.Do("back");
            app.Do($"tap {app.Find("پروفایل")}");
            app.Do($"tap {app.Find("تغییر رمز عبور")}");
            app.Do($"type {app.Find("رمز عبور جدید")} 8765432");
            app.Do($"type {app.Find("تکرار")} 8765432");
            // A second change, from 7654321 to 8765432, must also be sent and remembered.
            Assert.Contains("toast: رمز عبور با موفقیت تغییر کرد", app.Do($"tap {app.Find("ارسال درخواست")}"));

            using var again = app.Restart();
            again.Do($"tap {again.Find("ورود")}");
            // After the restart the remembered fields alone sign in, so the stored password is the
            // latest one, 8765432.
            Assert.Contains("MainPage", again.Screen);
            again.Do($"tap {again.Find("پروفایل")}");
            again.Do($"tap {again.Find("uF013")}");
            again.Do($"tap {again.Find("خروج از حساب کاربری")}");
            // The earlier password 7654321 is now refused, which shows the server holds the newer
            // one.
            Assert.Contains("toast: نام کاربری یا رمز عبور صحیح نمی باشد", again.SignInAs(AppRun.User, "7654321"));
        }

        [Fact]
        public void Tile_WithoutThePermission_IsRefusedWithAToast()
        {
            // The edit sets the data's "1" entry to false, which makes the server refuse this
            // tile.
            using var app = AppRun.SignIn(core => core.Replace("\"1\": true", "\"1\": false"));
            Assert.Contains("toast: شما فروشنده این بخش نیستید", app.Do($"tap {app.Find("محصولات من")}"));
            Assert.Contains("MainPage", app.Screen);
        }

        [Fact]
        public void VersionBelowTheMinimum_OpensTheExpiredPage_AndBackQuits()
        {
            // Raising the minimum version from 20 to 28 puts the app's build below it, so the
            // expired page opens instead of the dashboard.
            using var app = AppRun.SignIn(core => core.Replace("\"MinAndroidSellerVersion\": 20", "\"MinAndroidSellerVersion\": 28"));
            Assert.Contains("AppExpiredPage", app.Screen);
            app.Do("back");
            // Back on the expired page quits the app rather than returning to an earlier page.
            Assert.True(app.Ended);
        }

        [Fact]
        public void VersionBelowTheCurrent_OffersTheUpdate()
        {
            // Raising the current version from 27 to 28 puts the app behind it, while the minimum
            // is left unchanged.
            using var app = AppRun.Start(core => core.Replace("\"AndroidSellerVersion\": 27", "\"AndroidSellerVersion\": 28"));
            Assert.Contains("ویرایش جدید", app.SignInAs(AppRun.User, AppRun.Pass));
            // Accepting the offer opens the version history page in the browser, and the app stays
            // usable.
            Assert.Contains("browser: https://seller-shop.example/folio/index/SellerAndroidHistoryChange", app.Do("ok"));
            Assert.DoesNotContain("AppExpiredPage", app.Screen);
        }

        [Fact]
        public void Offline_ShowsNoInternet_AndRetryWorksOnceOnline()
        {
            using var app = AppRun.SignIn();
            app.Do("offline");
            app.Do($"tap {app.Find("تبلیغات")}");
            Assert.Contains("NoInternetPage", app.Screen);
            app.Do($"tap {app.Find("تلاش مجدد")}");
            // Retrying while still offline leaves the no-internet page in place.
            Assert.Contains("NoInternetPage", app.Screen);
            app.Do("online");
            app.Do($"tap {app.Find("تلاش مجدد")}");
            // Once the network is back, a retry leaves the no-internet page.
            Assert.DoesNotContain("NoInternetPage", app.Screen);
        }
    }
}
