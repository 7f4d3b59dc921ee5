/*
 * Checks the shop's product pages through AppRun, each test signing in and opening the product
 * list with Open. Pick taps a control and then an entry on the search page it opens; AddVariety
 * fills the variety popup through Pick and the additions field; AddPhoto feeds a generated PNG to
 * the gallery before the editor's two saves. OpenCreatePage goes from the list to the create page
 * of a category. Tests that mark, add or save products change what the list shows later, and their
 * checks reopen the list to read it.
 */
using System;
using System.IO;
using SkiaSharp;
using Xunit;

namespace BrilaVel.Tests
{
    /// <summary>
    /// The shop's products ("محصولات من" on the dashboard): the list with its filter and row actions, the catalogue
    /// search, the create and edit pages with their variety popups, on data/products.json.
    /// </summary>
    public class ProductsTests
    {
        private static AppRun Open()
        {
            var app = AppRun.SignIn();
            app.Do($"tap {app.Find("محصولات من")}");
            return app;
        }

        /// <summary>Picks the entry with this text on the search page the tap opens.</summary>
        private static string Pick(AppRun app, int tap, string entry)
        {
            // The first tap opens the search page and the second picks the entry; its output is
            // returned so a caller can check what was picked.
            app.Do($"tap {tap}");
            return app.Do($"tap {app.Find("Label: " + entry)}");
        }

        /// <summary>Adds a variety through the popup the button opens; what the phone printed for the save.</summary>
        private static string AddVariety(AppRun app, string button, string property, string item, string additions)
        {
            // The property is picked before the item, because the item button offers values of the
            // chosen property only.
            app.Do($"tap {app.Find(button)}");
            Pick(app, app.After("عنوان :", "Button"), property);
            Pick(app, app.After("ویژگی :", "Button"), item);
            // The additions text is typed as given; Persian digits in it are refused on save,
            // which the create test checks.
            app.Do($"type {app.After("اضافات :", "Entry")} {additions}");
            // The save's output is returned so a refusal toast can be asserted; after a refusal
            // the popup stays open for a retype.
            return app.Do($"tap {app.Find("Button: ثبت")}");
        }

        /// <summary>Picks a photo from the gallery button and saves it in the image editor (crop, then save).</summary>
        private static void AddPhoto(AppRun app, int button, string title = null)
        {
            // A new GUID name in the temp folder gives each call its own file, and the folder is
            // created first because File.Create throws without it.
            var path = Path.Combine(Path.GetTempPath(), "brilavel-tests", "product-photo-" + Guid.NewGuid().ToString("N") + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bitmap = new SKBitmap(40, 30))
            using (var file = File.Create(path))
            {
                bitmap.Erase(SKColors.Teal);
                bitmap.Encode(file, SKEncodedImageFormat.Png, 100);
            }
            // The file is handed over with the photo command before the gallery button is tapped,
            // and the title answer follows only when one was given.
            app.Do($"photo {path}");
            app.Do($"tap {button}");
            if (title != null)
                app.Do($"answer {title}");
            app.Do($"tap {app.Find("icon \\uF00C")}");
            app.Do($"tap {app.Find("icon \\uF00C")}");
        }

        private static void OpenCreatePage(AppRun app, string category)
        {
            app.Do($"tap {app.Find("icon \\uF067")}");
            app.Do($"tap {app.Find("ثبت محصول جدید")}");
            app.Do("ok");
            // Tapping the category must end on the create page, which is asserted before the
            // caller fills it.
            Assert.Contains("== CreateSellerProductPage", app.Do($"tap {app.Find("Label: " + category)}"));
        }

        [Fact]
        public void List_ShowsCountsCategoriesAndPages_AndFiltersByCategory()
        {
            using var app = Open();
            var screen = app.Screen;
            // The status counts add up to the total, 18 + 2 + 2 + 2 = 24, and the first page lists
            // 20 of them.
            foreach (var text in new[] { "محصولات (24)", "موجود :18", "ناموجود :2", "غیر فعال :2", "توقف تولید :2", "Label: همه", "List: 20 rows" })
                Assert.Contains(text, screen);
            // Scrolling adds the last 4 rows: 20 + 4 = 24.
            Assert.Contains("List: 24 rows", app.Do($"more {app.Find("List: 20 rows")}"));

            // Tapping a category narrows the list to its 6 shoes and drops products of other
            // categories.
            var shoes = app.Do($"tap {app.Find("Label: کفش")}");
            Assert.Contains("List: 6 rows", shoes);
            Assert.Contains("Label: کفش رسمی چرم", shoes);
            Assert.DoesNotContain("تیشرت نخی یقه گرد", shoes);

            // The unavailable count narrows the shoes to 1 row; tapping all categories while that
            // filter stays on shows both unavailable products, matching the count of 2.
            var unavailableShoes = app.Do($"tap {app.Find("ناموجود :2")}");
            Assert.Contains("List: 1 rows", unavailableShoes);
            Assert.Contains("Label: بوت زنانه", unavailableShoes);
            Assert.Contains("List: 2 rows", app.Do($"tap {app.Find("Label: همه")}"));

            // Going back from the list lands on the dashboard.
            Assert.Contains("MainPage ==", app.Do("back"));
        }

