/*
 * Extends the TIMESTAMP options with an hour-offset window, so generated values can carry a time
 * zone. Assign seeds the offsets with -5 and +5 before delegating to the base class. The
 * IMinMaxValueOptions members are re-implemented to produce and accept DateTimeOffset. Validation
 * adds an offset order check once the base checks pass.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Oracle.Options {

    /// <summary>
    /// Represents an options class for TIMESTAMP WITH [LOCAL] TIME ZONE data type generator.
    /// </summary>
    [Serializable]
    public class OracleTimestampTZGeneratorOptions : OracleTimestampGeneratorOptions, ITimeZoneOptions, IMinMaxValueOptions {

        public OracleTimestampTZGeneratorOptions()
            : this(null, null) {
        }

        public OracleTimestampTZGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings) {

            // Only the randomize flag is set here. MinTimeZone and MaxTimeZone stay 0 until Assign
            // supplies their defaults.
            this.IsRandomizeZone = true;
        }

        public int MinTimeZone { get; set; }
        public int MaxTimeZone { get; set; }

        public int DefaultMinTimeZone => -5;

        public int DefaultMaxTimeZone => 5;

        public int MinAllowedTimeZone => -12;

        public int MaxAllowedTimeZone => 12;

        public bool IsRandomizeZone { get; set; }

        /// <summary>
        /// Because the class lists IMinMaxValueOptions again, these explicit members replace the
        /// base class's members for calls made through the interface.
        /// </summary>
        object IMinMaxValueOptions.MinValue {
            get {
                // The offset is whole hours only. DateTimeOffset requires it to lie within -14 to
                // +14 hours, and the allowed window of -12 to +12 stays inside that range.
                return new DateTimeOffset(this.MinDate.Year, this.MinDate.Month, this.MinDate.Day
                    , this.MinTime.Hours, this.MinTime.Minutes, this.MinTime.Seconds, (int)this.MinFraction
                    , new TimeSpan(this.MinTimeZone, 0, 0));
            }
            set {
                // A DateTimeOffset also sets the zone but keeps only whole hours, so +05:30 yields
                // 5. A DateTime leaves the zone as it was, and any other type throws
                // ArgumentException.
                if(value is DateTimeOffset dto) {
                    this.MinDate = dto.Date;
                    this.MinTime = dto.TimeOfDay.SetMilliseconds(0);
                    this.MinFraction = (decimal)(dto.Millisecond);
                    this.MinTimeZone = dto.Offset.Hours;
                    return;
                }
                if(value is DateTime dt) {
                    this.MinDate = dt.Date;
                    this.MinTime = dt.TimeOfDay.SetMilliseconds(0);
                    this.MinFraction = (decimal)(dt.Millisecond);
                    return;
                }
                throw new ArgumentException("Invalid parameter");
            }
        }

        object IMinMaxValueOptions.MaxValue {
            get {
                return new DateTimeOffset(this.MaxDate.Year, this.MaxDate.Month, this.MaxDate.Day
                    , this.MaxTime.Hours, this.MaxTime.Minutes, this.MaxTime.Seconds, (int)this.MaxFraction
                    , new TimeSpan(this.MaxTimeZone, 0, 0));
            }
            set {
                if(value is DateTimeOffset dto) {
                    this.MaxDate = dto.Date;
                    this.MaxTime = dto.TimeOfDay.SetMilliseconds(0);
                    this.MaxFraction = (decimal)(dto.Millisecond);
                    this.MaxTimeZone = dto.Offset.Hours;
                    return;
                }
                if(value is DateTime dt) {
                    this.MaxDate = dt.Date;
                    this.MaxTime = dt.TimeOfDay.SetMilliseconds(0);
                    this.MaxFraction = (decimal)(dt.Millisecond);
                    return;
                }
                throw new ArgumentException("Invalid parameter");
            }
        }

        /// <summary>
        /// Here the allowed values are the full DateTimeOffset range, not the date bounds that the
        /// base class reports.
        /// </summary>
        object IMinMaxValueOptions.MinAllowedValue => DateTimeOffset.MinValue;
        object IMinMaxValueOptions.MaxAllowedValue => DateTimeOffset.MaxValue;

        public override void Assign(DgColumn column, DgSettings settings) {
            // The offsets are reset before base.Assign, so every Assign call discards earlier zone
            // settings.
            this.MinTimeZone = this.DefaultMinTimeZone;
            this.MaxTimeZone = this.DefaultMaxTimeZone;
            base.Assign(column, settings);
        }

        protected override List<ValidationSummary> GetValidateSummaries() {
            List<ValidationSummary> summaries;
            // Base errors are returned unchanged. A null from the base, which means its checks
            // passed, still reaches the zone check below.
            summaries = base.GetValidateSummaries();
            if(summaries != null && summaries.Count > 0) {
                return summaries;
            }

            summaries = new List<ValidationSummary>();
            if(this.IsRandomizeZone && this.MinTimeZone > this.MaxTimeZone) {
                summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
            }

            // Unlike the base class, this returns an empty list rather than null when nothing
            // fails.
            return summaries;
        }
    }
}
