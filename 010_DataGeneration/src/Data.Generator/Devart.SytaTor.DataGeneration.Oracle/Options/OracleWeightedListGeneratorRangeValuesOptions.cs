/*
 * Supplies default weighted ranges for Oracle column types under the weighted-list strategy. Each
 * recognised type name gets three adjacent ranges with weights 25, 15 and 10. The range values use
 * the CLR type that matches the column: decimal, float, double, DateTime, DateTimeOffset, TimeSpan
 * or YMInterval. Only NUMBER looks beyond the type name, choosing bounds that fit its precision
 * and scale.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options {

    /// <summary>
    /// Represents an options class for Oracle data generator with weighted list strategy.
    /// </summary>
    [Serializable]
    public class OracleWeightedListGeneratorRangeValuesOptions : WeightedListGeneratorRangeValuesOptions {

        public OracleWeightedListGeneratorRangeValuesOptions() {
        }

        public OracleWeightedListGeneratorRangeValuesOptions(DgColumn column, DgSettings settings)
            : base(column, settings) {
        }

        protected override IEnumerable<WeightedListItem> GetWeightedListRangeValuesDefaults(DgColumnType columnType) {
            // Capacity 3 matches the three ranges each case adds. A type name not listed below
            // gets this list back empty.
            var items = new List<WeightedListItem>(3);
            decimal minBound, medBound, medMaxBound, maxBound;

            switch(columnType.Name) {
                #region Number

                // The integer-style bounds of 11 to 44 apply when precision is missing or leaves
                // two or more integer digits.
                case "NUMBER":
                    minBound = 11m;
                    medBound = 22m;
                    medMaxBound = 33m;
                    maxBound = 44m;

                    // A scale equal to the precision leaves no integer digits, so NUMBER(2,2) gets
                    // ranges within 0.1 to 0.4. A missing scale counts as 0 in this test.
                    if(columnType.Precision.HasValue && (columnType.Scale ?? 0) == columnType.Precision.Value) {
                        minBound = 0.1m;
                        medBound = 0.2m;
                        medMaxBound = 0.3m;
                        maxBound = 0.4m;
                    }
                    else if(columnType.Precision.HasValue &&
                        columnType.Precision.Value > columnType.Scale &&
                        (columnType.Scale ?? 0) > 0 &&
                        columnType.Precision.Value - columnType.Scale.Value == 1) {
                        minBound = 1m;
                        medBound = 2m;
                        medMaxBound = 3m;
                        maxBound = 4m;
                    }

                    // Adjacent ranges share their endpoints, and the weights 25, 15 and 10 favour
                    // the lowest range.
                    items.Add(new WeightedListItem(new WeightedListRangeItem(minBound, medBound), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(medBound, medMaxBound), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(medMaxBound, maxBound), 10));
                    break;
                case "FLOAT":
                    items.Add(new WeightedListItem(new WeightedListRangeItem(1m, 2m), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(2m, 3m), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(3m, 4m), 10));
                    break;
                case "BINARY_FLOAT":
                    // Float and double literals keep the range values in the CLR type that matches
                    // each binary column type.
                    items.Add(new WeightedListItem(new WeightedListRangeItem(11f, 22f), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(22f, 33f), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(33f, 44f), 10));
                    break;
                case "BINARY_DOUBLE":
                    items.Add(new WeightedListItem(new WeightedListRangeItem(11d, 22d), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(22d, 33d), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(33d, 44d), 10));
                    break;

                #endregion

                #region Date And Timestamp

                case "DATE":
                case "TIMESTAMP":
                case "TIMESTAMP WITH LOCAL TIME ZONE":
                    // DATE, TIMESTAMP and TIMESTAMP WITH LOCAL TIME ZONE share one set of DateTime
                    // ranges with no offset attached.
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new DateTime(1970, 1, 1, 0, 0, 1), new DateTime(1999, 1, 1, 0, 0, 1)), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new DateTime(2000, 1, 1, 1, 1, 1), new DateTime(2007, 7, 7, 7, 7, 7)), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new DateTime(2007, 7, 7, 7, 7, 7), new DateTime(2011, 11, 11, 11, 11, 11)), 10));
                    break;
                case "TIMESTAMP WITH TIME ZONE":
                    // The range endpoints carry offsets of 0, 1, 7 and 11 hours, so zoned values
                    // vary in offset as well as in date.
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new DateTimeOffset(new DateTime(1970, 1, 1, 0, 0, 1), new TimeSpan(0, 0, 0)),
                        new DateTimeOffset(new DateTime(1999, 1, 1, 0, 0, 1), new TimeSpan(1, 0, 0))), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new DateTimeOffset(new DateTime(2000, 1, 1, 1, 1, 1), new TimeSpan(1, 0, 0)),
                        new DateTimeOffset(new DateTime(2007, 7, 7, 7, 7, 7), new TimeSpan(7, 0, 0))), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new DateTimeOffset(new DateTime(2007, 7, 7, 7, 7, 7), new TimeSpan(7, 0, 0)),
                        new DateTimeOffset(new DateTime(2011, 11, 11, 11, 11, 11), new TimeSpan(11, 0, 0))), 10));
                    break;

                #endregion

                #region Interval

                case "INTERVAL DAY TO SECOND":
                    // The three-argument TimeSpan constructor takes hours, minutes and seconds.
                    // These ranges therefore run from one second to 12:12:12 and never reach a
                    // full day.
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new TimeSpan(0, 0, 1), new TimeSpan(7, 7, 7)), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new TimeSpan(7, 7, 7), new TimeSpan(11, 11, 11)), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new TimeSpan(11, 11, 11), new TimeSpan(12, 12, 12)), 10));
                    break;
                case "INTERVAL YEAR TO MONTH":
                    // The lowest range starts at the negative arguments YMInterval(-25, 0), and
                    // the highest ends at YMInterval(25, 11).
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new YMInterval(-25, 0), new YMInterval(-5, 7)), 25));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new YMInterval(-5, 7), new YMInterval(12, 3)), 15));
                    items.Add(new WeightedListItem(new WeightedListRangeItem(new YMInterval(12, 3), new YMInterval(25, 11)), 10));
                    break;

                    #endregion
            }

            return items;
        }
    }
}
