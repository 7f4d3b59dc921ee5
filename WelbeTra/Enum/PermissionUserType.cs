namespace WelbeTra.Enum
{
    /// <summary>
    /// Keys of SellerLoggedInDto.Permission.
    /// </summary>
    public enum PermissionUserType
    {
        OrderSeller = 0,
        ProductSeller = 1,
        Adviser = 2
    }
}
