/*
 * Binding converter that turns a value into an int and gives 0 when the conversion throws; values
 * converted back pass through unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace PictureLanguage
{
    public class DoubleToIntConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int r = 0;
            try
            {
                // Doubles round to the nearest even integer here, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                r = System.Convert.ToInt32(value);
            }
            catch
            {
                              
            }

            return r;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
