using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml;

namespace Devart.Shell.Common
{
	public static class XamlImage
	{
		private const double DefaultSize = 16d;

		public static Image Load(string xaml, double scaleX, double scaleY)
		{
			double width;
			double height;
			ReadSize(xaml, out width, out height);
			return CreateImage(width * scaleX, height * scaleY);
		}

		public static Image Load(string xaml, int width, int height, double scaleX, double scaleY)
		{
			ReadSize(xaml, out _, out _);
			return CreateImage(width * scaleX, height * scaleY);
		}

		public static FrameworkElement LoadFrameworkElement(string xaml)
		{
			return LoadFrameworkElement(xaml, double.NaN, double.NaN);
		}

		public static FrameworkElement LoadFrameworkElement(string xaml, double width, double height)
		{
			if (string.IsNullOrEmpty(xaml))
			{
				throw new ArgumentNullException(nameof(xaml));
			}
			FrameworkElement element = (FrameworkElement)XamlReader.Parse(xaml);
			element.Width = width;
			element.Height = height;
			return element;
		}

		private static void ReadSize(string xaml, out double width, out double height)
		{
			if (string.IsNullOrEmpty(xaml))
			{
				throw new ArgumentNullException(nameof(xaml));
			}
			width = DefaultSize;
			height = DefaultSize;
			using (XmlReader reader = XmlReader.Create(new StringReader(xaml)))
			{
				reader.MoveToContent();
				width = ReadLength(reader.GetAttribute("Width"), width);
				height = ReadLength(reader.GetAttribute("Height"), height);
			}
		}

		private static double ReadLength(string value, double defaultValue)
		{
			double result;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) && result > 0)
			{
				return result;
			}
			return defaultValue;
		}

		private static Image CreateImage(double width, double height)
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(width)), Math.Max(1, (int)Math.Ceiling(height)));
			bitmap.SetResolution(96f, 96f);
			return bitmap;
		}
	}
}
