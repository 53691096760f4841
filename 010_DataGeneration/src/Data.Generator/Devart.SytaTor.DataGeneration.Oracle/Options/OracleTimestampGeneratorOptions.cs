/*
 * Holds the settings for generating Oracle TIMESTAMP values as three windows: a date window, a
 * time-of-day window at whole-second precision, and a fractional-second window whose ceiling
 * follows the column scale. The constructor fills in defaults, and Assign takes the scale from the
 * column. The IMinMaxValueOptions members pack the parts into one DateTime, or split one DateTime
 * back into them. GetValidateSummaries runs the base checks first. Only if those pass does it
 * check the order and bounds of the parts, from date down to fraction.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Oracle.Options {

    /// <summary>
    /// Represents an options class for TIMESTAMP data type generator.
    /// </summary>
    [Serializable]
    public class OracleTimestampGeneratorOptions : DateGeneratorOptionsBase<DateTimeOffset>, IDateOptions, ITimeOptions, ITimeFractionOptions, IPrecisionScaleOptions, IMinMaxValueOptions {

        /// <summary>
        /// Outer date bounds, exposed through MinAllowedDate and MaxAllowedDate and checked in
        /// GetValidateSummaries. The upper bound is a midnight value, so a MaxDate anywhere on that
        /// last day still passes the check.
        /// </summary>
        private static readonly DateTime minAllowedDateTime = new DateTime(1, 1, 1);
        private static readonly DateTime maxAllowedDateTime = new DateTime(9999, 12, 31);
        private static readonly DateTime defaultMinValueDateTime = new DateTime(1970, 1, 1);

        public OracleTimestampGeneratorOptions()
            : this(null, null) {
        }

        private int scale;

        /// <summary>
        /// Ceiling for Scale. The setter clamps larger scales to this value, and MaxAllowedFraction
        /// is derived from the clamped result.
        /// </summary>
        private int fractionLengthMaxAllowed = 3;

        public OracleTimestampGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings) {
            this.MaxFraction = this.DefaultMaxFraction;

            // All three parts start randomized, so validation compares min against max for dates.
            // It also compares times and fractions when every value falls on one day.
            this.IsRandomizeFraction = this.IsRandomizeDate = this.IsRandomizeTime = true;
            this.MinDate = this.DefaultMinDate;
            this.MaxDate = this.DefaultMaxDate;

            this.MinTime = new TimeSpan(0, 0, 1);
            this.MaxTime = new TimeSpan(23, 59, 59);

            // DefaultMaxFraction reads MaxAllowedFraction, which only the Scale setter changes.
            // The value copied here is therefore whatever ceiling the current scale has produced.
            this.MinFraction = this.DefaultMinFraction;
            this.MaxFraction = this.DefaultMaxFraction;
            this.Increment = new TimeSpan(1, 0, 0, 0);
        }

        public override object MinIncrement => new TimeSpan(0, 0, 0, 1);
        public override object MaxIncrement => new TimeSpan(32767, 23, 59, 59);
        private DateTime minDate;
        private DateTime maxDate;

        /// <summary>
        /// Stores only the date part. Assigning a value at 14:30 keeps its date at midnight, so the
        /// time of day lives only in MinTime.
        /// </summary>
        public DateTime MinDate {
            get { return minDate; }
            set { this.minDate = value.Date; }
        }

        public DateTime MaxDate {
            get { return maxDate; }
            set { this.maxDate = value.Date; }
        }

        public DateTime MinAllowedDate {
            get { return minAllowedDateTime; }
        }

        public DateTime MaxAllowedDate {
            get { return maxAllowedDateTime; }
        }

        /// <summary>
        /// Reads the clock on every call. Once the value is assigned to MaxDate its time is
        /// dropped, so the constructor's default upper date is the current day at midnight.
        /// </summary>
        public DateTime DefaultMaxDate {
            get { return DateTime.Now; }
        }

        public DateTime DefaultMinDate {
            get { return defaultMinValueDateTime; }
        }

        public bool IsRandomizeDate { get; set; }

        /// <summary>
        /// Left out of XML because MinTimeTicks writes this value as a tick count under the element
        /// name MinTime.
        /// </summary>
        [XmlIgnore]
        public TimeSpan MinTime { get; set; }

        [XmlIgnore]
        public TimeSpan MaxTime { get; set; }

        public bool IsRandomizeTime { get; set; }

        public TimePrecision TimePrecision => TimePrecision.Second;

        public decimal MinFraction { get; set; }
        public decimal MaxFraction { get; set; }
        public decimal MinAllowedFraction => decimal.Zero;
        public decimal MaxAllowedFraction { get; set; }
        public decimal DefaultMinFraction => this.MinAllowedFraction;
        public decimal DefaultMaxFraction => this.MaxAllowedFraction;
        public bool IsRandomizeFraction { get; set; }

        public int Scale {
            get { return this.scale; }
            set {
                // Scales above the cap are clamped: 6 becomes 3, while 2 stays 2.
                // MaxAllowedFraction is recomputed from the stored scale on every set, so the
                // fraction limits track the column.
                this.scale = value <= this.fractionLengthMaxAllowed ? value : this.fractionLengthMaxAllowed;
                this.MaxAllowedFraction = MathHelper.GetMaxDecimal(this.scale, 0);
            }
        }

        public int Precision { get; set; }

        /// <summary>
        /// Round-trips MaxTime as ticks: 23:59:59 is written as 863990000000 and read back through
        /// new TimeSpan(ticks).
        /// </summary>
        [XmlElement("MaxTime")]
        public long MaxTimeTicks {
            get { return this.MaxTime.Ticks; }
            set { this.MaxTime = new TimeSpan(value); }
        }

        [XmlElement("MinTime")]
        public long MinTimeTicks {
            get { return this.MinTime.Ticks; }
            set { this.MinTime = new TimeSpan(value); }
        }

        object IMinMaxValueOptions.MinValue {
            // Builds one DateTime from the date, the whole-second time, and the fraction truncated
            // to int and used as milliseconds. MinFraction must therefore lie within 0 to 999 for
            // the DateTime constructor to accept it.
            get { return new DateTime(this.MinDate.Year, this.MinDate.Month, this.MinDate.Day, this.MinTime.Hours, this.MinTime.Minutes, this.MinTime.Seconds, (int)this.MinFraction); }
            set {
                // Splits the value into its parts. A value with time 10:20:30.456 gives its
                // midnight date, a MinTime built from 10:20:30 via SetMilliseconds(0), and
                // MinFraction 456.
                var dt = Convert.ToDateTime(value);
                this.MinDate = dt.Date;
                this.MinTime = dt.TimeOfDay.SetMilliseconds(0);
                this.MinFraction = (decimal)(dt.Millisecond);
            }
        }

        object IMinMaxValueOptions.MaxValue {
            get { return new DateTime(this.MaxDate.Year, this.MaxDate.Month, this.MaxDate.Day, this.MaxTime.Hours, this.MaxTime.Minutes, this.MaxTime.Seconds, (int)this.MaxFraction); }
            set {
                var dt = Convert.ToDateTime(value);
                this.MaxDate = dt.Date;
                this.MaxTime = dt.TimeOfDay.SetMilliseconds(0);
                this.MaxFraction = (decimal)(dt.Millisecond);
            }
        }

        object IMinMaxValueOptions.MinAllowedValue { get { return this.MinAllowedDate; } }
        object IMinMaxValueOptions.MaxAllowedValue { get { return this.MaxAllowedDate; } }

        /// <summary>
        /// Base assignment runs first. The column's scale, or 0 when it has none, then resets Scale
        /// and with it MaxAllowedFraction.
        /// </summary>
        public override void Assign(DgColumn column, DgSettings settings) {
            base.Assign(column, settings);
            this.Scale = column.DataType.Scale.GetValueOrDefault();
        }

        protected override List<ValidationSummary> GetValidateSummaries() {
            var summaries = base.GetValidateSummaries();
            if(summaries != null && summaries.Count > 0) {
                return summaries;
            }

            summaries = new List<ValidationSummary>();
            switch(DateTimeRange) {
                case DateTimeRangeType.Column:
                    // Each offset is its days in ticks plus its whole-second time. Example: min 1
                    // day 02:00 gives 26 hours and max 0 days 23:00 gives 23 hours. Min exceeds
                    // max, so that single error is returned.
                    var minOffsetTicks = this.OffsetFromColumnMinDays * TimeSpan.TicksPerDay + new TimeSpan(this.OffsetFromColumnMinTime.Hours, this.OffsetFromColumnMinTime.Minutes, this.OffsetFromColumnMinTime.Seconds).Ticks;
                    var maxOffsetTicks = this.OffsetFromColumnMaxDays * TimeSpan.TicksPerDay + new TimeSpan(this.OffsetFromColumnMaxTime.Hours, this.OffsetFromColumnMaxTime.Minutes, this.OffsetFromColumnMaxTime.Seconds).Ticks;

                    if(minOffsetTicks > maxOffsetTicks) {
                        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
                        return summaries;
                    }
                    break;
                case DateTimeRangeType.Custom:
                    break;
                // Any other range type skips every check below and reports no errors.
                default:
                    return null;
            }

            if(IsRandomizeDate && this.MinDate > this.MaxDate) {
                summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
            }

            if(IsRandomizeDate && this.MaxDate > this.MaxAllowedDate) {
                summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed));
            }

            if(this.MinDate < this.MinAllowedDate) {
                summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed));
            }

            // Times are compared only when all values share one date, either because the date
            // window is a single day or because dates are not randomized. Fraction order is
            // compared only when the time is fixed as well.
            if(this.MinDate == this.MaxDate || !this.IsRandomizeDate) {
                if(IsRandomizeTime && this.MinTime > this.MaxTime) {
                    summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
                }
                else if(this.MinTime == this.MaxTime || !IsRandomizeTime) {
                    if(this.IsRandomizeFraction && this.MinFraction > this.MaxFraction) {
                        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
                    }
                }

                // Fraction bounds are checked whenever the date is fixed, whatever the outcome of
                // the time comparison above.
                if(this.MinFraction < this.MinAllowedFraction) {
                    summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed));
                }

                if(this.MaxFraction > this.MaxAllowedFraction && IsRandomizeFraction) {
                    summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed));
                }
            }

            // An empty result becomes null, which this method returns when validation passes.
            return summaries.Count <= 0 ? null : summaries;
        }
    }
}
