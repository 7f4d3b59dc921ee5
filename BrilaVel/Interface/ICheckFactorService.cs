namespace BrilaVel.Interface
{
    /// <summary>
    /// The background check for new factors that alerts the seller; the platform head implements it.
    /// </summary>
    public interface ICheckFactorService
    {
        void StartService();
        void StopService();
        bool IsStartService();
    }
}
