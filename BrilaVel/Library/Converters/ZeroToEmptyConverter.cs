using System;
using System.Globalization;
using Xamarin.Forms;

namespace BrilaVel.Library.Converters
{
    /// <summary>
    /// Shows a zero number as an empty entry, any other number as its text; an empty entry goes back
    /// as zero of the bound type.
    /// </summary>
    public class ZeroToEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || System.Convert.ToDouble(value) == 0)
                return "";
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                text = "0";
            // Text that is no number of the bound type is handed back as it is, and the binding
            // leaves the source unchanged.
            try
            {
                return System.Convert.ChangeType(text, targetType);
            }
            catch (Exception)
            {
                return value;
            }
        }
    }
}
