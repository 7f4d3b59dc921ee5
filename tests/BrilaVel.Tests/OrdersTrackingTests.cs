/*
 * Checks the orders tracking page through AppRun: its five stage tabs, the factor cards each tab
 * lists, their detail pages and the confirm step that moves a queued factor on. Each test signs in
 * and opens the page with Open; OpenTab switches tabs by index and OpenFactorDetail opens a card
 * by factor number. The confirm test changes the factor's stage, so its last check reads the
 * factor from the preparation tab.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaVel.Tests
{
    /// <summary>
    /// The orders tracking page ("پیگیری سفارشات" on the dashboard), its five stage tabs and their detail pages,
    /// on the order factors of data/orderstracking.json.
    /// </summary>
    public class OrdersTrackingTests
    {
        /// <summary>
        /// Signs in and taps the dashboard entry, so each test starts on the queue tab.
        /// </summary>
        private static AppRun Open()
        {
            var app = AppRun.SignIn();
            app.Do($"tap {app.Find("پیگیری سفارشات")}");
            return app;
        }

        /// <summary>
        /// The tab command takes the tab bar's position on screen and the tab index, 0 for the
        /// queue through 4 as used below.
        /// </summary>
        private static void OpenTab(AppRun app, int index) => app.Do($"tab {app.Find("Tabs:")} {index}");

        [Fact]
        public void Queue_ShowsTheNewestCards_AndLoadsTheNextPageOnScroll()
        {
            using var app = Open();
            var screen = app.Screen;
            // Tab titles start with U+200C, a zero-width non-joiner, so the expected text carries
            // it as well; the queue tab is selected on opening.
            Assert.Contains("Tab 0: \u200Cتایید (selected)", screen);
            Assert.Contains("List: 20 rows", screen);
            Assert.Contains("Label: فاکتور : 4022", screen);
            Assert.Contains("Label:  تحویل : 1403/03/25 16:00", screen);
            Assert.Contains("Label:  ثبت : 1403/03/21 10:30", screen);
            Assert.Contains("Label: 1,330,000 تومان", screen);
            // The first list after factor 4022 must be a 2-row one, tying that line list to the
            // card.
            Assert.Equal(app.After("فاکتور : 4022", "List: 2 rows"), app.After("فاکتور : 4022", "List:"));
            Assert.DoesNotContain("فاکتور : 4001", screen);

            // The first page holds 20 cards; scrolling adds 2, among them factor 4001, which the
            // first page left out.
            app.Do($"more {app.Find("List: 20 rows")}");
            Assert.Contains("List: 22 rows", app.Screen);
            Assert.Contains("Label: فاکتور : 4001", app.Screen);
        }

        [Theory]
        [InlineData(1, "\u200Cآماده سازی", 4102, "1,960,000 تومان")]
        [InlineData(2, "\u200Cدر حال تحویل", 4201, "3,920,000 تومان")]
        [InlineData(3, "\u200Cقطعی", 4302, "980,000 تومان")]
        [InlineData(4, "\u200Cلغو شده", 4402, "6,400,000 تومان")]
        public void EveryOtherTab_ShowsOnlyItsStagesCards(int index, string title, int factorId, string price)
        {
            // Each data row names a tab index, its title, one factor on that tab and that factor's
            // price.
            using var app = Open();
            OpenTab(app, index);
            var screen = app.Screen;
            Assert.Contains($"Tab {index}: {title} (selected)", screen);
            Assert.Contains($"Label: فاکتور : {factorId}", screen);
            Assert.Contains($"Label: {price}", screen);
            // Factors 4022 and 4501 must be absent from each of these four tabs.
            Assert.DoesNotContain("فاکتور : 4022", screen);
            Assert.DoesNotContain("فاکتور : 4501", screen);
        }

        [Fact]
        public void CardDetails_ShowTheHeaderTotalsAndTheLines()
        {
            using var app = Open();
            OpenTab(app, 2);
            app.OpenFactorDetail(4201);
            var screen = app.Screen;
            // Factor 4201 from tab 2 opens the on-delivery detail page, headed by the factor
            // number and its item count of 4.
            Assert.Contains("FactorOrderOnDeliveryDetailPage", screen);
            Assert.Contains("Label: مرسوله  4201", screen);
            Assert.Contains("Label: (4 کالا)", screen);
            Assert.Contains("Label: 3,920,000 تومان", screen);
            Assert.Contains("Image: https://shop.example/Images/OrderProducts/202.jpg", screen);
            Assert.Contains("Label: جعبه هدیه چوبی", screen);
            Assert.Contains("Label: 240,000 تومان", screen);
            Assert.Contains("Label: x 3", screen);
            Assert.Contains("Label: 6 امتیاز", screen);
            Assert.Contains("Label: تحویل به نگهبانی", screen);
        }

        [Fact]
        public void EmptyFactor_ShowsZeroTotalsAndNoLines()
        {
            using var app = Open();
            OpenTab(app, 4);
            // Factor 4403 has no lines, so the header shows 0 items, a 0 Toman total and an empty
            // list.
            app.OpenFactorDetail(4403);
            Assert.Contains("Label: (0 کالا)", app.Screen);
            Assert.Contains("Label: 0 تومان", app.Screen);
            Assert.Contains("List: 0 rows", app.Screen);
        }

        [Fact]
        public void ConfirmWithAnUnavailableItem_IsRefusedUntilItHasAReason_ThenMovesTheFactorToPreparation()
        {
            using var app = Open();
            app.OpenFactorDetail(4022);
            // Tapping the icon must print another icon in its place, and afterwards the screen
            // holds two switches that are off.
            Assert.Contains("icon \\uF205", app.Do($"tap {app.Find("icon \\uF204")}"));
            Assert.Equal(2, Regex.Matches(app.Screen, "Switch: off").Count);
            // Saving now is refused with a toast that demands a description for the unavailable
            // item.
            Assert.Contains("toast: توضیحات کالای ناموجود الزامی  می باشد", app.Do($"tap {app.Find("Button: ثبت")}"));

            // One switch is flipped and the cake row gets a reason through the prompt its icon
            // opens; the reason shows on screen before the save.
            app.Do($"toggle {app.After("جعبه هدیه چوبی", "Switch")}");
            app.Do($"tap {app.After("کیک تولد سفارشی", "icon \\uF304")}");
            app.Do("answer طعم شکلاتی تمام شده است");
            Assert.Contains("Label: طعم شکلاتی تمام شده است", app.Screen);
            // With the reason given the save passes, the app returns to the tracking page, and
            // 4022 leaves the queue tab.
            Assert.Contains("toast: سفارش تایید شد و به مرحله آماده سازی رفت", app.Do($"tap {app.Find("Button: ثبت")}"));
            Assert.Contains("OrdersTrackingPage", app.Screen);
            Assert.DoesNotContain("فاکتور : 4022", app.Screen);

            OpenTab(app, 1);
            // On the preparation tab the same factor still carries the reason, so it was stored
            // with the confirm.
            app.OpenFactorDetail(4022);
            Assert.Contains("Label: طعم شکلاتی تمام شده است", app.Screen);
        }

        [Fact]
        public void ConfirmOfAFactorWithNoEditableItem_IsRefused()
        {
            using var app = Open();
            app.OpenFactorDetail(4021);
            // Factor 4021 has no item that can be changed, so its save is refused and the queue
            // detail page stays open.
            Assert.Contains("toast: فاکتور غیر قابل تغییر است لطفا منتظر جواب پشتیبانی باشید.", app.Do($"tap {app.Find("Button: ثبت")}"));
            Assert.Contains("FactorOrderQueueDetailPage", app.Screen);
        }

        [Fact]
        public void RowImage_OpensTheOrderProductsEditPage()
        {
            using var app = Open();
            app.OpenFactorDetail(4022);
            // Tapping a line's image opens the edit page of that made-to-order product, with its
            // name in the Entry.
            app.Do($"tap {app.Find("Image: https://shop.example/Images/OrderProducts/201.jpg")}");
            Assert.Contains("EditSellerOrderProductPage", app.Screen);
            Assert.Contains("Entry: کیک تولد سفارشی", app.Screen);
        }

        [Fact]
        public void SupportChat_OpensTheBrowser_AndClose_ReturnsToTheDashboard()
        {
            using var app = Open();
            // One icon opens the support chat in the browser, and the other leaves the page for
            // the dashboard.
            Assert.Contains("browser: https://shop.example/app/chat", app.Do($"tap {app.Find("icon \\uF590")}"));
            app.Do($"tap {app.Find("icon \\uF00D")}");
            Assert.Contains("MainPage", app.Screen);
        }
    }
}
