using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Devart.Shell.Common
{
	[TypeConverter(typeof(TextElement.Converter))]
	public class TextElement : ICloneable
	{
		public TextElement(Color foreColor, Color backColor, FontStyle fontStyle, TextElementControls controls = TextElementControls.All)
		{
			ForeColor = foreColor;
			BackColor = backColor;
			FontStyle = fontStyle;
			Controls = controls;
		}

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }

		public FontStyle FontStyle { get; set; }

		public TextElementControls Controls { get; private set; }

		public object Clone()
		{
			return MemberwiseClone();
		}

		private class Converter : TypeConverter
		{
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				string text = value as string;
				if (text == null)
					return base.ConvertFrom(context, culture, value);
				int[] parts = Array.ConvertAll(text.Split(';'), part => int.Parse(part, CultureInfo.InvariantCulture));
				return new TextElement(Color.FromArgb(parts[0]), Color.FromArgb(parts[1]), (FontStyle)parts[2], (TextElementControls)parts[3]);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				TextElement element = value as TextElement;
				if (element == null || destinationType != typeof(string))
					return base.ConvertTo(context, culture, value, destinationType);
				return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}", element.ForeColor.ToArgb(), element.BackColor.ToArgb(), (int)element.FontStyle, (int)element.Controls);
			}
		}
	}
}
