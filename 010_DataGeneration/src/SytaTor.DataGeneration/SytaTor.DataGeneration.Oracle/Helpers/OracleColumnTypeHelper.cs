/*
 * Supplies the data generator with facts about Oracle column types: value ranges, step sizes,
 * digits after the point, preferred sizes, display masks, default-value text and the arithmetic
 * helper for each type. The range, increment, precision and size methods switch on the type name
 * as a string. The category checks go through Native, which uses the column's attached
 * OracleColumnType or builds one from its name, length, precision and scale. GetDataAlgebra and
 * GetColumnTypeMask are built on those checks, and the first check that matches decides the
 * result. GetMaxValueInDbForColumn is the only member that queries the database.
 */
using System;
using System.Text;

using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Utils;
using Devart.Shell.Common;

using YMInterval = Devart.SytaTor.DataGeneration.Generators.Oracle.YMInterval;

namespace Devart.SytaTor.DataGeneration.Oracle
{
	internal class OracleDgColumnTypeHelper : IDgColumnTypeHelper
	{
		public ValueDistributionMode CheckDefaultValueDistributionMode(DgColumnType c, ValueDistributionMode s)
		{
			return s;
		}

		public string GetTypeString(DgColumnType c)
		{
			// The type is made from the name alone, so length, precision and scale must be copied
			// in before it is formatted.
			OracleColumnType type = (OracleColumnType)c.Name;
			type.Length = c.Length;
			type.Precision = c.Precision;
			type.Scale = c.Scale;
			return type.GetTypeString();
		}

		public Tuple<object, object> GetMinMaxValues(DgColumnType c)
		{
			switch (c.Name)
			{
				case "BINARY_DOUBLE":
					{
						// This range is not the full binary double range. It is the decimal range
						// MathHelper gives for 12 digits with 2 decimals, converted to double.
						double min = Convert.ToDouble(MathHelper.GetMinDecimal(false, 12, 2));
						double max = Convert.ToDouble(MathHelper.GetMaxDecimal(12, 2));
						return new Tuple<object, object>(min, max);
					}

				case "BINARY_FLOAT":
					{
						float min = Convert.ToSingle(MathHelper.GetMinDecimal(false, 7, 0));
						float max = Convert.ToSingle(MathHelper.GetMaxDecimal(7, 0));
						return new Tuple<object, object>(min, max);
					}

				case "DECIMAL":
				case "FLOAT":
				case "INTEGER":
				case "NUMBER":
					{
						decimal min;
						decimal max;
						WorkWithDecimalType.GetMinMaxValues(c, out min, out max);
						return new Tuple<object, object>(min, max);
					}

				case "INTERVAL YEAR TO MONTH":
					{
						// A missing precision becomes 0, so years = 10^0 - 1 = 0 and the range
						// shrinks to plus or minus 11 months. With precision 2 the range is -99
						// years -11 months to 99 years 11 months, and no cap applies.
						int precision = c.Precision ?? 0;
						int years = GetMaxByDigits(precision, precision);
						var min = new YMInterval(-years, -11);
						var max = new YMInterval(years, 11);
						return new Tuple<object, object>(min, max);
					}

				case "DATE":
					return new Tuple<object, object>(new DateTime(1, 1, 1), new DateTime(9999, 12, 31));

				case "INTERVAL DAY TO SECOND":
					{
						// Missing precision and scale default to 2 and 3. Precision 2 gives 99
						// days; scale 3 gives 999 ms; scale 6 is capped at 3 digits, so it also
						// gives 999 ms. The negative parts add up, so min is exactly -(max).
						int precision = c.Precision ?? 2;
						int scale = c.Scale ?? 3;
						int days = GetMaxByDigits(precision, 7);
						int milliseconds = GetMaxByDigits(scale, 3);
						var min = new TimeSpan(-days, -23, -59, -59, -milliseconds);
						var max = new TimeSpan(days, 23, 59, 59, milliseconds);
						return new Tuple<object, object>(min, max);
					}

				case "TIMESTAMP":
				case "TIMESTAMP WITH TIME ZONE":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
					{
						var min = new DateTime(1, 1, 1);
						int scale = c.Scale ?? 3;
						// The millisecond part is 10^scale - 1 with scale capped at 3. Scale 1
						// gives 9 ms, so max is 23:59:59.009.
						var max = new DateTime(9999, 12, 31, 23, 59, 59, GetMaxByDigits(scale, 3));
						return new Tuple<object, object>(min, max);
					}

				default:
					return new Tuple<object, object>(null, null);
			}
		}

