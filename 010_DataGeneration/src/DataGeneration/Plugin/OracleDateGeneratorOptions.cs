using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for date data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleDateGeneratorOptions : DateGeneratorOptions, ITimeOptions
    {
        #region Constructors

        /// <summary>
        /// Create an instance of a class <see cref="OracleDateGeneratorOptions"/>
        /// </summary>
        public OracleDateGeneratorOptions()
            : this(null, null)
        {
        }

        /// <summary>
        /// Create an instance of a class <see cref="OracleDateGeneratorOptions"/> with specified values.
        /// </summary>
        /// <param name="column">Target column.</param>
        /// <param name="settings">Options that will be copied to current instance.</param>
        public OracleDateGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        {
            IsRandomizeDate = IsRandomizeTime = true;
            MinTime = new TimeSpan(0, 0, 1);
            MaxTime = new TimeSpan(23, 59, 59);
        }
        #endregion

        #region Properties

        public override object MinIncrement
        {
            get { return new TimeSpan(0, 0, 0, 1); }
        }


        public override object MaxIncrement
        {
            get { return new TimeSpan(32767, 23, 59, 59); }
        }

        /// <summary>
        /// Gets or sets minimal value of time which can be generated.
        /// </summary>
        [XmlIgnore]
        public TimeSpan MinTime { get; set; }

        /// <summary>
        /// Get or sets maximal value of time which can be generated.
        /// </summary>
        [XmlIgnore]
        public TimeSpan MaxTime { get; set; }

        /// <summary>
        /// Gets or sets the is randomize time for generated values
        /// </summary>
        public bool IsRandomizeTime { get; set; }

        /// <summary>
        /// Gets the time precision.
        /// </summary>
        public TimePrecision TimePrecision { get { return TimePrecision.Second; } }

        /// <summary>
        /// Gets or sets the max time timespan ticks.
        /// </summary>
        /// <value>
        /// The max time timespan ticks.
        /// </value>
        [XmlElement("MaxTime")]
        public long MaxTimeTicks
        {
            get { return MaxTime.Ticks; }
            set { MaxTime = new TimeSpan(value); }
        }

        /// <summary>
        /// Gets or sets the min time timespan ticks.
        /// </summary>
        /// <value>
        /// The min time timespan ticks.
        /// </value>
        [XmlElement("MinTime")]
        public long MinTimeTicks
        {
            get { return MinTime.Ticks; }
            set { MinTime = new TimeSpan(value); }
        }

        #endregion

        #region Methods

        protected override List<ValidationSummary> GetValidateSummaries()
        {
            var summaries = base.GetValidateSummaries();

            if (DateTimeRange == DateTimeRangeType.Constant
                && (MinDate == MaxDate || IsRandomizeDate == false))
            {
                if (MinTime > MaxTime)
                    summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

                return summaries;
            }

            if (DateTimeRange == DateTimeRangeType.FromColumn)
            {
                var minOffset = new TimeSpan(OffsetFromColumnMinDays,
                    OffsetFromColumnMinTime.Hours, OffsetFromColumnMinTime.Minutes,
                    OffsetFromColumnMinTime.Seconds).Ticks;

                var maxOffset = new TimeSpan(OffsetFromColumnMaxDays,
                    OffsetFromColumnMaxTime.Hours, OffsetFromColumnMaxTime.Minutes,
                    OffsetFromColumnMaxTime.Seconds).Ticks;

                if (minOffset > maxOffset)
                {
                    summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

                    return summaries;
                }
            }

            return base.GetValidateSummaries();
        }

        #endregion
    }
}
