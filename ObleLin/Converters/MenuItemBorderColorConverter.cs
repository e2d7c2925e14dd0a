using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ObleLin.Converters
{
	public class MenuItemBorderColorConverter : IMultiValueConverter
	{
		/// <summary>
		/// Border of an image button: values[0] is the active flag, values[1] the menu level. Only
		/// second-level buttons have a border, teal when active.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values != null && values.Length > 1 && values[0] is bool && values[1] is MenuItemType)
			{
				bool isActive = (bool)values[0];
				switch ((MenuItemType)values[1])
				{
					case MenuItemType.FirstLevel:
						return Brushes.Transparent;
					case MenuItemType.SecondLevel:
						return isActive ? new SolidColorBrush(Color.FromRgb(50, 185, 175)) : new SolidColorBrush(Color.FromRgb(220, 220, 220));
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
