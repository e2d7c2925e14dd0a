using System;
using System.Windows.Data;

namespace ObleLin.Converters
{
	public class OptionCheckedConverter : IValueConverter
	{
		/// <summary>
		/// A meeting option held as an int is checked when it is 1; unchecking gives 0.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value is int && (int)value == 1;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value is bool && (bool)value ? 1 : 0;
		}
	}
}
