/*
 * Gives a 15-minute time block its border with the same half-day boundary tests as
 * TimeCornerRadiusConverter, so border and corner rounding line up.
 */
using ObleLin.ViewModels;
using System;
using System.Windows;
using System.Windows.Data;

namespace ObleLin.Converters
{
	public class TimeThicknessConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var time = ((DateTime)value);
			//判断时间是否是时段开始时间

			var span = time - DateTime.Now.Date;
			// A block starting at 00:00 or 12:00 gets a left edge besides top and bottom.
			if ((span.Hours == 0 && span.Minutes >= 0 && span.Minutes < 15)
				|| span.Hours == 12 && span.Minutes >= 0 && span.Minutes < 15)
			{
				//return half timeblock border
				return new Thickness(1, 1, 0, 1);
			}
			else if ((span.Hours == 23 && span.Minutes >= 45 && span.Minutes < 60)
				|| (span.Hours == 11 && span.Minutes >= 45 && span.Minutes < 60))
			{
				//return half timeblock border
				return new Thickness(0, 1, 1, 1);
			}
			else
				return new Thickness(0, 1, 0, 1);

		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
