/*
 * Multi-binding converter that gives menu item text a brush from the active flag (values[0]) and
 * the MenuItemType (values[1]).
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ObleLin.Converters
{
	public class MenuItemForeColorConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values != null && values.Length != 0 && !string.IsNullOrEmpty(values[0].ToString()))
			{
				bool isActive = (bool)values[0];
				var menuItem = (MenuItemType)values[1];

				switch (menuItem)
				{
					case MenuItemType.FirstLevel:
						// First-level items are white: alpha 255 when active, 76 when not, which
						// is about 30% opacity.
						byte opacity = isActive ? (byte)255 : (byte)76;
						return new SolidColorBrush(Color.FromArgb(opacity, 255, 255, 255));
					case MenuItemType.SecondLevel:
						// Second-level items are opaque teal (50, 185, 175) when active and dark
						// gray (54, 54, 54) otherwise.
						if (isActive)
							return new SolidColorBrush(Color.FromArgb(255, 50, 185, 175));
						else
							return new SolidColorBrush(Color.FromArgb(255, 54, 54, 54));
					// Other enum values give null, as does empty input.
					default:
						break;
				}
			}

			return null;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

	}
}
