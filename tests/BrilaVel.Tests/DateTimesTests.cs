using System;
using WelbeTra.Library;
using Xunit;

namespace BrilaVel.Tests
{
    public class DateTimesTests
    {
        [Fact]
        public void GetFullDateTime_GivesThePersianDateAndTime()
        {
            DateTime? date = new DateTime(2024, 3, 20, 14, 5, 0);
            Assert.Equal("1403/01/01 14:05", date.GetFullDateTime());
        }

        [Fact]
        public void GetFullDateTime_OfNothing_IsADash()
        {
            Assert.Equal("-", DateTimes.GetFullDateTime(null));
        }
    }
}
