namespace BrilaVel.View.ProductsTracking.Queue
{
    /// <summary>
    /// The names InitializeComponent and OnAppearing use that the other parts of this page do not
    /// hold: the list's item template (LoadProductTemplate) and the flag of the one-time Init.
    /// </summary>
    public partial class FactorProductQueueDetailPage
    {
        private bool IsInitialized;

        private object LoadDataTemplate() => LoadProductTemplate();
    }
}