		public object GetIncrement(DgColumnType c)
		{
			switch (c.Name)
			{
				case "BINARY_DOUBLE":
					return 0.00001;

				case "BINARY_FLOAT":
					return 0.01f;

				case "DECIMAL":
				case "FLOAT":
				case "INTEGER":
				case "NUMBER":
					// The step starts from 1 and is passed through WorkWithDecimalType so it fits
					// the column's precision and scale.
					return WorkWithDecimalType.CorrectValueForType(decimal.One, c);

				case "INTERVAL YEAR TO MONTH":
					return new YMInterval(0, 1);

				case "DATE":
					return new TimeSpan(1, 0, 0, 0);

				case "INTERVAL DAY TO SECOND":
				case "TIMESTAMP":
				case "TIMESTAMP WITH TIME ZONE":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
					// Scale 0 gives 1 s, 1 gives 100 ms and 2 gives 10 ms. Scale 3 or more, or a
					// null scale, falls to 1 ms.
					switch (c.Scale)
					{
						case 0:
							return new TimeSpan(0, 0, 0, 1, 0);
						case 1:
							return new TimeSpan(0, 0, 0, 0, 100);
						case 2:
							return new TimeSpan(0, 0, 0, 0, 10);
						default:
							return new TimeSpan(0, 0, 0, 0, 1);
					}

				default:
					// Unknown types throw here. GetMinMaxValues instead returns a pair of nulls
					// for them.
					throw new Exception(string.Format("not implemented increment for type {0}", c.Name));
			}
		}

		public int GetPrecision(DgColumnType c)
		{
			switch (c.Name)
			{
				case "BINARY_DOUBLE":
					return 5;

				case "BINARY_FLOAT":
					return 2;

				case "DECIMAL":
				case "FLOAT":
				case "INTEGER":
				case "NUMBER":
					{
						var scale = c.Scale ?? 0;
						// A null, zero or negative scale means no digits after the point.
						return scale <= 0 ? 0 : c.Scale.Value;
					}

				case "INTERVAL YEAR TO MONTH":
				case "DATE":
					return 0;

				case "INTERVAL DAY TO SECOND":
					{
						int precision = c.Precision ?? 2;
						int scale = c.Scale ?? 3;
						// Builds the same maximum as GetMinMaxValues, so the reported precision
						// matches the generated range.
						var max = new TimeSpan(GetMaxByDigits(precision, 7), 23, 59, 59, GetMaxByDigits(scale, 3));
						return MathHelper.GetPrecisionAfterFloatPoint(max);
					}

				case "TIMESTAMP":
				case "TIMESTAMP WITH TIME ZONE":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
					{
						int scale = c.Scale ?? 3;
						var max = new DateTime(9999, 12, 31, 23, 59, 59, GetMaxByDigits(scale, 3));
						return MathHelper.GetPrecisionAfterFloatPoint(max);
					}

				default:
					return 0;
			}
		}

