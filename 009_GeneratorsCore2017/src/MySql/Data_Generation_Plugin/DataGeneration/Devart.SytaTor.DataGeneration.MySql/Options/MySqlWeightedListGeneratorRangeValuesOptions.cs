/*
 * Supplies default weighted ranges for MySQL column types by overriding the base hook that
 * provides range defaults. The override switches on the column type name and returns three ranges
 * weighted 25, 15 and 10, with the heaviest range first. Endpoints are built as short, int, long,
 * float, double, decimal, TimeSpan or DateTime, depending on the type family. Any name not listed
 * returns an empty list.
 */
using System;
using System.Collections.Generic;

using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options {
    [Serializable]
    public class MySqlWeightedListGeneratorRangeValuesOptions : WeightedListGeneratorRangeValuesOptions {
        public MySqlWeightedListGeneratorRangeValuesOptions() {
        }

        public MySqlWeightedListGeneratorRangeValuesOptions(DgColumn column, DgSettings settings)
            : base(column, settings) {
        }

        /// <summary>
        /// Matching on Name is an exact, case-sensitive string comparison, so a name spelled "int"
        /// falls to default and gets no ranges.
        /// </summary>
        protected override IEnumerable<WeightedListItem> GetWeightedListRangeValuesDefaults(DgColumnType columnType) {
            // A capacity of 3 fits the three entries that each listed type adds.
            List<WeightedListItem> results = new List<WeightedListItem>(3);

            switch (columnType.Name) {
                // The small integer types use short endpoints: 11-22 with weight 25, 22-33 with
                // 15, and 33-44 with 10. Neighbouring ranges share an endpoint.
                case "TINYINT":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((short)11, (short)22), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((short)22, (short)33), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((short)33, (short)44), 10));
                    break;

                case "SMALLINT":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((short)11, (short)22), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((short)22, (short)33), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((short)33, (short)44), 10));
                    break;

                // MEDIUMINT and INT share int endpoints; the casts choose the value type each
                // range is built with.
                case "MEDIUMINT":
                case "INT":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((int)11, (int)22), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((int)22, (int)33), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((int)33, (int)44), 10));
                    break;

                // BIGINT uses the same numbers as long values.
                case "BIGINT":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((long)11, (long)22), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((long)22, (long)33), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((long)33, (long)44), 10));
                    break;
                // The floating types use the same 11-44 spans as float or double.
                case "FLOAT":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((float)11, (float)22), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((float)22, (float)33), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((float)33, (float)44), 10));
                    break;

                case "DOUBLE":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((double)11, (double)22), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((double)22, (double)33), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem((double)33, (double)44), 10));
                    break;

                // The decimal defaults scale with the number of integer digits the column allows,
                // which is Precision minus Scale.
                case "DECIMAL":
                case "NUMERIC":
                    decimal from;
                    decimal to;
                    decimal secondRangeFrom;
                    decimal secondRangeTo;

                    int? range = columnType.Precision - columnType.Scale;
                    // With no integer digits, as in DECIMAL(3,3), every value is below 1, so
                    // tenths from .1 to .4 are used.
                    if (columnType.Precision == columnType.Scale) {
                        from = (decimal).1;
                        to = (decimal).2;
                        secondRangeFrom = (decimal).3;
                        secondRangeTo = (decimal).4;
                    }
                    else if (range == 1) {
                        // With one integer digit, as in DECIMAL(4,3), values 1.0 to 4.0 fit where
                        // 11.0 would not.
                        from = (decimal)1.0;
                        to = (decimal)2.0;
                        secondRangeFrom = (decimal)3.0;
                        secondRangeTo = (decimal)4.0;
                    }
                    else {
                        // With two or more integer digits, as in DECIMAL(10,2), the same 11-44
                        // values as the integer types are used.
                        from = (decimal)11.0;
                        to = (decimal)22.0;
                        secondRangeFrom = (decimal)33.0;
                        secondRangeTo = (decimal)44.0;
                    }

                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(from, to), 25));
                    // The middle range runs from to up to secondRangeFrom, so the three ranges
                    // join end to end. For DECIMAL(4,3) they are 1-2, 2-3 and 3-4.
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(to, secondRangeFrom), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(secondRangeFrom, secondRangeTo), 10));
                    break;

                // The TIME ranges are 00:00:01-07:07:07, 07:07:07-11:11:11 and 11:11:11-12:12:12,
                // all within one day.
                case "TIME":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new TimeSpan(0, 0, 1), new TimeSpan(7, 7, 7)), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new TimeSpan(7, 7, 7), new TimeSpan(11, 11, 11)), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new TimeSpan(11, 11, 11), new TimeSpan(12, 12, 12)), 10));
                    break;

                // DATE uses three year spans with earlier spans weighted higher; the middle and
                // last spans share an endpoint.
                case "DATE":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new DateTime(1970, 1, 1), new DateTime(1999, 1, 1)), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new DateTime(2000, 1, 1), new DateTime(2007, 7, 7)), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new DateTime(2007, 7, 7), new DateTime(2011, 11, 11)), 10));
                    break;

                // DATETIME follows the DATE spans with time-of-day parts added to each endpoint.
                case "DATETIME":
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new DateTime(1970, 1, 1, 0, 0, 1), new DateTime(1999, 1, 1, 0, 0, 1)), 25));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new DateTime(2000, 1, 1, 1, 1, 1), new DateTime(2007, 7, 7, 7, 7, 7)), 15));
                    results.Add(new WeightedListItem(
                        new WeightedListRangeItem(new DateTime(2007, 7, 7, 7, 7, 7), new DateTime(2011, 11, 11, 11, 11, 11)), 10));
                    break;

                // Any other type name, text types included, leaves the list empty.
                default:
                    break;
            }

            return results;
        }
    }
}
