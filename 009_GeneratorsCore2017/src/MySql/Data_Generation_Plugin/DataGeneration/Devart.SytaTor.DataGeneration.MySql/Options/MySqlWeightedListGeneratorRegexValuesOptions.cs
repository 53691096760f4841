/*
 * Supplies default regular-expression patterns for MySQL column types by overriding the base hook
 * that provides regex defaults. The override groups type names into families and returns three
 * patterns weighted 25, 15 and 10, each shaped for that family. Names outside the listed groups
 * return an empty list.
 */
using System;
using System.Collections.Generic;

using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options {
    [Serializable]
    public class MySqlWeightedListGeneratorRegexValuesOptions : WeightedListGeneratorRegexValuesOptions {
        public MySqlWeightedListGeneratorRegexValuesOptions() {
        }

        public MySqlWeightedListGeneratorRegexValuesOptions(DgColumn column, DgSettings settings)
            : base(column, settings) {
        }

        /// <summary>
        /// Name is compared exactly and case-sensitively, so a spelling not listed here falls to
        /// default.
        /// </summary>
        protected override IEnumerable<WeightedListItem> GetWeightedListRegexValuesDefaults(DgColumnType dbColumnType) {
            List<WeightedListItem> results = new List<WeightedListItem>(3);

            switch (dbColumnType.Name) {
                // TINYINT patterns allow one or two digits, so values stay at 99 or below. The
                // three patterns split the digits into the bands 0-4, 5-7 and 8-9.
                case "TINYINT":
                    results.Add(new WeightedListItem("[0-4]{1,2}", 25));
                    results.Add(new WeightedListItem("[5-7]{1,2}", 15));
                    results.Add(new WeightedListItem("[8-9]{1,2}", 10));
                    break;

                case "SMALLINT":
                case "MEDIUMINT":
                case "INT":
                case "BIGINT":
                case "FLOAT":
                case "DOUBLE":
                case "DECIMAL":
                case "NUMERIC":
                    // The wider numeric types use a leading 1, 2 or 3 followed by one or more
                    // digits from a matching band. For example, "1[0-4]+" can give 10 or 1432.
                    results.Add(new WeightedListItem("1[0-4]+", 25));
                    results.Add(new WeightedListItem("2[5-7]+", 15));
                    results.Add(new WeightedListItem("3[8-9]+", 10));
                    break;

                case "CHAR":
                case "NCHAR":
                case "VARCHAR":
                case "NVARCHAR":
                case "TINYTEXT":
                case "TEXT":
                case "MEDIUMTEXT":
                case "LONGTEXT":
                    // The text types get lowercase letters, then uppercase letters, then digits,
                    // each one or more characters long.
                    results.Add(new WeightedListItem("[a-z]+", 25));
                    results.Add(new WeightedListItem("[A-Z]+", 15));
                    results.Add(new WeightedListItem("[0-9]+", 10));
                    break;

                case "TIME":
                    // The three TIME patterns differ only in the two-digit hour band (00-03, 10-13
                    // or 20-23), and each ends with an optional trailing group of up to seven
                    // digits.
                    results.Add(new WeightedListItem(@"((\b\d)|(0[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)", 25));
                    results.Add(new WeightedListItem(@"((\b\d)|(1[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)", 15));
                    results.Add(new WeightedListItem(@"((\b\d)|(2[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)", 10));
                    break;

                case "DATE":
                    // The first DATE entry allows years starting with 19 or 20, while the other
                    // two allow only 20. The month group differs from entry to entry.
                    results.Add(new WeightedListItem(@"(19|20)\d\d-(\D|1[0-2])-(0\D|1\D|2[0-8])", 25));
                    results.Add(new WeightedListItem(@"20\d\d-([1-6])-(0\D|1\D|2[0-8])", 15));
                    results.Add(new WeightedListItem(@"20\d\d-([7-9]|1[1-2])-(0\D|1\D|2[0-8])", 10));
                    break;

                case "DATETIME":
                    // The DATETIME patterns pair the date groups with the same hour bands the TIME
                    // patterns use.
                    results.Add(new WeightedListItem(@"(19|20)\d\d-([1-9]|1[0-2])-(0\D|1\D|2[0-8]) ((\b\d)|(0[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)", 25));
                    results.Add(new WeightedListItem(@"20\d\d-([1-6])-(0\D|1\D|2[0-8]) ((\b\d)|(1[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)", 15));
                    results.Add(new WeightedListItem(@"20\d\d-([7-9]|1[1-2])-(0\D|1\D|2[0-8]) ((\b\d)|(2[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)", 10));
                    break;

                case "BINARY":
                case "VARBINARY":
                case "TINYBLOB":
                case "BLOB":
                case "MEDIUMBLOB":
                case "LONGBLOB":
                    // The binary types get a 0x prefix followed by one or more pairs of digits
                    // from 1-3, 4-7 or 8-9.
                    results.Add(new WeightedListItem(@"0x([1-3]{2})+", 25));
                    results.Add(new WeightedListItem(@"0x([4-7]{2})+", 15));
                    results.Add(new WeightedListItem(@"0x([8-9]{2})+", 10));
                    break;

                // Any other type name returns the empty list.
                default:
                    break;
            }

            return results;
        }
    }

}