        [Fact]
        public void Filter_NarrowsTheQuery_AndClearingItShowsAllAgain()
        {
            using var app = Open();
            app.Do($"tap {app.Find("icon \\uF0B0")}");
            app.Do($"type {app.Find("جستجو عنوان محصول")} بوت");
            // Adding 1 to Find's result toggles the control right after the availability label.
            app.Do($"toggle {app.Find("موجود/ناموجود") + 1}");
            // Applying the filter leaves the one product that matches both the title and the
            // availability.
            var unavailable = app.Do($"tap {app.Find("icon \\uF00C")}");
            Assert.Contains("List: 1 rows", unavailable);
            Assert.Contains("Label: بوت زنانه", unavailable);

            app.Do($"tap {app.Find("icon \\uF0B0")}");
            // Toggling the unavailable box on the reopened filter leaves the same title search
            // with no rows.
            app.Do($"toggle {app.Find("CheckBox (ناموجود)")}");
            Assert.Contains("List: 0 rows", app.Do($"tap {app.Find("icon \\uF00C")}"));

            app.Do($"tap {app.Find("icon \\uF0B0")}");
            // Clearing the filter brings back the unfiltered first page of 20.
            Assert.Contains("List: 20 rows", app.Do($"tap {app.Find("icon \\uF2ED")}"));
        }

        [Fact]
        public void RowActionSheet_MarksUnavailable_StopsProduction_AndSaysDiscountsAreComing()
        {
            using var app = Open();
            // Each tap on the first approved button opens a row's action sheet, and choose picks
            // an option by its index.
            app.Do($"tap {app.Find("Button: تایید شده است")}");
            Assert.Contains("toast: محصول ناموجود شد", app.Do("choose 2"));
            app.Do($"tap {app.Find("Button: تایید شده است")}");
            Assert.Contains("toast: تولید محصول متوقف شد", app.Do("choose 1"));
            app.Do($"tap {app.Find("Button: تایید شده است")}");
            // Option 0, for discounts, only shows a toast that it comes soon.
            Assert.Contains("toast: به زودی", app.Do("choose 0"));

            app.Do("back");
            // Reopening the list shows both counts raised by the two changes: unavailable 2 + 1 =
            // 3 and stopped 2 + 1 = 3.
            var again = app.Do($"tap {app.Find("محصولات من")}");
            Assert.Contains("ناموجود :3", again);
            Assert.Contains("توقف تولید :3", again);
        }

        [Fact]
        public void CatalogueSearch_AddsAHitToTheShop_AndOpensItsEditPage()
        {
            using var app = Open();
            app.Do($"tap {app.Find("icon \\uF067")}");
            // The bare word returns no rows, while the longer text finds the hiking shoe.
            Assert.Contains("List: 0 rows", app.Do($"type {app.Find("Entry")} کفش"));
            app.Do($"type {app.Find("Entry")} کفش ک");
            app.Do($"tap {app.Find("Label: کفش کوهنوردی")}");
            // Confirming the add puts the product in the shop and opens its edit page, with a
            // toast and the name in the editor.
            var edit = app.Do("ok");
            Assert.Contains("== EditSellerProductPage", edit);
            Assert.Contains("toast: محصول به فروشگاه شما اضافه شد", edit);
            Assert.Contains("Editor: کفش کوهنوردی", edit);

            app.Do("back");
            // After backing out and confirming, the icon leads to the list, where the added
            // product must now appear.
            app.Do("ok");
            Assert.Contains("Label: کفش کوهنوردی", app.Do($"tap {app.Find("icon \\uF364")}"));
        }

