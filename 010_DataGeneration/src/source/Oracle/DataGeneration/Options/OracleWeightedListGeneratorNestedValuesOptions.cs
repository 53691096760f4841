/*
 * Builds default nested weighted-value lists for Oracle columns and records the column's precision
 * and scale. GetWeightedListNestedValuesDefaults switches on the column type name and returns
 * outer WeightedListItem entries. Each entry wraps an inner list of sample values with their own
 * weights. The .NET value type follows the Oracle type: decimal, float, double, string, TimeSpan,
 * DateTime, DateTimeOffset, YMInterval or byte array. Assign runs the base assignment, then stores
 * the precision and scale that PrecisionScaleHelper derives into two internal properties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.Oracle;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
	[Serializable]
	public class OracleWeightedListGeneratorNestedValuesOptions: WeightedListGeneratorNestedValuesOptions
	{
		/// <summary>
		/// Creates options with no column bound; nothing is set here, so PrecisionForTransform and
		/// ScaleForTransform stay 0 until Assign runs.
		/// </summary>
		public OracleWeightedListGeneratorNestedValuesOptions()
		{
		}

		/// <summary>
		/// Passes column and settings to the base constructor; this constructor sets neither
		/// precision nor scale property itself.
		/// </summary>
		public OracleWeightedListGeneratorNestedValuesOptions(DgColumn column, DgSettings settings) : base(column, settings)
		{
		}

		/// <summary>
		/// Filled from PrecisionScaleHelper in Assign and writable only inside this class;
		/// ScaleForTransform below follows the same rule.
		/// </summary>
		internal int PrecisionForTransform { get; private set; }
		internal int ScaleForTransform { get; private set; }

		/// <summary>
		/// The switch compares columnType.Name against exact, case-sensitive strings, so a type
		/// name with no matching case returns an empty list. Every matching case adds exactly two
		/// outer items, each built from an inner list of values and an outer weight.
		/// </summary>
		protected override IEnumerable<WeightedListItem> GetWeightedListNestedValuesDefaults(DgColumnType columnType)
		{
			Container.Resolve<IDgColumnTypeHelper>();
			// Capacity 2 matches the two outer items each case adds.
			List < WeightedListItem > result = new List<WeightedListItem>(2);
			switch (columnType.Name)
			{
				// NUMBER and FLOAT share decimal values 1 to 5, split into a two-value group and a
				// three-value group.
				case "NUMBER":
				case "FLOAT":
				{
					decimal minVal = decimal.One;
					decimal maxVal = 2m;

					decimal minVal2 = 3m;
					decimal mivVal22 = 4m;
					decimal maxVal2 = 5m;

					const byte scale = 1;

					// Numbers like reals or doubles should be changed
					if (columnType.Precision.HasValue && columnType.Precision == columnType.Scale)
					{
						// Runs when precision equals scale, so every digit lies after the decimal
						// point, as in NUMBER(3,3). Each value is divided by 10 to the power scale
						// (here 1), so 1 becomes 0.1, 4 becomes 0.4 and 5 becomes 0.5. Math.Pow
						// returns a double, which is cast to decimal before dividing.
						minVal = minVal / (decimal)Math.Pow(10, scale);
						maxVal = maxVal / (decimal)Math.Pow(10, scale);
						minVal2 = minVal2 / (decimal)Math.Pow(10, scale);
						mivVal22 = mivVal22 / (decimal)Math.Pow(10, scale);
						maxVal2 = maxVal2 / (decimal)Math.Pow(10, scale);
					}

					// Inner weights 5 and 20 sum to 25; the whole group carries outer weight 40.
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(minVal, 5),
							new WeightedListItem(maxVal, 20)
						},
						40));

					// Three inner weights 25, 10 and 15 sum to 50; the outer weights 40 and 60 of
					// the two groups sum to 100.
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(minVal2, 25),
							new WeightedListItem(mivVal22, 10),
							new WeightedListItem(maxVal2, 15)
						},
						60));

					break;
				}

				// Same 1 to 5 pattern and weights, written as float literals so the values are
				// single precision.
				case "BINARY_FLOAT":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(1f, 5),
							new WeightedListItem(2f, 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(3f, 25),
							new WeightedListItem(4f, 10),
							new WeightedListItem(5f, 15)
						},
						60));

					break;
				}

				// Same pattern again as double literals.
				case "BINARY_DOUBLE":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(1d, 5),
							new WeightedListItem(2d, 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(3d, 25),
							new WeightedListItem(4d, 10),
							new WeightedListItem(5d, 15)
						},
						60));

					break;
				}

				// Every character and large-text type listed here gets the letters A to E as
				// strings.
				case "CLOB":
				case "NCLOB":
				case "LONG":
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "VARCHAR2":
				case "NVARCHAR2":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem("A", 5),
							new WeightedListItem("B", 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem("C", 25),
							new WeightedListItem("D", 10),
							new WeightedListItem("E", 15)
						},
						60));

					break;
				}

				// TimeSpan values; unlike the numeric cases, the second group holds two values and
				// has outer weight 5.
				case "time":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new TimeSpan(0, 0, 1), 5),
							new WeightedListItem(new TimeSpan(7, 7, 7), 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new TimeSpan(11, 11, 11), 5),
							new WeightedListItem(new TimeSpan(12, 12, 12), 10)
						},
						5));
					break;
				}

				// Types without a stored offset receive plain DateTime values.
				case "DATE":
				case "TIMESTAMP":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new DateTime(1970, 1, 1, 0, 0, 1), 5),
							new WeightedListItem(new DateTime(1999, 1, 1, 0, 0, 1), 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new DateTime(2000, 1, 1, 1, 1, 1), 5),
							new WeightedListItem(new DateTime(2007, 7, 7, 7, 7, 7), 10)
						},
						5));
					break;
				}

				// DateTimeOffset keeps an explicit offset with each value: 0, 1, 7 and 11 hours.
				case "TIMESTAMP WITH TIME ZONE":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new DateTimeOffset(new DateTime(1970, 1, 1, 0, 0, 1), new TimeSpan(0, 0, 0, 0)), 25), // Zero offset
							new WeightedListItem(new DateTimeOffset(new DateTime(1999, 1, 1, 0, 0, 1), new TimeSpan(1, 0, 0)), 15) // Positive offset
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new DateTimeOffset(new DateTime(2007, 7, 7, 7, 7, 7), new TimeSpan(7, 0, 0)), 5), // Positive offset
							new WeightedListItem(new DateTimeOffset(new DateTime(2011, 11, 11, 11, 11, 11), new TimeSpan(11, 0, 0)), 20) // Positive offset
						},
						5));
					
					break;
				}

				// Day-to-second intervals map to TimeSpan and use the same values and weights as
				// the "time" case.
				case "INTERVAL DAY TO SECOND":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new TimeSpan(0, 0, 1), 5),
							new WeightedListItem(new TimeSpan(7, 7, 7), 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new TimeSpan(11, 11, 11), 5),
							new WeightedListItem(new TimeSpan(12, 12, 12), 10)
						},
						5));
					break;
				}

				// YMInterval values built from two integers, including a negative first argument
				// in (-2, 11).
				case "INTERVAL YEAR TO MONTH":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new YMInterval(2, 5), 5),
							new WeightedListItem(new YMInterval(7, 7), 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new YMInterval(-2, 11), 5),
							new WeightedListItem(new YMInterval(4, 8), 10)
						},
						5));

					break;
				}

				// The binary types get one-byte arrays as values, with the same weights as the
				// numeric cases.
				case "RAW":
				case "LONG RAW":
				case "BLOB":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new byte[] { 17 }, 5),
							new WeightedListItem(new byte[] { 34 }, 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem(new byte[] { 51 }, 25),
							new WeightedListItem(new byte[] { 68 }, 10),
							new WeightedListItem(new byte[] { 85 }, 15)
						},
						60));

					break;
				}

				// XMLTYPE receives small XML fragments as strings, numbered 1 to 5.
				case "XMLTYPE":
				{
					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem("<str_xml>1</str_xml>", 5),
							new WeightedListItem("<str_xml>2</str_xml>", 20)
						},
						40));

					result.Add(new WeightedListItem(
						new List<WeightedListItem>
						{
							new WeightedListItem("<str_xml>3</str_xml>", 25),
							new WeightedListItem("<str_xml>4</str_xml>", 10),
							new WeightedListItem("<str_xml>5</str_xml>", 15)
						},
						60));

					break;
				}
			}

			// Holds two outer items for a matched type name and nothing otherwise.
			return result;
		}

		/// <summary>
		/// Binds the options to a column and captures that column's precision and scale for later
		/// use in this assembly.
		/// </summary>
		public override void Assign(DgColumn column, DgSettings settings)
		{
			// The base assignment runs before precision and scale are read from column.DataType.
			base.Assign(column, settings);

			int precision, scale;
			// The helper fills both out values from the column's data type; they are copied to the
			// properties unchanged.
			PrecisionScaleHelper.GetPrecisionScale(column.DataType, out precision, out scale);
			PrecisionForTransform = precision;
			ScaleForTransform = scale;
		}
	}
}
