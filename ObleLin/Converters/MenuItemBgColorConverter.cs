using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ObleLin.Converters
{
	public class MenuItemBgColorConverter : IMultiValueConverter
	{
		/// <summary>
		/// Background of an image button: values[0] is the active flag, values[1] the menu level.
		/// First-level buttons sit on a dark bar and turn teal when active.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values != null && values.Length > 1 && values[0] is bool && values[1] is MenuItemType)
			{
				bool isActive = (bool)values[0];
				switch ((MenuItemType)values[1])
				{
					case MenuItemType.FirstLevel:
						return isActive ? new SolidColorBrush(Color.FromRgb(50, 185, 175)) : Brushes.Transparent;
					case MenuItemType.SecondLevel:
						return isActive ? new SolidColorBrush(Color.FromRgb(230, 246, 245)) : Brushes.Transparent;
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
