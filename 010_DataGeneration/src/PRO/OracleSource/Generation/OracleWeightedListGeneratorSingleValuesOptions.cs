/*
 * Supplies default single values, each with a weight, for an Oracle column, keyed by the column
 * type name, and records the column's precision and scale when options are assigned. Each value
 * has the CLR type that fits its Oracle type: decimal, float, double, DateTime, DateTimeOffset,
 * TimeSpan, YMInterval, string or byte array. Two private helpers fill the string and binary sets
 * that several branches share. For CLOB, NCLOB and LONG, a column-type helper resolved from the
 * container chooses between those helpers. Unlisted type names give an empty list.
 */
namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
	using System;
	using System.Collections.Generic;

	using Devart.SytaTor.DataGeneration.Generators.Oracle;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.Options;
	using Devart.SytaTor.DataGeneration.Utils;
	using Devart.Shell;

	[Serializable]
	public class OracleWeightedListGeneratorSingleValuesOptions : WeightedListGeneratorSingleValuesOptions
	{
		public OracleWeightedListGeneratorSingleValuesOptions()
		{
		}

		public OracleWeightedListGeneratorSingleValuesOptions(IIocContainer container)
			: base(container)
		{
		}

		public OracleWeightedListGeneratorSingleValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
		}

		/// <summary>
		/// Stays 0 until Assign runs, and then holds the value read from the column data type.
		/// </summary>
		internal int PrecisionForTransform { get; private set; }

		internal int ScaleForTransform { get; private set; }

		public override void Assign(DgColumn column, DgSettings settings)
		{
			// The base assignment runs first; then precision and scale are read from
			// column.DataType and stored in the two properties.
			base.Assign(column, settings);

			int precision;
			int scale;

			column.DataType.GetPrecisionScale(out precision, out scale);

			this.PrecisionForTransform = precision;
			this.ScaleForTransform = scale;
		}

		protected override IEnumerable<WeightedListItem> GetWeightedListSingleValuesDefaults(DgColumnType dbColumnType)
		{
			List<WeightedListItem> values = new List<WeightedListItem>(3);

			switch (dbColumnType.Name)
			{
				#region Numeric Data Types

				case "NUMBER":
					{
						decimal value1 = 11;
						decimal value2 = 22;
						decimal value3 = 33;

						// Unlike the regex defaults, scale 0 qualifies here. NUMBER(1) gives 1 - 0
						// = 1 and gets 1, 2, 3. NUMBER(2,2) gets 0.1, 0.2, 0.3. NUMBER(10,2), or
						// no precision, keeps 11, 22, 33.
						if (dbColumnType.Precision != null)
						{
							int scale = dbColumnType.Scale != null ? dbColumnType.Scale.Value : 0;

							if (dbColumnType.Precision.Value == scale)
							{
								value1 = 0.1M;
								value2 = 0.2M;
								value3 = 0.3M;
							}
							else if (dbColumnType.Precision.Value > scale)
							{
								if (dbColumnType.Precision.Value - scale == 1)
								{
									value1 = 1;
									value2 = 2;
									value3 = 3;
								}
							}
						}

						values.Add(new WeightedListItem(value1, 25));
						values.Add(new WeightedListItem(value2, 15));
						values.Add(new WeightedListItem(value3, 10));
						break;
					}
				case "FLOAT":
					{
						// FLOAT uses decimal values whatever its precision, while BINARY_FLOAT and
						// BINARY_DOUBLE use float and double literals so that the value type
						// matches the column.
						values.Add(new WeightedListItem(1M, 25));
						values.Add(new WeightedListItem(2M, 15));
						values.Add(new WeightedListItem(3M, 10));
						break;
					}
				case "BINARY_FLOAT":
					{
						values.Add(new WeightedListItem(11f, 25));
						values.Add(new WeightedListItem(22f, 15));
						values.Add(new WeightedListItem(33f, 10));
						break;
					}
				case "BINARY_DOUBLE":
					{
						values.Add(new WeightedListItem(11d, 25));
						values.Add(new WeightedListItem(22d, 15));
						values.Add(new WeightedListItem(33d, 10));
						break;
					}

				#endregion

				#region String Data Types

				case "CLOB":
				case "NCLOB":
				case "LONG":
					{
						// The helper decides whether these types hold binary or text data. This
						// requires Container to provide an IDgColumnTypeHelper.
						if (this.Container.Resolve<IDgColumnTypeHelper>().IsBinary(dbColumnType))
						{
							this.FillBinaryValues(values);
						}
						else
						{
							this.FillStringValues(values);
						}

						break;
					}
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "VARCHAR2":
				case "NVARCHAR2":
					{
						this.FillStringValues(values);
						break;
					}

				#endregion

				#region Date/Time Data Types

				case "DATE":
				case "TIMESTAMP":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
					{
						values.Add(new WeightedListItem(new DateTime(1970, 1, 1, 0, 0, 1), 25));
						values.Add(new WeightedListItem(new DateTime(2007, 7, 7, 7, 7, 7), 15));
						values.Add(new WeightedListItem(new DateTime(2011, 11, 11, 11, 11, 11), 10));
						break;
					}

				case "TIMESTAMP WITH TIME ZONE":
					{
						// The offsets are zero, minus five hours and plus eleven hours, so the
						// defaults carry three different offsets.
						values.Add(new WeightedListItem(new DateTimeOffset(1970, 1, 1, 0, 0, 1, new TimeSpan(0, 0, 0)), 25));
						values.Add(new WeightedListItem(new DateTimeOffset(2007, 7, 7, 7, 7, 7, new TimeSpan(-5, 0, 0)), 15));
						values.Add(new WeightedListItem(new DateTimeOffset(2011, 11, 11, 11, 11, 11, new TimeSpan(11, 0, 0)), 10));
						break;
					}

				case "INTERVAL DAY TO SECOND":
					{
						// The first two constructors take days, hours, minutes and seconds. The
						// third takes hours, minutes and seconds, so it is 11:11:11 with no days.
						values.Add(new WeightedListItem(new TimeSpan(0, 0, 0, 1), 25));
						values.Add(new WeightedListItem(new TimeSpan(0, 7, 7, 7), 15));
						values.Add(new WeightedListItem(new TimeSpan(11, 11, 11), 10));
						break;
					}

				case "INTERVAL YEAR TO MONTH":
					{
						// This type gets four items weighted 5, 20, 5 and 10, a total of 40 rather
						// than the 50 used elsewhere.
						values.Add(new WeightedListItem(new YMInterval(2, 5), 5));
						values.Add(new WeightedListItem(new YMInterval(7, 7), 20));
						values.Add(new WeightedListItem(new YMInterval(-2, 11), 5));
						values.Add(new WeightedListItem(new YMInterval(4, 8), 10));
						break;
					}

				#endregion

				#region Binary Data Types

				case "RAW":
				case "LONG RAW":
				case "BLOB":
					{
						this.FillBinaryValues(values);
						break;
					}

					#endregion

				#region Other Data Types

				case "XMLTYPE":
					{
						// XML values are given as plain strings holding small elements.
						values.Add(new WeightedListItem("<str_xml>1</str_xml>", 25));
						values.Add(new WeightedListItem("<str_xml>2</str_xml>", 15));
						values.Add(new WeightedListItem("<str_xml>3</str_xml>", 10));

						break;
					}

					#endregion
			}

			return values;
		}

		/// <summary>
		/// Adds three one-letter strings weighted 25, 15 and 10. It serves the character types, and
		/// CLOB, NCLOB and LONG when the helper reports them as not binary.
		/// </summary>
		private void FillStringValues(List<WeightedListItem> values)
		{
			values.Add(new WeightedListItem("A", 25));
			values.Add(new WeightedListItem("B", 15));
			values.Add(new WeightedListItem("C", 10));
		}

		/// <summary>
		/// Each item gets its own new single-byte array, so no two items share a buffer.
		/// </summary>
		private void FillBinaryValues(List<WeightedListItem> values)
		{
			values.Add(new WeightedListItem(new byte[] { 0x11 }, 25));
			values.Add(new WeightedListItem(new byte[] { 0x22 }, 15));
			values.Add(new WeightedListItem(new byte[] { 0x33 }, 10));
		}
	}
}
