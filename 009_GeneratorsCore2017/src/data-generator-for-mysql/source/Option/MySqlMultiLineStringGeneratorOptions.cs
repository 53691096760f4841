/*
 * Extends the line-string options with bounds on how many lines a multi-line-string value holds.
 * It keeps the inherited point counts. The container constructor seeds the line counts with the
 * allowed range of 2 to 10. The sealed GetValidateSummaries runs every line-string and point check
 * through the base first and then adds at most one line-count error.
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
	public class MySqlMultiLineStringGeneratorOptions : MySqlLineStringGeneratorOptions
	{
		public MySqlMultiLineStringGeneratorOptions()
		{
		}

		public MySqlMultiLineStringGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
			MinLineCount = MinAllowedLineCount;
			MaxLineCount = MaxAllowedLineCount;
		}

		public short MinLineCount { get; set; }

		/// <summary>
		/// Only the chosen line counts are written to XML; the fixed limits are excluded.
		/// </summary>
		[XmlIgnore]
		public short MinAllowedLineCount => 2;

		public short MaxLineCount { get; set; }

		[XmlIgnore]
		public short MaxAllowedLineCount => 10;

		protected sealed override List<ValidationSummary> GetValidateSummaries()
		{
			List<ValidationSummary> validateSummaries = base.GetValidateSummaries();

			// Any error from the line-string or point level stops validation here, so line counts
			// are checked only on otherwise valid options.
			if (validateSummaries != null && validateSummaries.Count > 0)
				return validateSummaries;

			if (validateSummaries == null)
				validateSummaries = new List<ValidationSummary>();

			// The first failing rule wins. Min 0 with Max 11 reports only the minimum error.
			if (MinLineCount < MinAllowedLineCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMinLineCannotBeLessThanMinAllowed, MinAllowedLineCount)));

				return validateSummaries;
			}
			if (MaxLineCount > MaxAllowedLineCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMaxLineCannotBeMoreThanMaxAllowed, MaxAllowedLineCount)));
				return validateSummaries;
			}

			// This is reached only when both counts lie in 2..10. Min 9 with Max 4 fails here.
			if (MinLineCount > MaxLineCount)
			{
				validateSummaries.Add(new ValidationSummary(String.Format(MySqlDataGeneratorSR.ValidationMinLineLessOrEqualToMaxLine)));
				return validateSummaries;
			}

			// Null means that no check at any level found a problem.
			return null;
		}
	}
}
