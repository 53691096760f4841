using System.Drawing;

namespace Devart.Shell.Common.Utils
{
	public static class ColorExtensions
	{
		public static Color Dark(this Color color, float percent)
		{
			return Shift(color, 0, percent);
		}

		public static Color Light(this Color color, float percent)
		{
			return Shift(color, 255, percent);
		}

		private static Color Shift(Color color, int toward, float percent)
		{
			float k = percent / 100f;
			return Color.FromArgb(color.A, (int)(color.R + (toward - color.R) * k), (int)(color.G + (toward - color.G) * k), (int)(color.B + (toward - color.B) * k));
		}
	}
}
