using Xamarin.Forms;

namespace BrilaVel.MyControls
{
    /// <summary>
    /// An entry that its platform renderer draws without the underline.
    /// </summary>
    public class MyEntryBorderless : Entry
    {
    }
}
