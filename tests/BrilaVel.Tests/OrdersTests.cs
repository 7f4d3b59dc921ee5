/*
 * Drives the app through AppRun for made-to-order products and the account page, one signed-in
 * instance per test, and checks the text the app prints. Each step is a command string passed to
 * Do, mostly tap, type, toggle or more on the number that Find or After returns for a piece of
 * screen text. Do returns what the app printed for that step, and Screen holds the current screen.
 * Open and the helpers only chain such commands, so each must run while the page it expects is
 * showing. Every test disposes its instance through using.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using SkiaSharp;
using Xunit;

namespace BrilaVel.Tests
{
    /// <summary>
    /// The made-to-order products ("محصولات سفارشی من" on the dashboard) with their create and edit pages, and the
    /// account page ("حساب من"), on data/orders.json.
    /// </summary>
    public class OrdersTests
    {
        /// <summary>
        /// Signs in and taps the dashboard entry, so each test that calls this starts on the
        /// made-to-order products list.
        /// </summary>
        private static AppRun Open()
        {
            var app = AppRun.SignIn();
            app.Do($"tap {app.Find("محصولات سفارشی من")}");
            return app;
        }

        /// <summary>Adds a priced item through the item popup of the create or edit page.</summary>
        private static void AddItem(AppRun app, string title, string price)
        {
            // The first tap opens the popup from the page; title and price go into the first Entry
            // after each field label, and the final tap on the popup's save button brings the page
            // back with the new row.
            app.Do($"tap {app.Find("Button: افزودن تنوع")}");
            app.Do($"type {app.After("عنوان :", "Entry")} {title}");
            app.Do($"type {app.After("قیمت :", "Entry")} {price}");
            app.Do($"tap {app.Find("Button: ثبت")}");
        }

        /// <summary>Takes a photo with the camera (titled first when a title is asked) and saves it in the image
        /// editor (crop, then save).</summary>
        private static void TakePhoto(AppRun app, string title = null)
        {
            // The image is a plain 40 by 30 orange PNG in the app's data folder; the folder is
            // created first because File.Create throws when it does not exist, and the fixed name
            // means each call overwrites the previous photo.
            var path = Path.Combine(app.DataFolder, "order-photo.png");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bitmap = new SKBitmap(40, 30))
            using (var file = File.Create(path))
            {
                bitmap.Erase(SKColors.Orange);
                bitmap.Encode(file, SKEncodedImageFormat.Png, 100);
            }
            // The file is handed over with the photo command before the camera button is tapped,
            // and the title answer follows only when the caller passed one, as the edit test does.
            app.Do($"photo {path}");
            app.Do($"tap {app.Find("Button: دوربین")}");
            if (title != null)
                app.Do($"answer {title}");
            // The same icon is tapped twice, once for each of the two editor steps.
            app.Do($"tap {app.Find("icon \\uF00C")}");
            app.Do($"tap {app.Find("icon \\uF00C")}");
        }

        [Fact]
        public void List_ShowsTheNewestOrderProducts_LoadsMoreOnScroll_AndFiltersByGroup()
        {
            using var app = Open();
            // The page shows two lists at once; the 20-row one is the first page that the later
            // scroll grows.
            Assert.Contains("List: 6 rows", app.Screen);
            Assert.Contains("List: 20 rows", app.Screen);
            Assert.Contains("Label: شال دست باف", app.Screen);
            // An inactive button is expected here; the status test below taps the shawl's button
            // and expects the activation toast.
            Assert.Contains("Button: غیر فعال است", app.Screen);
            Assert.Contains("Label: 890,000", app.Screen);
            Assert.Contains("Label: 850,000 تومان", app.Screen);
            Assert.Contains("Label: سفارشی", app.Screen);
            Assert.Contains("Label: ناموجود", app.Screen);

            // Scrolling the first page adds 4 rows: 20 + 4 = 24.
            app.Do($"more {app.Find("List: 20 rows")}");
            Assert.Contains("List: 24 rows", app.Screen);

            // Tapping a group narrows the list to its 5 products, so the shawl from another group
            // must disappear.
            app.Do($"tap {app.Find("Label: کیک و شیرینی")}");
            Assert.Contains("List: 5 rows", app.Screen);
            Assert.Contains("Label: کیک تولد سفارشی", app.Screen);
            Assert.DoesNotContain("شال دست باف", app.Screen);
        }

        [Fact]
        public void ShopSwitch_ClosesTheShopAfterTheConfirm_AndGoesBackOnNo()
        {
            using var app = Open();
            // The toggle only asks for confirmation; the shop closes, with its toast, when that
            // confirm is answered with ok.
            Assert.Contains("! confirm: برای غیر فعال کردن فروشگاه مطمئن هستید؟", app.Do($"toggle {app.Find("Switch: on")}"));
            Assert.Contains("toast: فروشگاه بسته شد", app.Do("ok"));
            Assert.Contains("Switch: off", app.Screen);

            Assert.Contains("! confirm: برای فعال کردن فروشگاه مطمئن هستید؟", app.Do($"toggle {app.Find("Switch: off")}"));
            // Cancelling the second confirm must leave the switch where it was, so the screen
            // still shows it off.
            app.Do("cancel");
            Assert.Contains("Switch: off", app.Screen);
        }

        [Fact]
        public void ShopSwitch_GoesBack_WhenTheServerRefusesToOpenAShopWithNoActiveProduct()
        {
            using var app = AppRun.SignIn();
            // These two taps move the session to the second branch, whose shop is off and has no
            // active made-to-order product, so the server refuses to open it.
            app.Do($"tap {app.Find("فروشگاه مرکزی رضایی")}");
            app.Do($"tap {app.Find("شعبه دوم رضایی")}");
            app.Do($"tap {app.Find("محصولات سفارشی من")}");
            app.Do($"toggle {app.Find("Switch: off")}");
            Assert.Contains("toast: برای باز کردن فروشگاه حداقل یک محصول سفارشی فعال لازم است", app.Do("ok"));
            // After the refusal the switch is back in its off position instead of staying on.
            Assert.Contains("Switch: off", app.Screen);
        }

        [Fact]
        public void StatusButton_SwitchesTheProductBetweenActiveAndInactive()
        {
            using var app = Open();
            // The button after the shawl's name is tapped; the toast says the product was
            // activated.
            Assert.Contains("toast: محصول فعال شد", app.Do($"tap {app.After("شال دست باف", "Button:")}"));
            // Equal positions mean the first button after the shawl now reads active, not merely
            // that some active button exists elsewhere.
            Assert.Equal(app.After("شال دست باف", "Button:"), app.After("شال دست باف", "Button: فعال است"));
        }

        [Fact]
        public void Create_RefusesMissingFields_ThenSavesTheProduct_AndListsIt()
        {
            using var app = Open();
            // The plus icon opens the create page; only the name is filled before the first save,
            // so the starred-fields toast must appear.
            app.Do($"tap {app.Find("icon \\uF067")}");
            app.Do($"type {app.Find("Entry")} کیک یلدا");
            Assert.Contains("toast: لطفا موارد ستاره دار را تکمیل کنید", app.Do($"tap {app.Find("Button: ثبت")}"));

            app.Do($"tap {app.Find("انتخاب گروه")}");
            app.Do($"tap {app.Find("کیک و شیرینی")}");
            app.Do($"tap {app.Find("انتخاب واحد")}");
            app.Do($"tap {app.Find("کیلوگرم")}");
            AddItem(app, "یک کیلو", "500000");
            AddItem(app, "دو کیلو", "900000");
            // Selecting the second item, tapping the icon and confirming with ok removes that
            // item, so its title must vanish from the page.
            app.Do($"tap {app.Find("Label: دو کیلو")}");
            app.Do($"tap {app.Find("icon \\uF2ED")}");
            app.Do("ok");
            Assert.DoesNotContain("دو کیلو", app.Screen);
            TakePhoto(app);
            // One photo gives the list marked [4] a single row.
            Assert.Contains("[4] List: 1 rows", app.Screen);

            // A successful save returns to the list page, which must show the new name and an
            // image under the order products address.
            Assert.Contains("toast: محصول با موفقیت ثبت شد", app.Do($"tap {app.Find("Button: ثبت")}"));
            Assert.Contains("SellerOrderProductsPage", app.Screen);
            Assert.Contains("Label: کیک یلدا", app.Screen);
            Assert.Contains("Image: https://shop.example/Images/OrderProducts/231-", app.Screen);
        }

        [Fact]
        public void Edit_ChangesGroupUnitAndItems_AddsAndRemovesPhotos_AndSaves()
        {
            using var app = Open();
            // Tapping a product's name opens its edit page, filled with the saved name.
            Assert.Contains("EditSellerOrderProductPage", app.Do($"tap {app.Find("Label: انگشتر نقره حکاکی شده")}"));
            Assert.Contains("Entry: انگشتر نقره حکاکی شده", app.Screen);

            // The current group and unit labels are tapped to reopen their pickers, then the new
            // values are chosen.
            app.Do($"tap {app.Find("Label: زیورآلات")}");
            app.Do($"tap {app.Find("صنایع دستی")}");
            app.Do($"tap {app.Find("Label: عدد")}");
            app.Do($"tap {app.Find("جعبه")}");
            AddItem(app, "سایز 61 تا 65", "1250000");

            // Adding one photo gives 2 rows, so the page held 1 before; the confirmed delete
            // brings it back to 1.
            TakePhoto(app, "نمای روبرو");
            Assert.Contains("[4] List: 2 rows", app.Screen);
            Assert.Contains("! confirm \"هشدار حذف\"", app.Do($"tap {app.Find("icon \\uF2ED")}"));
            app.Do("ok");
            Assert.Contains("[4] List: 1 rows", app.Screen);

            // After the save the product is reopened to check that group, unit and the new item
            // were stored.
            Assert.Contains("toast: تغییرات با موفقیت ثبت شد", app.Do($"tap {app.Find("Button: ثبت")}"));
            app.Do($"tap {app.Find("Label: انگشتر نقره حکاکی شده")}");
            var screen = app.Screen;
            Assert.Contains("Label: صنایع دستی", screen);
            Assert.Contains("Label: جعبه", screen);
            Assert.Contains("Label: سایز 61 تا 65", screen);
            // The price typed as 1250000 is shown with thousands separators and the Toman unit.
            Assert.Contains("Label: 1,250,000 تومان", screen);
        }

        [Fact]
        public void Edit_OfAProductThatDidNotLoad_SavesNothing()
        {
            using var app = Open();
            // Stopping the server before the tap means the edit page opens without its product.
            app.StopServer();
            Assert.Contains("EditSellerOrderProductPage", app.Do($"tap {app.Find("Label: انگشتر نقره حکاکی شده")}"));
            // With nothing loaded the save must neither crash the app nor leave the page.
            Assert.DoesNotContain("crash:", app.Do($"tap {app.Find("Button: ثبت")}"));
            Assert.Contains("EditSellerOrderProductPage", app.Screen);
        }

        [Fact]
        public void ItemPopup_ShowsZeroFieldsEmpty_AndSavesEmptyFieldsAsZero()
        {
            using var app = Open();
            app.Do($"tap {app.Find("icon \\uF067")}");
            app.Do($"tap {app.Find("Button: افزودن تنوع")}");
            // A new item popup shows its six fields empty, including the ones that hold zero.
            Assert.Equal(6, Regex.Matches(app.Screen, @"Entry: \n").Count);
            app.Do($"type {app.After("عنوان :", "Entry")} یک کیلو");
            app.Do($"type {app.After("قیمت :", "Entry")} 500000");
            app.Do($"tap {app.Find("Button: ثبت")}");
            // Fields left empty are saved as zero, which the row shows as 0 Toman.
            Assert.Contains("Label: 0 تومان", app.Screen);

            app.Do($"tap {app.Find("Label: یک کیلو")}");
            Assert.Contains("Entry: 500000", app.Screen);
            // Reopening the item fills title and price, so 6 − 2 = 4 entries stay empty and the
            // zero fields still show empty.
            Assert.Equal(4, Regex.Matches(app.Screen, @"Entry: \n").Count);
        }

        [Fact]
        public void EditingAnItem_ChangesThatRowAndNoOther()
        {
            using var app = Open();
            app.Do($"tap {app.Find("Label: دسر لیوانی")}");
            app.Do($"tap {app.Find("Label: پاناکوتا")}");
            // Only the discount field of one item is set, to 20000, which the list shows as 20,000
            // Toman.
            app.Do($"type {app.After("تخفیف :", "Entry")} 20000");
            app.Do($"tap {app.Find("Button: ثبت")}");

            var screen = app.Screen;
            Assert.Contains("List: 2 rows", screen);
            Assert.Contains("Label: 20,000 تومان", screen);
            // The first Toman text after the other item must still be its 120,000 value, with its
            // 10,000 value on the very next line, so the edit touched no other row.
            Assert.Equal(app.After("Label: تیرامیسو", "تومان"), app.After("Label: تیرامیسو", "Label: 120,000 تومان"));
            Assert.Equal(app.After("Label: تیرامیسو", "تومان") + 1, app.After("Label: تیرامیسو", "Label: 10,000 تومان"));
        }

        [Fact]
        public void Account_ShowsTheHeader_TheLedgerWithLoadMore_AndARowsDetails()
        {
            using var app = AppRun.SignIn();
            // The account page is reached from the dashboard rather than the products list, so
            // this test signs in without Open.
            app.Do($"tap {app.Find("حساب من")}");
            var screen = app.Screen;
            Assert.Contains("Label: حساب جاری فروشگاه مرکزی رضایی", screen);
            Assert.Contains("Label: علی رضایی", screen);
            Assert.Contains("Label: 09120000000", screen);
            Assert.Contains("Label: 1001", screen);
            Assert.Contains("List: 20 rows", screen);
            Assert.Contains("Label: تسویه حساب - واریز به حساب بانکی فروشنده", screen);
            Assert.Contains("Label: 437,000", screen);

            // Scrolling the ledger adds 4 rows to the first 20.
            app.Do($"more {app.Find("List: 20 rows")}");
            Assert.Contains("List: 24 rows", app.Screen);
            // Tapping a ledger row's date shows that row's details as an alert titled with its
            // invoice.
            Assert.Contains("! alert \"فروش فاکتور 4002\": واریز مبلغ فروش فاکتور 4002",
                app.Do($"tap {app.Find("Label: 1403/03/04")}"));
        }
    }
}
