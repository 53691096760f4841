/*
 * Adds bounds on the number of polygons in a generated multi-polygon value to the inherited
 * polygon options. The container constructor seeds MinPolygonCount and MaxPolygonCount with the
 * allowed range of 2 to 10. The sealed GetValidateSummaries defers to the polygon options' own
 * validation first and adds at most one polygon-count error, returning null when nothing fails.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.MySql;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlMultiPolygonGeneratorOptions : MySqlPolygonGeneratorOptions
	{
		public MySqlMultiPolygonGeneratorOptions()
		{
		}

		public MySqlMultiPolygonGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
			MinPolygonCount = MinAllowedPolygonCount;
			MaxPolygonCount = MaxAllowedPolygonCount;
		}

		public short MinPolygonCount { get; set; }

		/// <summary>
		/// The limits are excluded from XML serialization; only the selected counts are persisted.
		/// </summary>
		[XmlIgnore]
		public short MinAllowedPolygonCount => 2;

		public short MaxPolygonCount { get; set; }

		[XmlIgnore]
		public short MaxAllowedPolygonCount => 10;

		protected sealed override List<ValidationSummary> GetValidateSummaries()
		{
			List<ValidationSummary> validateSummaries = base.GetValidateSummaries();

			// Base errors are returned as they are, so polygon counts are not checked until the
			// base options validate.
			if (validateSummaries != null && validateSummaries.Count > 0)
				return validateSummaries;

			if (validateSummaries == null)
				validateSummaries = new List<ValidationSummary>();

			// The rules are tested in order, and only the first failure is reported. For example,
			// Min 1 with Max 15 yields only the minimum error.
			if (MinPolygonCount < MinAllowedPolygonCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMinPolygonCannotBeLessThanMinAllowed, MinAllowedPolygonCount)));

				return validateSummaries;
			}
			if (MaxPolygonCount > MaxAllowedPolygonCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMaxPolygonCannotBeMoreThanMaxAllowed, MaxAllowedPolygonCount)));
				return validateSummaries;
			}

			// Both counts are already inside 2..10 at this point. Min 8 with Max 5 fails here.
			if (MinPolygonCount > MaxPolygonCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMinPolygonLessOrEqualToMaxPolygon)));
				return validateSummaries;
			}

			return null;
		}
	}
}
