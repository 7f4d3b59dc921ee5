/*
 * Lets any page pop itself by handing itself to AppUtility.PopPage.
 */
using Xamarin.Forms;

namespace BrilaVel.Library
{
    public static class PageExtensions
    {
        public static void PopPage(this Page page)
        {
            AppUtility.PopPage(page);
        }
    }
}