		public int GetPreferredMaxSize(DgColumnType c)
		{
			switch (c.Name)
			{
				case "BINARY_DOUBLE":
					return 15;

				case "BINARY_FLOAT":
					return 12;

				case "DECIMAL":
				case "FLOAT":
				case "INTEGER":
				case "NUMBER":
					return 31;

				case "BFILE":
				case "BLOB":
				case "CHAR":
				case "CLOB":
				case "LONG":
				case "LONG RAW":
				case "NCHAR":
				case "NCLOB":
				case "NVARCHAR2":
				case "RAW":
				case "VARCHAR":
				case "VARCHAR2":
				case "XMLTYPE":
					// A length of 0 counts as unset, so these types then report -1, the same as
					// types with no preferred size.
					var maxValue = c.Length == 0 ? default(int?) : c.Length;
					return maxValue ?? -1;

				default:
					return -1;
			}
		}

		public string GetColumnDefaultValue(DgColumn c)
		{
			if (string.IsNullOrEmpty(c.DefaultValue))
			{
				return null;
			}

			string strValue = c.DefaultValue;
			// Strips one pair of outer parentheses, e.g. "('abc')" becomes "'abc'".
			if (strValue.Length > 2 && strValue[0] == '(' && strValue[strValue.Length - 1] == ')')
			{
				strValue = strValue.Substring(1, strValue.Length - 2);
			}

			// && binds tighter than ||, so the length test applies only to string types. Date
			// types always enter, but the inner test still needs more than two characters, so "''"
			// is returned unchanged while "'abc'" becomes "abc".
			if (strValue.Length > 2 && IsString(c.DataType) || IsDateTimeOffset(c.DataType) || IsDateTime(c.DataType))
			{
				if (strValue.Length > 2 && strValue[0] == '\'' && strValue[strValue.Length - 1] == '\'')
				{
					return strValue.Substring(1, strValue.Length - 2);
				}
			}

			return strValue;
		}

		public bool IsEmptyStringSupported(DgColumnType c)
		{
			return false;
		}

		private static OracleColumnType Native(DgColumnType c)
		{
			// An attached OracleColumnType is preferred. Otherwise a new one is built from the
			// column's name, length, precision and scale.
			return c.NativeType as OracleColumnType ?? new OracleColumnType(c.Name) { Length = c.Length, Precision = c.Precision, Scale = c.Scale };
		}

		public bool IsInteger(DgColumnType c)
		{
			return Native(c).IsInteger;
		}

		public bool IsFloat(DgColumnType c)
		{
			return Native(c).IsFloat;
		}

		public bool IsNumeric(DgColumnType c)
		{
			// Float types count as numeric here even if the native type does not mark them
			// numeric.
			return Native(c).IsNumeric || Native(c).IsFloat;
		}

		public bool IsDateTimeOffset(DgColumnType c)
		{
			return Native(c).IsDateTimeOffset ;
		}

		public bool IsDateTime(DgColumnType c)
		{
			return Native(c).IsDateTime ;
		}

		public bool IsString(DgColumnType c)
		{
			return Native(c).IsString;
		}

		public bool IsText(DgColumnType c)
		{
			return Native(c).IsText;
		}

		public bool IsBinary(DgColumnType c)
		{
			return Native(c).IsBinary;
		}

		public bool IsBlob(DgColumnType c)
		{
			return Native(c).IsBlob;
		}

		public bool IsTimeSpan(DgColumnType c)
		{
			return Native(c).IsTimeSpan;
		}

		public bool IsUnsigned(DgColumnType c)
		{
			return false;
		}

		public bool IsLogical(DgColumnType c)
		{
			return Native(c).IsLogical;
		}

		public bool IsXml(DgColumnType c)
		{
			return false;
		}

		public System.Collections.Generic.IEnumerable<string> GetCustomItems(DgColumnType c)
		{
			return new string[0];
		}

		public bool IsKnownType(DgColumnType c)
		{
			return Native(c).IsKnownType;
		}

		private int GetMaxByDigits(int digits, int maxDigits)
		{
			// Returns the largest number with the given digit count, capped at maxDigits: (2, 7)
			// gives 99, (9, 7) gives 9999999, (0, n) gives 0.
			int num = digits <= maxDigits ? digits : maxDigits;
			return (int)Math.Pow(10.0, num) - 1;
		}

