/*
 * Generates random MySQL timestamp values inside the minDateTime to maxDateTime range of the base
 * class. Random values come from NextDate and are redrawn while they fall on a time that does not
 * exist in the local time zone, up to a limit of 1000 invalid draws per value. The boundary and
 * near-boundary lists come from DateTimeRandomHelper, with seconds and milliseconds zeroed, and
 * are shuffled with the generator's Random. The options must be MySqlTimestampGeneratorOptions for
 * the boundary methods to work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Date generator for the MySql provider.
    /// </summary>
    [DgGeneratedType("timestamp")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionsType(typeof (MySqlTimestampGeneratorOptions))]
    [DgOptionView(typeof (DateTimeGeneratorSettingsView), ViewModelType = typeof (DateTimeOptionsViewModel))]
    [DgInfo(
      Name = "GeneratorNameTimestamp",
      Description = "GeneratorDescriptionTimestamp",
      ResourceSource = typeof(MySqlDataGeneratorSR),
      IsBaseGenerator = true)]
    public class MySqlTimestampGenerator : DateGeneratorBase<object> {
        /// <summary>
        /// Per-call tally of invalid local times, read and written only by GenerateNextRandom.
        /// </summary>
        private int _numberOfTries;

        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlTimestampGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlTimestampGenerator(IGeneratorOptions options)
            : base(options) {
            // Zeroed here as well, although GenerateNextRandom resets it at the start of every
            // call anyway.
            _numberOfTries = 0;
        }

        /// <summary>
        /// Generates value.
        /// </summary>
        /// <param name="context">Generation context.</param>
        /// <returns>Random date time generated value.</returns>
        protected override object GenerateNextRandom(IDgContext context) {
            _numberOfTries = 0;
            while (true) {
                object nextDateTime = NextDate(context);
                // A DBNull result is returned as is, before Convert.ToDateTime could be applied to
                // it.
                if (nextDateTime is DBNull) {
                    return nextDateTime;
                }
                var date = Convert.ToDateTime(nextDateTime);
                // IsInvalidTime is true for times inside a daylight-saving gap of the machine's
                // local zone, and such a date is not returned.
                bool isInvalidTime = TimeZoneInfo.Local.IsInvalidTime(date);
                if (isInvalidTime) {
                    _numberOfTries++;
                }
                // The counter rises only on invalid draws, so the 1000th invalid draw within this
                // call triggers ThrowCollisionException. A valid draw returns right away.
                if (_numberOfTries >= 1000) {
                    ThrowCollisionException();
                }

                if (!isInvalidTime) {
                    return date;
                }
            }
        }

        /// <summary>
        /// Obligatory boundary values specific for generated type.
        /// </summary>
        /// <returns>List of generated values.</returns>
        protected override List<object> GenerateObligatoryBoundaryValues() {
            // The direct cast raises InvalidCastException if Options is not a
            // MySqlTimestampGeneratorOptions; only IsRandomizeTime is read from it.
            var options = (MySqlTimestampGeneratorOptions) Options;
            var boundaryDateTime = DateTimeRandomHelper.GenerateBoundaryDateTimeCombinations(minDateTime.Year,
              minDateTime.Month, minDateTime.Day, minDateTime.Hour, minDateTime.Minute, minDateTime.Second,
              minDateTime.Millisecond, maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, maxDateTime.Hour,
              maxDateTime.Minute, maxDateTime.Second, maxDateTime.Millisecond, options.IsRandomizeTime);
            // Each boundary date has its seconds and milliseconds set to 0 before being boxed into
            // the object list and shuffled.
            boundaryDateTime = boundaryDateTime.Select(v => v.SetSeconds(0).SetMilliseconds(0)).ToList();
            var result = boundaryDateTime.Cast<object>().ToList();
            result.Shuffle(Random);
            return result;
        }

        /// <summary>
        /// Supplemental boundary values specific for generated type.
        /// </summary>
        /// <returns>List of generated values.</returns>
        protected override List<object> GenerateSupplementalBoundaryValues() {
            var options = (MySqlTimestampGeneratorOptions) Options;
            var nearBoundaryDateTime = DateTimeRandomHelper.GenerateNearBoundaryDateTimeCombinations(minDateTime.Year,
              minDateTime.Month, minDateTime.Day, minDateTime.Hour, minDateTime.Minute, minDateTime.Second,
              minDateTime.Millisecond, maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, maxDateTime.Hour,
              maxDateTime.Minute, maxDateTime.Second, maxDateTime.Millisecond, options.IsRandomizeTime);
            // Near-boundary dates are trimmed, boxed and shuffled the same way, so both lists come
            // back in random order.
            nearBoundaryDateTime = nearBoundaryDateTime.Select(v => v.SetSeconds(0).SetMilliseconds(0)).ToList();
            var result = nearBoundaryDateTime.Cast<object>().ToList();
            result.Shuffle(Random);
            return result;
        }
    }
}