        [Fact]
        public void CatalogueAdd_OfAProductTheShopSells_IsRefused_AndLeavesTheListsAsTheyWere()
        {
            using var app = Open();
            app.Do($"tap {app.Find("icon \\uF067")}");
            app.Do($"type {app.Find("Entry")} ساعت هوشمند");
            app.Do($"tap {app.Find("Label: ساعت هوشمند")}");
            var refused = app.Do("ok");
            // The shop already sells this product, so the add is refused and the search page keeps
            // its hit.
            Assert.Contains("toast: این محصول قبلا به فروشگاه شما اضافه شده است", refused);
            Assert.Contains("== SellerSearchNewProductPage", app.Screen);
            Assert.Contains("Label: ساعت هوشمند", app.Screen);

            // Closing the search shows the list unchanged: still 24 products and a first page of
            // 20.
            var list = app.Do($"tap {app.Find("icon \\uF00D")}");
            Assert.Contains("محصولات (24)", list);
            Assert.Contains("List: 20 rows", list);
        }

        [Fact]
        public void Create_SavesAProductWithPropertiesBarcodesPhotoVarietiesAndPrice()
        {
            using var app = Open();
            OpenCreatePage(app, "لوازم آشپزخانه");
            app.Do($"type {app.Find("نام محصول")} قابلمه چدنی");
            Pick(app, app.Find("Label: جنس"), "چدن");
            // One barcode is typed into a prompt and a second comes from the scanner; the list
            // later shows both, comma-joined in the order added.
            app.Do($"tap {app.Find("ثبت بارکد")}");
            app.Do("answer 6260000099991");
            app.Do($"tap {app.Find("اسکن بارکد")}");
            Assert.Contains("Label: 6260000099992", app.Do("scan 6260000099992"));
            AddPhoto(app, app.Find("Button: گالری"));
            // The screen is cut at the images label so that only the photo list is counted.
            Assert.Contains("List: 1 rows", app.Screen.Substring(app.Screen.IndexOf("Label: تصاویر")));

            // The amount in Persian digits is refused; the popup stays open, so Latin digits go
            // into the same field.
            Assert.Contains("toast: مبلغ اضافات یا کسورات صحیح نیست!", AddVariety(app, "افزودن تنوع", "اندازه", "بزرگ", "۲۰۰۰۰"));
            app.Do($"type {app.After("اضافات :", "Entry")} 20000");
            app.Do($"tap {app.Find("Button: ثبت")}");
            // A second variety with 0 additions is added and then removed through the icon,
            // leaving only the large one.
            AddVariety(app, "افزودن تنوع", "اندازه", "کوچک", "0");
            app.Do($"tap {app.Find("Label: کوچک")}");
            app.Do($"tap {app.Find("icon \\uF2ED")}");
            app.Do($"tap {app.Find("Label: بزرگ")}");
            // Reopening the large variety and changing its amount to 30000 replaces it, shown as
            // +30000.
            app.Do($"type {app.After("اضافات :", "Entry")} 30000");
            var varieties = app.Do($"tap {app.Find("Button: ثبت")}");
            Assert.Contains("Label: +30000", varieties);
            Assert.DoesNotContain("کوچک", varieties);

            app.Do($"type {app.Find("قیمت")} 1150000");
            var saved = app.Do($"tap {app.Find("Button: ثبت محصول")}");
            Assert.Contains("toast: محصول با موفقیت ثبت شد", saved);
            // A successful save returns to the products list, where the icon then shows the new
            // product and its barcodes.
            Assert.Contains("== SellerProductsPage", saved);
            var list = app.Do($"tap {app.Find("icon \\uF364")}");
            Assert.Contains("Label: قابلمه چدنی", list);
            Assert.Contains("بارکد : 6260000099991,6260000099992", list);
        }

        [Fact]
        public void Create_RefusesMissingFields_AndKeepsWhatWasEntered()
        {
            using var app = Open();
            OpenCreatePage(app, "پوشاک");
            app.Do($"tap {app.Find("ثبت بارکد")}");
            app.Do("answer 6260000099993");
            // With only a barcode entered the save is refused for the missing name.
            Assert.Contains("toast: نام محصول را وارد کنید", app.Do($"tap {app.Find("Button: ثبت محصول")}"));
            app.Do($"type {app.Find("نام محصول")} پیراهن کتان");
            app.Do($"type {app.Find("قیمت")} 900000");
            Pick(app, app.Find("Label: جنس"), "نخ");
            var refused = app.Do($"tap {app.Find("Button: ثبت محصول")}");
            // With name, price and material set, the next refusal asks for the country, and the
            // page keeps the barcode and material already entered.
            Assert.Contains("toast: مقدار کشور سازنده را انتخاب کنید", refused);
            Assert.Contains("== CreateSellerProductPage", app.Screen);
            Assert.Contains("Label: 6260000099993", app.Screen);
            Assert.Contains("Label: نخ", app.Screen);
        }

