namespace WelbeTra.Dto.Common
{
    /// <summary>
    /// The slider groups of the seller dashboard, sent as their int value.
    /// </summary>
    public enum StaticSliderId
    {
        ServiceSeller = 70,
        ServiceSeller2 = 71,
        ServiceSeller3 = 72,
        ServiceSeller4 = 73,
        ServiceSeller5 = 74
    }
}
