namespace BrilaVel.Library
{
    /// <summary>
    /// The result of an Android activity, as Android.App.Result gives it.
    /// </summary>
    public enum ActivityResultCode
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }
}
