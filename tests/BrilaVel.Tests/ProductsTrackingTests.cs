/*
 * Drives a signed-in app session through the products tracking screen with text commands and
 * checks the screen text. Each test opens a fresh session with OpenTracking. It then finds a
 * control by a text fragment with Find and sends commands such as tap, tab, more, toggle and
 * answer through Do, which returns the screen text after the command. Tabs are addressed by
 * position, from 0 (queue) to 4 (canceled). Answering a queued factor moves it to another stage,
 * so the confirm test checks both the queue tab and tab 1.
 */
using System.Linq;
using Xunit;

namespace BrilaVel.Tests
{
    /// <summary>
    /// The products tracking page (dashboard tile "پیگیری محصولات"): the five stages of the shop's product factors,
    /// their detail pages and the seller's answer to a queued factor.
    /// </summary>
    public class ProductsTrackingTests
    {
        /// <summary>
        /// Signs in and taps the dashboard tile. The caller owns the returned session and disposes
        /// it through using.
        /// </summary>
        private static AppRun OpenTracking()
        {
            var app = AppRun.SignIn();
            app.Do($"tap {app.Find("پیگیری محصولات")}");
            return app;
        }

        /// <summary>
        /// Switches the tab control to a zero-based index and returns the new screen text. Callers
        /// that only need the switch ignore the result.
        /// </summary>
        private static string Tab(AppRun app, int index) => app.Do($"tab {app.Find("Tabs:")} {index}");

        [Fact]
        public void QueueTabShowsThePagesOfQueuedFactors()
        {
            using var app = OpenTracking();
            var screen = app.Screen;
            // The queue tab is already selected when the page opens.
            Assert.Contains("تایید (selected)", screen);
            Assert.Contains("فاکتور : 3023", screen);
            Assert.Contains("2,880,000 تومان", screen);
            // The list first holds 20 rows, so factor 3001 only appears after "more" loads the
            // rest, giving 23 rows.
            Assert.DoesNotContain("فاکتور : 3001", screen);

            var more = app.Do($"more {app.Find("List: 20 rows")}");
            Assert.Contains("List: 23 rows", more);
            Assert.Contains("فاکتور : 3001", more);
            Assert.Contains("ثبت : 1403/02/12 09:00", more);
        }

        [Fact]
        public void EachTabShowsItsOwnStage()
        {
            using var app = OpenTracking();
            Assert.Contains("فاکتور : 2002", Tab(app, 1));
            // Checks the screen the tab 1 switch left, not a fresh render.
            Assert.DoesNotContain("فاکتور : 2501", app.Screen);
            Assert.Contains("فاکتور : 1502", Tab(app, 2));
            Assert.Contains("فاکتور : 1001", Tab(app, 3));
            // Going back to tab 0 replaces the other stages' rows with the queue again.
            var queue = Tab(app, 0);
            Assert.Contains("فاکتور : 3023", queue);
            Assert.DoesNotContain("فاکتور : 1001", queue);
        }

        [Fact]
        public void CanceledTabShowsTheTotals()
        {
            using var app = OpenTracking();
            var canceled = Tab(app, 4);
            Assert.Contains("مجموع مبلغ : 11,690,000", canceled);
            Assert.Contains("مجموع تعداد : 2", canceled);
            Assert.Contains("فاکتور : 801", canceled);
        }

        [Fact]
        public void DetailsShowTheFactorLines()
        {
            using var app = OpenTracking();
            // The canceled tab must be showing so that OpenFactorDetail can find factor 801 in the
            // list.
            Tab(app, 4);
            var detail = app.OpenFactorDetail(801);
            Assert.Contains("== FactorProductCanceledDetailPage ==", detail);
            Assert.Contains("مرسوله  801", detail);
            Assert.Contains("(3 کالا)", detail);
            Assert.Contains("6,790,000 تومان", detail);
            Assert.Contains("علت لغو : انصراف مشتری", detail);
            Assert.Contains("کیف چرم زنانه", detail);
        }

