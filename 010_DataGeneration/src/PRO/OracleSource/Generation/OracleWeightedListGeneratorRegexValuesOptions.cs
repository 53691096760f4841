/*
 * Supplies default regular-expression patterns, each with a weight, for an Oracle column, chosen
 * by matching the type name exactly against a string switch. The base options class gets its
 * defaults through the overridden method. Most branches add three patterns weighted 25, 15 and 10,
 * and a type name with no case yields an empty list.
 */
namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using Devart.Common;
	using Devart.SytaTor.DataGeneration.Generators.Oracle;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.Options;
	using Devart.Shell;

	[Serializable]
	public class OracleWeightedListGeneratorRegexValuesOptions : WeightedListGeneratorRegexValuesOptions
	{
		public OracleWeightedListGeneratorRegexValuesOptions()
		{
		}

		public OracleWeightedListGeneratorRegexValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
		}

		protected override IEnumerable<WeightedListItem> GetWeightedListRegexValuesDefaults(DgColumnType dbColumnType)
		{
			// Capacity 3 is only the starting size; the numeric branch can add six items, and the
			// list grows as needed.
			List<WeightedListItem> values = new List<WeightedListItem>(3);

			switch (dbColumnType.Name)
			{
				#region Numeric Data Types

				case "NUMBER":
				case "BINARY_FLOAT":
				case "BINARY_DOUBLE":
					{
						// Without a precision, only the three integer patterns below are added. A
						// missing scale counts as 0.
						if (dbColumnType.Precision.HasValue)
						{
							int scale = dbColumnType.Scale.HasValue ? dbColumnType.Scale.Value : 0;

							// Precision equal to scale, e.g. NUMBER(5,5), leaves no integer
							// digits. Only the three fraction patterns are added, and break leaves
							// the switch before the integer patterns.
							if (dbColumnType.Precision.Value == scale)
							{
								values.Add(new WeightedListItem("0.[0-4]+", 25));
								values.Add(new WeightedListItem("0.[5-7]+", 15));
								values.Add(new WeightedListItem("0.[8-9]+", 10));
								break;
							}
							else if (dbColumnType.Precision.Value > scale && scale > 0)
							{
								// With exactly one integer digit, e.g. NUMBER(3,2) where 3 - 2 =
								// 1, the one-digit patterns are added and control continues to the
								// integer patterns as well, giving six items. NUMBER(10,2) and
								// NUMBER(4) get only the integer patterns.
								if (dbColumnType.Precision.Value - scale == 1)
								{
									values.Add(new WeightedListItem("[0-4].[0-4]+", 25));
									values.Add(new WeightedListItem("[5-7].[5-7]+", 15));
									values.Add(new WeightedListItem("[8-9].[8-9]+", 10));
								}
							}
						}

						values.Add(new WeightedListItem("1[0-4]+", 25));
						values.Add(new WeightedListItem("2[5-7]+", 15));
						values.Add(new WeightedListItem("3[8-9]+", 10));
						break;
					}
				// FLOAT ignores precision and scale and always gets the same three digit patterns.
				case "FLOAT":
					{
						values.Add(new WeightedListItem("[0-4]+", 25));
						values.Add(new WeightedListItem("[5-7]+", 15));
						values.Add(new WeightedListItem("[8-9]+", 10));
						break;
					}

				#endregion

				#region String Data Types

				case "CLOB":
				case "NCLOB":
				case "LONG":
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "VARCHAR2":
				case "NVARCHAR2":
					{
						values.Add(new WeightedListItem("[a-z]+", 25));
						values.Add(new WeightedListItem("[A-Z]+", 15));
						values.Add(new WeightedListItem("[0-9]+", 10));
						break;
					}

				#endregion

				#region Date/Time Data Types

				case "DATE":
				case "TIMESTAMP":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
					{
						// The three patterns share the shape of the minute and second parts but
						// differ in their year, month and hour ranges, which spreads generated
						// values over different periods.
						values.Add(new WeightedListItem("(19|20)\\d\\d-([1-9]|1[0-2])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(0[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)", 25));
						values.Add(new WeightedListItem("20\\d\\d-([1-6])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(1[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)", 15));
						values.Add(new WeightedListItem("20\\d\\d-([7-9]|1[1-2])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(2[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)", 10));
						break;
					}

				case "TIMESTAMP WITH TIME ZONE":
					{
						// Each pattern appends an offset after the time: a negative one in the
						// first pattern and positive ones in the other two, with differing minute
						// parts.
						values.Add(new WeightedListItem("19\\d\\d-(\\D|1[0-2])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(0[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)  (-)(\\d:(00|30))", 25));
						values.Add(new WeightedListItem("20\\d\\d-([1-6])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(1[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)  (\\+)(\\d:(00))", 15));
						values.Add(new WeightedListItem("20\\d\\d-([7-9]|1[1-2])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(2[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)  (\\+)(\\d:(30))", 10));
						break;
					}

				case "INTERVAL DAY TO SECOND":
					{
						values.Add(new WeightedListItem("((\\b\\d)|(0[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)", 25));
						values.Add(new WeightedListItem("((\\b\\d)|(1[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)", 15));
						values.Add(new WeightedListItem("((\\b\\d)|(2[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)", 10));
						break;
					}

				case "INTERVAL YEAR TO MONTH":
					{
						// Each pattern yields a signed years-months text; the three differ only in
						// the year digits.
						values.Add(new WeightedListItem("[+-]\\d-(\\d|1[0-1])", 25));
						values.Add(new WeightedListItem("[+-]1\\d-(\\d|1[0-1])", 15));
						values.Add(new WeightedListItem("[+-]2\\d-(\\d|1[0-1])", 10));
						break;
					}

				#endregion

				#region Binary Data Types

				case "RAW":
				case "LONG RAW":
				case "BLOB":
					{
						// Binary patterns produce text prefixed with 0x, with the digits drawn
						// from a different range in each pattern.
						values.Add(new WeightedListItem("0x([1-3]{2})+", 25));
						values.Add(new WeightedListItem("0x([4-7]{2})+", 15));
						values.Add(new WeightedListItem("0x([8-9]{2})+", 10));
						break;
					}

					#endregion
			}

			// Empty when dbColumnType.Name matched no case.
			return values;
		}
	}
}
