/*
 * Supplies default nested weighted-list values for a MySQL column, chosen by its type name. Each
 * recognised type gets two outer groups, each holding weighted inner items whose values have a CLR
 * type matching the column. GetWeightedListNestedValuesDefaults picks the group values and
 * delegates text and binary types to FillTextValues and FillBinaryValues. An unrecognised type
 * name yields an empty list.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlWeightedListGeneratorNestedValuesOptions : WeightedListGeneratorNestedValuesOptions
	{
		public MySqlWeightedListGeneratorNestedValuesOptions()
		{
		}

		public MySqlWeightedListGeneratorNestedValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
		}

		protected override IEnumerable<WeightedListItem> GetWeightedListNestedValuesDefaults(DgColumnType columnType)
		{
			// The capacity of 2 matches the two outer groups that each recognised type adds.
			List<WeightedListItem> result = new List<WeightedListItem>(2);

			// The match is exact and case-sensitive, so a lower-case or unlisted name such as
			// "YEAR" falls through and returns an empty list.
			switch(columnType.Name)
			{
				// The casts in each case choose the boxed CLR type of the values: short for
				// TINYINT and SMALLINT, int for INT and MEDIUMINT, and long for BIGINT.
				case "TINYINT":
				case "SMALLINT":
					// The first outer group has weight 40 and holds items weighted 5 and 20. The
					// second group below has weight 60 and holds items weighted 25, 10 and 15.
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((short)1, 5),
						new WeightedListItem((short)2, 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((short)3, 25),
						new WeightedListItem((short)4, 10),
						new WeightedListItem((short)5, 15)
					}, 60));
					break;
				case "INT":
				case "MEDIUMINT":
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(1, 5),
						new WeightedListItem(2, 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(3, 25),
						new WeightedListItem(4, 10),
						new WeightedListItem(5, 15)
					}, 60));
					break;
				case "BIGINT":
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((long)1, 5),
						new WeightedListItem((long)2, 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((long)3, 25),
						new WeightedListItem((long)4, 10),
						new WeightedListItem((long)5, 15)
					}, 60));
					break;
				case "DECIMAL":
				case "NUMERIC":
					Decimal d1, d2, d3, d4, d5;
					// When precision equals scale, the column has no integer digits. Here
					// Decimal(lo, mid, hi, isNegative, scale) with scale 1 gives 1 × 10^-1 = 0.1,
					// so the values become 0.1 to 0.5. For example, DECIMAL(3,3) cannot store 1,
					// but it can store 0.1.
					if (columnType.Precision == columnType.Scale)
					{
						d1 = new Decimal(1, 0, 0, false, 1);
						d2 = new Decimal(2, 0, 0, false, 1);
						d3 = new Decimal(3, 0, 0, false, 1);
						d4 = new Decimal(4, 0, 0, false, 1);
						d5 = new Decimal(5, 0, 0, false, 1);
					}
					else
					{
						// Otherwise plain whole numbers 1 to 5 are used, converted implicitly to
						// decimal.
						d1 = 1;
						d2 = 2;
						d3 = 3;
						d4 = 4;
						d5 = 5;
					}

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(d1, 5),
						new WeightedListItem(d2, 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(d3, 25),
						new WeightedListItem(d4, 10),
						new WeightedListItem(d5, 15)
					}, 60));
					break;
				// FLOAT values are boxed as Single and DOUBLE values as Double, with the same
				// 40/60 group weights.
				case "FLOAT":
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((Single) 1, 5),
						new WeightedListItem((Single) 2, 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((Single) 3, 25),
						new WeightedListItem((Single) 4, 10),
						new WeightedListItem((Single) 5, 15)
					}, 60));
					break;
				case "DOUBLE":
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((Double) 1, 5),
						new WeightedListItem((Double) 2, 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem((Double) 3, 25),
						new WeightedListItem((Double) 4, 10),
						new WeightedListItem((Double) 5, 15)
					}, 60));
					break;
				case "TEXT":
				case "TINYTEXT":
				case "MEDIUMTEXT":
				case "LONGTEXT":
					// A text-named type that the helper reports as binary gets byte-array values
					// instead of strings. The break keeps it from also receiving the text values.
					if (Container.Resolve<IDgColumnTypeHelper>().IsBinary(columnType))
					{
						FillBinaryValues(result);
						break;
					}
					FillTextValues(result);
					break;
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "NVARCHAR":
					FillTextValues(result);
					break;
				case "TIME":
					// The temporal cases differ from the others: their second group has weight 5
					// and holds only two items, weighted 5 and 10.
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(new TimeSpan(0, 0, 1), 5),
						new WeightedListItem(new TimeSpan(7, 7, 7), 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(new TimeSpan(11, 11, 11), 5),
						new WeightedListItem(new TimeSpan(12, 12, 12), 10)					}, 5));
					break;
				case "DATE":
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(new DateTime(1970, 1, 1), 5),
						new WeightedListItem(new DateTime(1999, 1, 1), 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(new DateTime(2000, 1, 1), 5),
						new WeightedListItem(new DateTime(2007, 7, 7), 10)
					}, 5));
					break;
				case "DATETIME":
					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(new DateTime(1970, 1, 1, 0, 0, 1), 5),
						new WeightedListItem(new DateTime(1999, 1, 1, 0, 0, 1), 20),
					}, 40));

					result.Add(new WeightedListItem(new List<WeightedListItem>
					{
						new WeightedListItem(new DateTime(2000, 1, 1, 1, 1, 1), 5),
						new WeightedListItem(new DateTime(2007, 7, 7, 7, 7, 7), 10)
					}, 5));
					break;
				case "BINARY":
				case "VARBINARY":
				case "TINYBLOB":
				case "BLOB":
				case "MEDIUMBLOB":
				case "LONGBLOB":
					FillBinaryValues(result);
					break;
			}

			return result;
		}

		/// <summary>
		/// Appends the two standard string groups: "A" and "B" weighted 40, and "C", "D" and "E"
		/// weighted 60. The list is mutated in place.
		/// </summary>
		private void FillTextValues(List<WeightedListItem> values)
		{
			values.Add(new WeightedListItem(new List<WeightedListItem>
			{
				new WeightedListItem("A", 5),
				new WeightedListItem("B", 20),
			}, 40));

			values.Add(new WeightedListItem(new List<WeightedListItem>
			{
				new WeightedListItem("C", 25),
				new WeightedListItem("D", 10),
				new WeightedListItem("E", 15)
			}, 60));
		}

		/// <summary>
		/// Appends the same 40/60 group shape as the text values, but each item is a new
		/// single-byte array rather than a string.
		/// </summary>
		private void FillBinaryValues(List<WeightedListItem> values)
		{
			values.Add(new WeightedListItem(new List<WeightedListItem>
			{
				new WeightedListItem(new[] { (byte) 0x11 }, 5),
				new WeightedListItem(new[] { (byte) 0x22 }, 20)
			}, 40));

			values.Add(new WeightedListItem(new List<WeightedListItem>
			{
				new WeightedListItem(new[] { (byte) 0x33 }, 25),
				new WeightedListItem(new[] { (byte) 0x44 }, 10),
				new WeightedListItem(new[] { (byte) 0x55 }, 15)
			}, 60));
		}
	}
}
