/*
 * Checks that DateTimes.GetFullDateTime turns a null value into a single dash.
 */
using WelbeTra.Library;
using Xunit;

namespace BrilaVel.Tests
{
    public class DateTimesTests
    {
        [Fact]
        public void GetFullDateTime_OfNothing_IsADash()
        {
            Assert.Equal("-", DateTimes.GetFullDateTime(null));
        }
    }
}
