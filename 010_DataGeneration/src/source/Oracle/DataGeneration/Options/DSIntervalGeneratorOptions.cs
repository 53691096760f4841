/*
 * Holds the settings for generating TimeSpan values built from three separately bounded parts: a
 * signed day count, an unsigned time of day in whole seconds, and a fraction used as milliseconds.
 * Setting Precision and Scale (done in Assign from the column's data type) derives the allowed day
 * range and the fraction ceiling. Those bounds in turn drive the defaults, the increment limits
 * and validation. MinValue and MaxValue pack and unpack the parts, and the Randomize flags decide
 * whether MaxValue uses a part's maximum or repeats its minimum.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Oracle.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.Oracle;
using Devart.Shell;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
	[Serializable]
	public class DSIntervalGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, ITimeOptions, ITimeFractionOptions, IPrecisionScaleOptions, IIncrementOptions, IValueDistributionSequential, IDateTimeRangeOptions, IValueDistributionOptions, IMinMaxValueOptions, IDSIntervalOptions
	{
		private int scale;

		private int precision;

		private TimeSpan minTime;

		private TimeSpan maxTime;

		public bool AllowNulls
		{
			get;
			set;
		}

		public int NullProportion
		{
			get;
			set;
		}

		public bool Unique
		{
			get;
			set;
		}

		public bool IsAlwaysUnique
		{
			get;
			set;
		}

		[XmlIgnore]
		public TimeSpan MinTime
		{
			get
			{
				return minTime;
			}
			set
			{
				// Days and milliseconds are dropped and each remaining component is made positive;
				// for example -1.02:30:15 is stored as 02:30:15, since the sign is carried by the
				// day part.
				minTime = new TimeSpan(0, Math.Abs(value.Hours), Math.Abs(value.Minutes), Math.Abs(value.Seconds), 0);
			}
		}

		[XmlIgnore]
		public TimeSpan MaxTime
		{
			get
			{
				return maxTime;
			}
			set
			{
				maxTime = new TimeSpan(0, Math.Abs(value.Hours), Math.Abs(value.Minutes), Math.Abs(value.Seconds), 0);
			}
		}

		public bool IsRandomizeTime
		{
			get;
			set;
		}

		public TimePrecision TimePrecision => TimePrecision.TimePrecisionSeconds;

		public decimal MinFraction { get; set; }

		public decimal MaxFraction { get; set; }

		public decimal MinAllowedFraction => decimal.Zero;

		public decimal MaxAllowedFraction { get; set; }

		private int precisionLengthMaxAllowed = 9;

		private int fractionLengthMaxAllowed = 3;

		public decimal DefaultMinFraction => MinAllowedFraction;

		public decimal DefaultMaxFraction => MaxAllowedFraction;

		public bool IsRandomizeFraction { get; set; }

		public int Scale
		{
			get { return scale; }
			set
			{
				// Scale is capped at 3, the number of fraction digits this type supports, and the
				// fraction ceiling is recomputed from the capped value.
				scale = value <= fractionLengthMaxAllowed ? value : fractionLengthMaxAllowed;
				MaxAllowedFraction = MathHelper.GetMaxDecimal(scale);
			}
		}

		public int Precision
		{
			get { return precision; }
			set
			{
				// Precision is capped at 9 and gives up to 10^precision - 1 days. For precision 2
				// the range is -99..99 days. For precision 9 the 999999999 days exceed TimeSpan's
				// limit, so one day inside TimeSpan.MaxValue.Days / MinValue.Days is used.
				// Precision 0 allows only day 0.
				precision = value <= precisionLengthMaxAllowed ? value : precisionLengthMaxAllowed;
				var daysAllowed = (int)Math.Pow(10, precision) - 1;
				MaxAllowedDay = (TimeSpan.MaxValue.Days <= daysAllowed)
					? TimeSpan.MaxValue.Days - 1
					: daysAllowed;
				MinAllowedDay = (TimeSpan.MinValue.Days >= -daysAllowed)
					? TimeSpan.MinValue.Days + 1
					: -daysAllowed;
			}
		}

		public object Increment { get; set; }

		[XmlIgnore]
		public object MinIncrement => new TimeSpan(0, 0, 0, 1);

		[XmlIgnore]
		public object MaxIncrement => MaxAllowedValue;

		[XmlIgnore]
		public DateTimeRangeType DateTimeRange
		{
			get { return DateTimeRangeType.FromUtc; }
			// The range kind is fixed, and assigning any value throws.
			set { throw new NotSupportedException(); }
		}

		public ValueDistributionMode ValueDistributionMode { get; set; }

		public int SeedValue { get; set; }

		/// <summary>
		/// When MinDay is negative, the time and fraction are negated so every component has the
		/// same sign; for example MinDay -3 with 04:00:00 yields -3.04:00:00.
		/// </summary>
		public object MinValue { get { return MinDay >= 0
														   ? new TimeSpan(MinDay, MinTime.Hours, MinTime.Minutes, MinTime.Seconds, (int)MinFraction)
														   : new TimeSpan(MinDay, (-1) * MinTime.Hours, (-1) * MinTime.Minutes, (-1) * MinTime.Seconds, (int)(- MinFraction)); }

			set
			{
				var ts = (TimeSpan) value;
				MinDay = ts.Days;
				MinTime = ts;
				MinFraction = Math.Abs(ts.Milliseconds);
			} }

		public object MaxValue {
			get {
				// A part that is not randomized repeats its minimum, so the range collapses on
				// that part.
				var day = IsRandomizeDay ? MaxDay : MinDay;
				var time = IsRandomizeTime ? MaxTime : MinTime;
				var fraction = IsRandomizeFraction ? (int)MaxFraction : (int)MinFraction;
				return day >= 0
					   ? new TimeSpan(day, time.Hours, time.Minutes, time.Seconds, fraction)
					   : new TimeSpan(day, (-1) * time.Hours, (-1) * time.Minutes, (-1) * time.Seconds, (-1) * fraction);
			}

			set {
				var ts = (TimeSpan) value;
				MaxDay = ts.Days;
				MaxTime = ts;
				MaxFraction = Math.Abs(ts.Milliseconds);
			}
		}

		public object MinAllowedValue => new TimeSpan(MinAllowedDay, 0, 0, 0, (int)MinAllowedFraction);

		public object MaxAllowedValue => new TimeSpan(MaxAllowedDay, 23, 59, 59, (int)MaxAllowedFraction);

		[XmlElement("MaxTime")]
		public long MaxTimeTicks
		{
			get { return MaxTime.Ticks; }
			set { MaxTime = new TimeSpan(value); }
		}

		[XmlElement("MinTime")]
		public long MinTimeTicks
		{
			get { return MinTime.Ticks; }
			set { MinTime = new TimeSpan(value); }
		}

		public int MinDay { get; set; }

		public int MaxDay { get; set; }

		[XmlIgnore]
		public int MinAllowedDay { get; private set; }

		[XmlIgnore]
		public int MaxAllowedDay { get; private set; }

		public bool IsRandomizeDay { get; set; }

		public DSIntervalGeneratorOptions() : this(null, null) { }

		public DSIntervalGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column)
		{
			// Defaults are read from the allowed bounds as they stand at this point. If Precision
			// and Scale are still unset, those bounds are zero, which gives a one-hour increment,
			// MaxDay 0 and no day or fraction randomization.
			IsRandomizeTime = true;
			MinTime = new TimeSpan(0, 0, 0);
			MaxTime = new TimeSpan(23, 59, 59);
			MinFraction = DefaultMinFraction;
			MaxFraction = DefaultMaxFraction;
			Increment = MinAllowedDay < MaxAllowedDay ? new TimeSpan(1, 0, 0, 0) : (object)new TimeSpan(0, 1, 0, 0);
			MinDay = 0;
			MaxDay = MaxAllowedDay;
			IsRandomizeFraction = MinAllowedFraction != MaxAllowedFraction;
			IsRandomizeDay = !(MinAllowedDay == MaxAllowedDay);
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			
			// A missing precision or scale counts as 0, which limits days to 0 and fixes the
			// fraction at its lowest ceiling.
			Precision = column.DataType.Precision ?? 0;
			Scale = column.DataType.Scale ?? 0;
		}

		protected override List<ValidationSummary> GetValidateSummaries()
		{
			List<ValidationSummary> result = new List<ValidationSummary>();

			// MinFraction
			if (MinFraction < MinAllowedFraction)
			{
				result.Add(new ValidationSummary(string.Format(OracleDataGeneratorSR.ValidationMinCannotBeLessThan,
					OracleDataGeneratorSR.ValidationFractionProperty, MinAllowedFraction)));
			}
			else if (MinFraction > MaxAllowedFraction)
			{
				result.Add(new ValidationSummary(string.Format(OracleDataGeneratorSR.ValidationMinCannotBeMoreThan,
					OracleDataGeneratorSR.ValidationFractionProperty, MaxAllowedFraction)));
			}

			// MaxFraction
			if (MaxFraction < MinAllowedFraction)
			{
				result.Add(new ValidationSummary(string.Format(OracleDataGeneratorSR.ValidationMaxCannotBeLessThan,
 					OracleDataGeneratorSR.ValidationFractionProperty, MinAllowedFraction)));
			}
			else if (MaxFraction > MaxAllowedFraction)
			{
				result.Add(new ValidationSummary(string.Format(OracleDataGeneratorSR.ValidationMaxCannotBeMoreThan,
 					OracleDataGeneratorSR.ValidationFractionProperty, MaxAllowedFraction)));
			}

			// The generic min/max check on the combined TimeSpan values runs only when both
			// fraction bounds are valid, so fraction errors are reported alone.
			return result.Count > 0
					   ? result
					   : GetValidateMinMax<TimeSpan>();
		}
	}
}
