/*
 * Returns Visible when a FrameworkElement renders narrower than its content wants, and Collapsed
 * otherwise or for null; converting back throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Converters
{
	internal class VisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
				return Visibility.Collapsed;

			((FrameworkElement)value).Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

			// Measuring with unlimited space gives the natural width, so ActualWidth 120 against
			// DesiredSize.Width 180 yields Visible.
			if (((FrameworkElement)value).ActualWidth < ((FrameworkElement)value).DesiredSize.Width)
				return Visibility.Visible;
			else
				return Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
