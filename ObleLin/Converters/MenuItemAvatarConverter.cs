/*
 * Multi-binding converter that builds an icon brush for a menu item from its icon name and active
 * flag, loading a PNG from the application's resources.
 */
using System;
using System.Windows.Data;

namespace ObleLin.Converters
{
	public class MenuItemAvatarConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values != null && values.Length > 0 && !string.IsNullOrEmpty(values[0].ToString()))
			{
				// For example, values ("Home", true) give "Home_Active", so the brush loads
				// images/Home_Active.png; with false it loads images/Home.png.
				string iconName = values[0].ToString() + ((bool)values[1] ? "_Active" : "");
				try
				{
					System.Windows.Media.ImageBrush iconBrush = new System.Windows.Media.ImageBrush();
					iconBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/华万Video;component/images/" + iconName + ".png"));
					// Uniform scales the image to fit while keeping its aspect ratio.
					iconBrush.Stretch = System.Windows.Media.Stretch.Uniform;
					return iconBrush;
				}
				catch
				{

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
