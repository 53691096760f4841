/*
 * Maps an edition code to a badge colour. "Pro", "Std" and "Ent" match in any case, null or empty
 * falls back to Standard, and any other text, e.g. "Trial", gets Express. SkinColor asks the
 * visual style service when it exists and uses fixed RGB values only when it is null.
 */
namespace Editions
{
	using System;
	using System.Drawing;

	class EditionColors
	{
		public static System.Drawing.Color EditionColor(string parameter)
		{
			if (string.IsNullOrEmpty(parameter))
			{
				return SkinColor(Devart.Shell.SkinColors.Standard);
			}
			if (parameter.Equals("Pro", StringComparison.InvariantCultureIgnoreCase))
			{
				return SkinColor(Devart.Shell.SkinColors.Professional);
			}
			if (parameter.Equals("Std", StringComparison.InvariantCultureIgnoreCase))
			{
				return SkinColor(Devart.Shell.SkinColors.Standard);
			}
			if (parameter.Equals("Ent", StringComparison.InvariantCultureIgnoreCase))
			{
				return SkinColor(Devart.Shell.SkinColors.Enterprise);
			}

			return SkinColor(Devart.Shell.SkinColors.Express);
		}

		private static System.Drawing.Color SkinColor(Devart.Shell.SkinColors colorName)
		{
			if (AppServices.ServiceHub.VisualStyle != null)
			{
				return AppServices.ServiceHub.VisualStyle.GetColor(colorName);
			}
			if (colorName == Devart.Shell.SkinColors.Standard)
			{
				return System.Drawing.Color.FromArgb(0, 149, 215);
			}
			if (colorName == Devart.Shell.SkinColors.Professional)
			{
				return System.Drawing.Color.FromArgb(224, 76, 6);
			}
			if (colorName == Devart.Shell.SkinColors.Enterprise)
			{
				return System.Drawing.Color.FromArgb(189, 30, 45);
			}
			if (colorName == Devart.Shell.SkinColors.Express)
			{
				return System.Drawing.Color.FromArgb(56, 138, 52);
			}
			// Reached only for a SkinColors value outside the four handled above, and only when no
			// visual style service is present.
			throw new System.NotSupportedException("Unknown color: " + colorName.ToString());
		}
	}
}
