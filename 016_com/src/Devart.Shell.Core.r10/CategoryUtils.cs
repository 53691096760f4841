namespace Devart.Shell.Common
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// Represents a utility functions for category.
	/// </summary>
	public static class CategoryUtils
	{
		#region Methods
		/// <summary>
		/// Gets image.
		/// </summary>
		/// <param name="category">Category.</param>
		/// <param name="imageWidth">Width of image.</param>
		/// <param name="imageHeight">Height of image.</param>
		/// <returns>Returns image.</returns>
		public static Image GetImage(this ICategory category, int imageWidth = 16, int imageHeight = 16)
		{
			var image = new Bitmap(imageWidth, imageHeight);
			using (var graphics = Graphics.FromImage(image))
			{
				graphics.FillRectangle(new SolidBrush(category.Color), 0, 0, imageWidth - 1, imageHeight - 1);
				graphics.DrawRectangle(Pens.Black, 0, 0, imageWidth - 1, imageHeight - 1);
			}
			return image;
		}

		/// <summary>
		/// Generates category with unique name.
		/// </summary>
		/// <param name="candidateCategory">Candidate for unique name category.</param>
		/// <param name="existsCategories">List of exists categories.</param>
		/// <param name="primaryCategoryName">Primary part of unique category name.</param>
		/// <param name="uniqueIdentifier">Unique identifier part of unique category name.</param>
		/// <returns>Returns category with unique name.</returns>
		public static ICategory GenerateCategoryWithUniqueName(ICategory candidateCategory, IEnumerable<ICategory> existsCategories, string primaryCategoryName = null, int uniqueIdentifier = 1)
		{
			if (string.IsNullOrEmpty(primaryCategoryName))
			{
				primaryCategoryName = candidateCategory.Name;
			}

			if (existsCategories.Any(c => c.Name == candidateCategory.Name))
			{
				return GenerateCategoryWithUniqueName(new Category.Category(candidateCategory.Id, string.Format(CultureInfo.InvariantCulture, "{0}_{1}", primaryCategoryName, uniqueIdentifier), candidateCategory.Shape, candidateCategory.Color), existsCategories, primaryCategoryName, ++uniqueIdentifier);
			}

			return candidateCategory;
		}
		#endregion
	}
}
