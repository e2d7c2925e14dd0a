/*
 * Turns a bound DateTime into long-date text, using the culture name read from application
 * settings.
 */
using System;
using System.Windows.Data;

namespace ObleLin.Converters
{
	public class MeetingDateConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var date = (DateTime)value;
			// The setting is trimmed and lowercased; an unknown culture name throws here, before
			// the try block, so the error reaches the binding.
			System.Globalization.CultureInfo theculture = new System.Globalization.CultureInfo(Properties.Settings.Default.Culture.Trim().ToLower());
			string resultStr = string.Empty;
			try
			{
				if (theculture.Name.Equals("zh-cn", StringComparison.OrdinalIgnoreCase))
				{
					try
					{
						// "D" is the culture's long date pattern.
						resultStr = date.ToString("D", theculture);
					}
					catch (Exception)
					{

						// The fallback uses the short date pattern of the thread's current
						// culture.
						resultStr = date.ToString("d");
						NLog.LogManager.GetCurrentClassLogger().Error("result:" + resultStr);
					}

				}
				else
					resultStr = date.ToString("D", theculture);
			}
			catch (Exception ex)
			{
				NLog.LogManager.GetCurrentClassLogger().Error(ex, "Error in MeetingDateConverter.Convert");
			}

			// If formatting fails in the outer try, the result stays as the empty string.
			return resultStr;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
