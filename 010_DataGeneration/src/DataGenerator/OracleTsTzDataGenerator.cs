/*
 * Produces TIMESTAMP WITH TIME ZONE values by taking DateTimeGenerator's DateTime and attaching an
 * integer time zone, fixed or random within the time zone options. Under the entire-range setting,
 * the constructor precomputes DateTimeOffset bounds that serve as fallback, sequence start and
 * overflow limit. With any other range option, the zone is attached without range checks.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[Guid("B7F4BEB8-8508-42DC-98BB-E40523BB8DE8")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("TIMESTAMP WITH TIME ZONE")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleTimestampTZGeneratorOptions))]
	[DgInfo(Name = "GeneratorNameTimestampTZ", Description = "GeneratorDescriptionTimestampTZ", ResourceSource = typeof(OracleDataGeneratorSR), IsBaseGenerator = true)]
	[DgPreviewFormatter(typeof(yrJN.OracleTimestampTZPreviewFormatter))]
	public class OracleTimestampTZGenerator : DateTimeGenerator
	{
		/// <summary>
		/// Set only when time zone options exist and the entire range is chosen; otherwise they
		/// remain default(DateTimeOffset).
		/// </summary>
		protected DateTimeOffset minValue;
		protected DateTimeOffset maxValue;

		public OracleTimestampTZGenerator(IGeneratorOptions options)
			: base(options)
		{
			if (timeZoneOptions != null && dateTimeRangeOptions.DateTimeRange == DateTimeRangeType.EntireRange)
			{
				minValue = ShiftDateWithTimeZone(this.minDateTime, this.timeZoneOptions.MinTimeZone);
				maxValue = ShiftDateWithTimeZone(this.maxDateTime, this.timeZoneOptions.MaxTimeZone);
			}
		}

		protected override object GenerateNextRandom(IDgContext context)
		{
			// DBNull from the base generator is passed through untouched.
			object generatedValue = base.GenerateNextRandom(context);
			if (generatedValue is DBNull)
			{
				return generatedValue;
			}

			DateTime value = Convert.ToDateTime(generatedValue);
			DateTimeOffset? dto = value.TryCreateDateTimeOffset(GetNextTimeZone());
			if (dateTimeRangeOptions.DateTimeRange != DateTimeRangeType.EntireRange)
			{
				// If no zone could be attached, the value falls back to offset zero.
				return dto ?? value.TryCreateDateTimeOffset(0).Value;
			}

			DateTimeOffset result = dto ?? this.minValue;
			// Out-of-range results are replaced by the minimum only outside unique mode.
			if (!IsUniqueMode && !result.IsBetween(this.minValue, this.maxValue))
			{
				result = this.minValue;
			}

			return result;
		}

		/// <summary>
		/// Reports a single possible value, minValue, only under the entire-range setting when the
		/// min and max DateTimes match.
		/// </summary>
		protected override bool IsMinMaxEquivalent(out object value)
		{
			value = minValue;
			if (this.dateTimeRangeOptions != null && dateTimeRangeOptions.DateTimeRange != DateTimeRangeType.EntireRange)
			{
				return false;
			}
			return this.minDateTime == this.maxDateTime;
		}

		protected override object GetDefaultSequentialValue()
		{
			return this.minValue;
		}

		protected override object TryGenerateNextSequential()
		{
			// Rebuilds the offset from the stepped wall-clock time with a fresh zone and resets
			// milliseconds to the minimum's or a random fraction; if no offset can be made, the
			// last value repeats.
			DateTimeOffset nextDateTime = ((DateTimeOffset)this.LastGeneratedValue) + (TimeSpan)this.incrementOptions.Increment;
			DateTimeOffset? nextPS = nextDateTime.DateTime.TryCreateDateTimeOffset(GetNextTimeZone());
			if (nextPS != null)
			{
				int initialMilliSecond = this.minValue.Millisecond;
				if (this.IsRandomizeFraction)
				{
					initialMilliSecond = this.GetRandomizedFraction();
				}
				return nextPS.Value.SetMilliseconds(initialMilliSecond);
			}

			return this.LastGeneratedValue;
		}

		protected override bool IsSequentialOverflowed(object newGeneratedValue)
		{
			return !newGeneratedValue.IsBetween(this.minValue, this.maxValue);
		}

		/// <summary>
		/// Returns MinTimeZone unless zone randomizing is on, then draws between the two zone
		/// bounds.
		/// </summary>
		private int GetNextTimeZone()
		{
			if (!this.timeZoneOptions.IsRandomizeZone)
			{
				return this.timeZoneOptions.MinTimeZone;
			}

			return this.Random.Next(this.timeZoneOptions.MinTimeZone, this.timeZoneOptions.MaxTimeZone);
		}

		/// <summary>
		/// Copies the date to the millisecond as UTC and adds the zone as hours, so the result
		/// keeps offset zero: 10:00 with zone 3 becomes 13:00 +00:00. If the shift leaves the
		/// DateTime range, the unshifted copy is used.
		/// </summary>
		private DateTimeOffset ShiftDateWithTimeZone(DateTime date, int timeZone)
		{
			var timeSpanTimeZone = new TimeSpan(timeZone, 0, 0);
			var shifted = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond, DateTimeKind.Utc);
			try
			{
				shifted += timeSpanTimeZone;
				return new DateTimeOffset(shifted);
			}
			catch (ArgumentOutOfRangeException)
			{
				// any resulted fit out of bounds
				return new DateTimeOffset(shifted);
			}
		}
	}
}
