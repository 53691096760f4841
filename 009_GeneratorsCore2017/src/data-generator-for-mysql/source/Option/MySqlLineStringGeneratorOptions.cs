/*
 * Adds point-count bounds for generated MySQL line-string values to the inherited point options
 * and validates them. The constructor that takes a container seeds both counts with the allowed
 * range of 2 to 10. The parameterless one leaves both counts at zero. GetValidateSummaries runs
 * the base checks first and then adds at most one point-count error.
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
	public class MySqlLineStringGeneratorOptions : MySqlPointGeneratorOptions
	{
		public MySqlLineStringGeneratorOptions()
		{
		}

		public MySqlLineStringGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
			MinPointCount = MinAllowedPointCount;
			MaxPointCount = MaxAllowedPointCount;
		}

		public short MinPointCount { get; set; }

		/// <summary>
		/// The fixed limits are excluded from XML serialization, so only the chosen MinPointCount
		/// and MaxPointCount are stored.
		/// </summary>
		[XmlIgnore]
		public short MinAllowedPointCount => 2;

		public short MaxPointCount { get; set; }

		[XmlIgnore]
		public short MaxAllowedPointCount => 10;

		protected override List<ValidationSummary> GetValidateSummaries()
		{
			List<ValidationSummary> validateSummaries = base.GetValidateSummaries();

			// A non-empty base result is returned unchanged, so point-count errors are reported
			// only once the base options pass.
			if (validateSummaries != null && validateSummaries.Count > 0)
				return validateSummaries;

			if (validateSummaries == null)
				validateSummaries = new List<ValidationSummary>();

			// The checks run in order and stop at the first failure. For example, Min 1 with Max
			// 12 reports only the minimum error.
			if (MinPointCount < MinAllowedPointCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMinPointCannotBeLessThanMinAllowed, MinAllowedPointCount)));

				return validateSummaries;
			}
			if (MaxPointCount > MaxAllowedPointCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMaxPointCannotBeMoreThanMaxAllowed, MaxAllowedPointCount)));
				return validateSummaries;
			}

			// This runs only after both counts are known to be inside 2..10. Min 7 with Max 3
			// fails here.
			if (MinPointCount > MaxPointCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMinPointLessOrEqualToMaxPoint)));
				return validateSummaries;
			}

			// Null, rather than an empty list, signals that both this level and the base found
			// nothing.
			return null;
		}
	}
}
