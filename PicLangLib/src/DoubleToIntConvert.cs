/*
 * Binding converter that turns a value into an int and passes values back unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Globalization;

namespace PicLangLib
{
	public class DoubleToIntConvert:IValueConverter
	{

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = 0;
			try
			{
				// Convert.ToInt32 rounds halves to even (2.5 gives 2, 3.5 gives 4); any exception
				// leaves the result at 0.
				result = System.Convert.ToInt32(value);
			}
			catch {
			}

			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
