/*
 * Checks how the seller factor DTOs turn JSON-encoded image path lists into absolute image
 * addresses, and how they format the insert date. The image fields hold JSON strings of path
 * arrays. Only the first path of each array is kept, prefixed by the site address. A missing or
 * empty list gives a single placeholder image. The order DTO and the product DTOs use different
 * hosts and placeholder files.
 */
using System;
using Newtonsoft.Json;
using WelbeTra.Dto.Seller;
using Xunit;

namespace BrilaVel.Tests
{
    public class WelbeTraDtoTests
    {
        /// <summary>
        /// Newtonsoft default serialization; nesting these calls builds JSON strings that contain
        /// JSON.
        /// </summary>
        private static string Json(object value) => JsonConvert.SerializeObject(value);

        [Fact]
        public void OrderImageString_GivesTheSiteUrlOfEachFirstPath()
        {
            // ImageString is one JSON string of JSON-encoded arrays. Two inner arrays give two
            // addresses, from a.png and c.png, and b.png is dropped.
            var imageString = Json(new[] { Json(new[] { "Images/a.png", "Images/b.png" }), Json(new[] { "Images/c.png" }) });
            var dto = JsonConvert.DeserializeObject<FactorOrderQueueDto>(Json(new { ImageString = imageString }));

            Assert.Equal(new[] { "https://shop.example/Images/a.png", "https://shop.example/Images/c.png" }, dto.ImagesList);
        }

        [Theory]
        [InlineData("{}")]
        [InlineData("{\"ImageString\":\"[]\"}")]
        public void OrderWithoutImages_GivesThePlaceholder(string json)
        {
            var dto = JsonConvert.DeserializeObject<FactorOrderQueueDto>(json);

            Assert.Equal(new[] { "https://shop.example/Content/Images/SellerImages/logoNoImage.png" }, dto.ImagesList);
        }

        [Fact]
        public void ProductImages_GiveTheSiteUrlOfEachFirstPath()
        {
            // For this DTO, Images is an array of JSON strings rather than one string.
            var images = new[] { Json(new[] { "Images/a.png", "Images/b.png" }) };
            var dto = JsonConvert.DeserializeObject<FactorProductQueueDto>(Json(new { Images = images }));

            Assert.Equal(new[] { "https://belnerix.com/Images/a.png" }, dto.ImagesList);
        }

        [Fact]
        public void ProductWithoutImages_GivesThePlaceholder()
        {
            var dto = JsonConvert.DeserializeObject<FactorProductQueueDto>("{\"Images\":[]}");

            Assert.Equal(new[] { "https://belnerix.com/Content/Images/SellerImages/noImage.png" }, dto.ImagesList);
        }

        [Fact]
        public void InsertDateText_FollowsTheInsertDate_NotTheDeliveryDate()
        {
            DateTime? date = new DateTime(2024, 3, 20, 14, 5, 0);

            // PersianInsertDateStr reads only InsertDate and renders it in the Persian calendar as
            // yyyy/MM/dd HH:mm. When InsertDate is null it falls back to the fixed "fastest
            // possible time" text, even if DeliveryDate is set.
            Assert.Equal("1403/01/01 14:05", new FactorProductQueueDto { InsertDate = date }.PersianInsertDateStr);
            Assert.Equal("1403/01/01 14:05", new FactorProductPreparationDto { InsertDate = date }.PersianInsertDateStr);
            Assert.Equal("سریع ترین زمان ممکن", new FactorProductQueueDto { DeliveryDate = date }.PersianInsertDateStr);
            Assert.Equal("سریع ترین زمان ممکن", new FactorProductPreparationDto { DeliveryDate = date }.PersianInsertDateStr);
        }
    }
}
