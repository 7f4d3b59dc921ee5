using System.ComponentModel;

namespace WelbeTra.Enum
{
    /// <summary>
    /// Availability state of a seller's product.
    /// </summary>
    public enum SellerProductStatus
    {
        [Description("موجود")]
        Available = 0,
        [Description("ناموجود")]
        EndInventory = 1,
        [Description("غیر فعال")]
        Deactive = 2,

        /// <summary>
        /// EndBuild is the last member, with value 3.
        /// </summary>
        [Description("توقف تولید")]
        EndBuild =3
    }
}