        [Fact]
        public void ConfirmNeedsAReasonForAnUnavailableItemThenMovesTheFactorToPreparation()
        {
            using var app = OpenTracking();
            app.OpenFactorDetail(3022);

            // The two header icons turn every line's switch off and then on; factor 3022 has three
            // lines. Toggling the first switch that is on marks exactly one line as unavailable.
            var allOff = app.Do($"tap {app.Find("\\uF204")}");
            Assert.Equal(3, allOff.Split('\n').Count(l => l.Contains("Switch: off")));
            var allOn = app.Do($"tap {app.Find("\\uF205")}");
            Assert.Equal(3, allOn.Split('\n').Count(l => l.Contains("Switch: on")));
            var oneOff = app.Do($"toggle {app.Find("Switch: on")}");
            Assert.Single(oneOff.Split('\n'), l => l.Contains("Label: ناموجود"));

            // With one line unavailable and no explanation, ثبت is refused with a toast and
            // nothing is saved.
            Assert.Contains("* toast: توضیحات کالای ناموجود الزامی  می باشد", app.Do($"tap {app.Find("Button: ثبت")}"));

            // Opens the explanation editor for the unavailable line, and answer types the text
            // into it.
            app.Do($"tap {app.Find("\\uF304")}");
            app.Do("answer این مدل ساعت تمام شده");
            var done = app.Do($"tap {app.Find("Button: ثبت")}");
            Assert.Contains("* toast: پاسخ شما ثبت شد و فاکتور به مرحله آماده سازی رفت", done);
            Assert.Contains("== ProductsTrackingPage ==", done);
            // Once accepted, the app returns to the tracking page without 3022 in the queue, and
            // the detail of 3022 on tab 1 shows the saved explanation.
            Assert.DoesNotContain("فاکتور : 3022", done);

            Tab(app, 1);
            var preparation = app.OpenFactorDetail(3022);
            Assert.Contains("این مدل ساعت تمام شده", preparation);
        }

        [Fact]
        public void ConfirmIsRefusedWhenNoItemIsEditable()
        {
            using var app = OpenTracking();
            // Factor 3001 can only be reached after the second page of rows is loaded.
            app.Do($"more {app.Find("List: 20 rows")}");
            app.OpenFactorDetail(3001);
            var refused = app.Do($"tap {app.Find("Button: ثبت")}");
            Assert.Contains("* toast: فاکتور غیر قابل تغییر است لطفا منتظر جواب پشتیبانی باشید.", refused);
            // A refused confirm leaves the detail page open.
            Assert.Contains("مرسوله  3001", app.Screen);
        }

        [Fact]
        public void ImageOfALineOpensTheShopProduct()
        {
            using var app = OpenTracking();
            app.OpenFactorDetail(3023);
            // Found by the image address prefix. The back, ok, back steps leave the editor and
            // then the detail page, so the tab control can be found again.
            Assert.Contains("== EditSellerProductPage", app.Do($"tap {app.Find("Image: https://shop.example/Images/Products/")}"));
            app.Do("back");
            app.Do("ok");
            app.Do("back");

            Tab(app, 2);
            app.OpenFactorDetail(1502);
            var edit = app.Do($"tap {app.Find("Image: https://shop.example/Images/Products/")}");
            Assert.Contains("== EditSellerProductPage", edit);
        }

        [Fact]
        public void SupportChatOpensTheBrowserAndCloseGoesBack()
        {
            using var app = OpenTracking();
            // The chat icon opens the external browser instead of a page, while the close icon
            // returns to the main page.
            Assert.Contains("* browser: https://seller-support.example/app/chat", app.Do($"tap {app.Find("\\uF590")}"));
            Assert.Contains("== MainPage ==", app.Do($"tap {app.Find("\\uF00D")}"));
        }
    }
}
