/*
 * Multi-binding converter that picks a menu item's text brush from two bound values, an active
 * flag and a MenuItemType.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ObleLin.Converters
{
	public class MainMenuItemForeColorConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// values[0] must be a bool and values[1] a MenuItemType; an empty array or an empty
			// first value yields null rather than a brush.
			if (values != null && values.Length != 0 && !string.IsNullOrEmpty(values[0].ToString()))
			{
				bool isActive = (bool)values[0];
				var menuItem = (MenuItemType)values[1];

				switch (menuItem)
				{
					// First-level items get a fixed dark gray of RGB 67, 67, 67.
					case MenuItemType.FirstLevel:
						return new SolidColorBrush(Color.FromRgb(67, 67, 67));
					case MenuItemType.SecondLevel:
						if (isActive)
							return new SolidColorBrush(Color.FromRgb(67, 67, 67));
						else
							return new SolidColorBrush(Color.FromRgb(67, 67, 67));
					// Any other MenuItemType value falls through to the null result.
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
