/*
 * Rounds the outer corners of a 15-minute time block that starts or ends a half-day, so the blocks
 * read as two rounded strips, from 00:00 to 12:00 and from 12:00 to 24:00.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ObleLin.Converters
{
	public class TimeCornerRadiusConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			//判断当前value是否为时段开始和结束时间， 是，返回指定CornerRadius ，否，返回无CornerRadius
			var time = ((DateTime)value);
			//判断时间是否是时段开始时间

			var span = time - DateTime.Now.Date;
			// span is measured from today's midnight, and only its Hours and Minutes parts are
			// tested, so the day is ignored. For example, 12:05 gives Hours 12 and Minutes 5, so
			// the left corners are rounded; 11:50 gives Hours 11 and Minutes 50, so the right
			// corners are. A time before today gives negative parts and no match.
			if ((span.Hours == 0 && span.Minutes >= 0 && span.Minutes < 15)
				|| span.Hours == 12 && span.Minutes >= 0 && span.Minutes < 15)
			{
				//return half timeblock radius
				return new CornerRadius(5, 0, 0, 5);
			}
			else if ((span.Hours == 23 && span.Minutes >= 45 && span.Minutes < 60)
				|| (span.Hours == 11 && span.Minutes >= 45 && span.Minutes < 60))
			{
				//return half timeblock radius
				return new CornerRadius(0, 5, 5, 0);
			}
			else
				return new CornerRadius(0);

		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
