using System;
using System.Drawing;

namespace Devart.Shell.Common
{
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
	}
}