		public IDgDataAlgebra GetDataAlgebra(DgColumnType c)
		{
			// The order matters because the first matching category wins: numeric, then date-time
			// offset, then date-time, then interval.
			if (IsInteger(c) || IsNumeric(c) || IsFloat(c))
			{
				return new NumericDataAlgebra();
			}

			if (IsDateTimeOffset(c))
			{
				return new DateTimeOffsetDataAlgebra();
			}

			if (IsDateTime(c))
			{
				return new DateTimeDataAlgebra();
			}

			if (IsTimeSpan(c))
			{
				// Year-to-month values are YMInterval, not TimeSpan, so they need their own
				// algebra.
				if (c.Name.Equals("INTERVAL YEAR TO MONTH"))
				{
					return new YMIntervalDataAlgebra();
				}
				else
				{
					return new TimeSpanDataAlgebra();
				}
			}

			// Types outside these categories, such as strings, have no algebra.
			return null;
		}

		public string GetColumnTypeMask(DgColumnType c)
		{
			if (IsInteger(c))
			{
				return string.Empty;
			}

			if (IsFloat(c) || IsNumeric(c))
			{
				// If precision or scale is missing or -1, the general "G" format is used.
				if (c.Scale == null || c.Scale == -1 || c.Precision == null || c.Precision == -1)
				{
					return "G";
				}

				// A non-positive scale, or a scale above the precision, gives only integer digits:
				// precision 5 gives "#####".
				if (c.Scale <= 0 || c.Scale > c.Precision)
				{
					return new string('#', c.Precision.Value);
				}

				var maskBuilder = new StringBuilder();

				// Precision 5 with scale 2 gives "###.##". Precision 2 with scale 2 has no integer
				// digits, so a leading 0 is used: "0.##".
				var digitsInteger = c.Precision.Value - c.Scale.Value;
				if (digitsInteger == 0)
				{
					maskBuilder.Append('0');
				}
				else
				{
					maskBuilder.Append('#', digitsInteger);
				}

				return maskBuilder.Append('.')
					.Append('#', c.Scale.Value).ToString();
			}

			if (IsDateTimeOffset(c))
			{
				return "dd/MM/yyyy HH:mm:ss.fff";
			}

			if (IsDateTime(c))
			{
				// Names are compared ignoring case, so Oracle's "DATE" gets the short date pattern
				// "d".
				if (string.Equals(c.Name, "date", StringComparison.OrdinalIgnoreCase))
				{
					return "d";
				}
				else if (string.Equals(c.Name, "time", StringComparison.OrdinalIgnoreCase))
				{
					return "hh\\:mm\\:ss";
				}
				else if (string.Equals(c.Name, "smalldatetime", StringComparison.OrdinalIgnoreCase))
				{
					return "dd/MM/yyyy HH:mm";
				}
				else
				{
					return "dd/MM/yyyy HH:mm:ss";
				}
			}

			return string.Empty;
		}

		public object GetMaxValueInDbForColumn(DgColumn c, DgSettings s)
		{
			string databaseName = (string)s.DatabaseName;
			// NVL turns a NULL maximum, as from an empty table, into 0. Column and table names are
			// joined into the SQL as given.
			string cmdText = " SELECT NVL(MAX(" + c.FullName + "), 0) AS MAX_VAL \r\n                FROM " + c.Table.FullName;
			IDataConnectionSupport connectionSupport = s.ConnectionSupport;
			// If the query throws, the exception is only traced and DBNull.Value is returned.
			object result = DBNull.Value;
			try
			{
				result = QueryHelper.ExecuteScalar(connectionSupport, cmdText, databaseName);
			}
			catch (Exception e)
			{
				Tracer.WriteException(e);
			}

			return result;
		}
	}
}