        [Fact]
        public void CreateAndEdit_OfAProductThatDidNotLoad_DoNothing()
        {
            // Two app instances are used, one per page, so in each the server stops only after the
            // list has loaded.
            using (var app = Open())
            {
                app.Do($"tap {app.Find("icon \\uF067")}");
                app.Do($"tap {app.Find("ثبت محصول جدید")}");
                app.Do("ok");
                // The server stops before the category is tapped, so the create page opens with
                // nothing loaded and its save must not crash.
                app.StopServer();
                Assert.Contains("== CreateSellerProductPage", app.Do($"tap {app.Find("Label: پوشاک")}"));
                Assert.DoesNotContain("crash:", app.Do($"tap {app.Find("Button: ثبت محصول")}"));
            }
            using (var app = Open())
            {
                // Here the server stops before the product is opened, and the variety button on
                // the unloaded edit page must not crash either.
                app.StopServer();
                Assert.Contains("== EditSellerProductPage", app.Do($"tap {app.Find("Label: شلوار جین راسته")}"));
                Assert.DoesNotContain("crash:", app.Do($"tap {app.Find("ثبت مشخصات و ویژگی های کالا")}"));
            }
        }

        [Fact]
        public void VarietyPopup_DoesNotOfferAVarietyTheProductHas()
        {
            using var app = Open();
            app.Do($"tap {app.Find("Label: تیشرت نخی یقه گرد")}");
            app.Do($"tap {app.Find("ثبت مشخصات و ویژگی های کالا")}");
            // The T-shirt already has white and black varieties, so the colours offered leave
            // those out and still include blue.
            Pick(app, app.After("عنوان :", "Button"), "رنگ");
            var items = app.Do($"tap {app.After("ویژگی :", "Button")}");
            Assert.Contains("Label: آبی", items);
            Assert.DoesNotContain("Label: سفید", items);
            Assert.DoesNotContain("Label: مشکی", items);
        }

        [Fact]
        public void Edit_SavesPropertiesBarcodesAndVarieties_ChangesPhotosAtOnce_AndShares()
        {
            using var app = Open();
            var edit = app.Do($"tap {app.Find("Label: شلوار جین راسته")}");
            Assert.Contains("== EditSellerProductPage", edit);
            Assert.Contains("Label: جین", edit);
            // Sharing prints the product page address and viewing on the site opens it in the
            // browser; both carry the product number 103.
            Assert.Contains("https://shop.example/Product/Index/103", app.Do($"tap {app.Find("اشتراک گذاری")}"));
            Assert.Contains("browser: https://shop.example/Product/Index/103", app.Do($"tap {app.Find("مشاهده در سایت")}"));

            Pick(app, app.Find("Label: کشور سازنده"), "ایران");
            app.Do($"tap {app.Find("icon \\uF02A")}");
            app.Do("answer 6260000088881");
            // Tapping the existing barcode and confirming removes it, which the reopened page
            // checks at the end.
            app.Do($"tap {app.Find("Label: 6260000000103")}");
            app.Do("ok");
            AddVariety(app, "ثبت مشخصات و ویژگی های کالا", "سایز", "L", "15000");

            // The photo is titled when added; the list marked [1] goes from 1 to 2 rows and, after
            // the confirmed delete, back to 1, all before the save.
            AddPhoto(app, app.Find("icon \\uF87C"), "نمای پشت");
            Assert.Contains("[1] List: 2 rows", app.Screen);
            app.Do($"tap {app.Find("icon \\uF2ED")}");
            Assert.Contains("[1] List: 1 rows", app.Do("ok"));

            // This button saves properties, barcodes and varieties; reopening the product then
            // checks each saved value and that the removed barcode is gone.
            var saved = app.Do($"tap {app.Find("ثبت مشخصات کالا")}");
            Assert.Contains("toast: تغییرات با موفقیت ثبت شد", saved);
            var again = app.Do($"tap {app.Find("Label: شلوار جین راسته")}");
            foreach (var text in new[] { "Label: ایران", "Label: 6260000088881", "Label: L", "Label: +15000" })
                Assert.Contains(text, again);
            Assert.DoesNotContain("6260000000103", again);
        }
    }
}
