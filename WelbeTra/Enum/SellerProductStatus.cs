/*
 * Seller product statuses with Description labels, covering stock, activation, production stop and
 * confirmation by the seller and by an admin.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum SellerProductStatus
    {
        [Description("موجود")]
        Available = 0,
        [Description("ناموجود")]
        EndInventory = 1,
        [Description("غیر فعال")]
        Deactive = 2,

        /// <summary>
        /// EndBuild has value 3; the members after it take 4 to 8.
        /// </summary>
        [Description("توقف تولید")]
        EndBuild =3,
        /// <summary>
        /// Active at 4 is a different value from Available at 0, so a check for one never matches
        /// the other.
        /// </summary>
        [Description("فعال")]
        Active = 4,
        [Description("تایید شده")]
        Confirmed = 5,
        [Description("تایید نشده")]
        NotConfirm = 6,
        [Description("تایید مدیر")]
        Admin_Confirm = 7,
        [Description("عدم تایید مدیر")]
        Admin_Not_Confirm = 8
    }
}
