/*
 * Turns a string converter parameter into a skin value read from resource strings. The two button
 * colour names give a SolidColorBrush parsed from the stored colour text, and the two button size
 * names give a double. Any other name gives null. The static helper runs the same lookup and pulls
 * out the Color. ConvertBack always returns null, so bindings only flow one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace FollowerSkin.Converters
{
	public class SkinConverter : IValueConverter
	{
		public static Color Convert(string parameter)
		{
			// A size name or an unknown name gives a boxed double or null rather than a brush, so
			// `as` yields null and the default Color is returned.
			SolidColorBrush brush = new SkinConverter().Convert(null, null, parameter, null) as SolidColorBrush;
			return (brush != null) ? brush.Color : default(Color);
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null parameter casts cleanly and matches no name, but a non-string object makes
			// this cast throw.
			if ((string)parameter == "ButtonBackground")
			{
				return new SolidColorBrush((Color)ColorConverter.ConvertFromString(SkinSettings.ColorButtonBackground));
			}
			if ((string)parameter == "ButtonBorder")
			{
				return new SolidColorBrush((Color)ColorConverter.ConvertFromString(SkinSettings.ColorButtonBorder));
			}
			if ((string)parameter == "ButtonHeight")
			{
				return System.Convert.ToDouble(SkinSettings.IntButtonHeight);
			}
			if ((string)parameter == "ButtonWidth")
			{
				return System.Convert.ToDouble(SkinSettings.IntButtonWidth);
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
