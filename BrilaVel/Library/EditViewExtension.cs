/*
 * Declares an attached bool that a form's inputs can carry, read back through GetIsLastCell.
 */
using Xamarin.Forms;

namespace BrilaVel.Library
{
    /// <summary>
    /// Marks the last input of a form (lib:EditViewExtension.IsLastCell="True").
    /// </summary>
    public static class EditViewExtension
    {
        public static readonly BindableProperty IsLastCellProperty =
            BindableProperty.CreateAttached("IsLastCell", typeof(bool), typeof(EditViewExtension), false);

        /// <summary>
        /// A view that never set it reads false, the registered default.
        /// </summary>
        public static bool GetIsLastCell(BindableObject view)
        {
            return (bool)view.GetValue(IsLastCellProperty);
        }

        public static void SetIsLastCell(BindableObject view, bool value)
        {
            view.SetValue(IsLastCellProperty, value);
        }
    }
}
