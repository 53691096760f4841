using System.Drawing;

namespace Resources2
{
	internal static class Colors
	{
		internal static class Palette
		{
			public static Color ColorFromSeed(string edition)
			{
				return Editions.EditionColors.EditionColor(edition);
			}
		}
	}
}
