// Stand-in for Syncfusion SfRotator's DotPlacement (Syncfusion.SfRotator.XForms, not served here): MyRotator
// only names the values.
namespace Syncfusion.SfRotator.XForms
{
    public enum DotPlacement
    {
        Default,
        None
    }
}
