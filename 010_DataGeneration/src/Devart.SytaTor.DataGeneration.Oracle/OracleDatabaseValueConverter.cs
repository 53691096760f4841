/*
 * Turns raw values for Oracle columns into .NET or Oracle provider values, using the column type's
 * name to pick a converter from one of two lookup tables that the constructor fills. Convert uses
 * only the plain table, which yields .NET types such as decimal, string, DateTime, TimeSpan and
 * byte arrays. ConvertToProdiderType checks the provider table first and falls back to the plain
 * table. Most provider converters run the matching plain converter and wrap its result in an
 * Oracle struct. Null and DBNull inputs pass through unchanged as a success, while a failed
 * conversion returns false with a null result.
 */
using Devart.Data.Oracle;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.DataGeneration.Oracle
{
	internal partial class OracleDatabaseValueConverter : IDgDatabaseValueConverter
	{
		/// <summary>
		/// Fallback cultures for date parsing, tried in this order after the current culture fails.
		/// Names not found among the installed cultures are dropped, so the array can be shorter on
		/// some machines.
		/// </summary>
		private static CultureInfo[] parseCultures = new string[]
		{
			"uk-UA",
			"en",
			"en-CA",
			"en-AU",
			"ar-SA",
			"nl",
			"zh-CN",
			"he-IL",
			"tr-TR",
			"ja",
			"prs",
			"es-AR"
		}.Where(name => CultureInfo.GetCultures(CultureTypes.AllCultures).Any(culture => culture.Name == name)).Select(name => new CultureInfo(name)).ToArray();

		/// <summary>
		/// Shared shape of every converter: return true and set the result on success, or return
		/// false with a null result.
		/// </summary>
		private delegate bool ValueConverter(DgColumnType columnType, object value, out object result);

		/// <summary>
		/// Maps an upper-case Oracle type name to a converter that yields plain .NET values; the
		/// lookup is case-sensitive.
		/// </summary>
		private Dictionary<string, ValueConverter> converters;

		/// <summary>
		/// Provider-type converters keyed the same way; a name missing here is looked up in the
		/// plain table instead.
		/// </summary>
		private Dictionary<string, ValueConverter> providerConverters;

		/// <summary>
		/// Column-type helper, used only to decide whether binary values may be truncated.
		/// </summary>
		private IIocDependency<IDgColumnTypeHelper> columnTypeHelper;

		public OracleDatabaseValueConverter(IIocContainer c)
		{
			this.columnTypeHelper = c.CreateDependency<IDgColumnTypeHelper>();
			this.converters = new Dictionary<string, ValueConverter>();
			this.providerConverters = new Dictionary<string, ValueConverter>();
			// NUMBER and FLOAT both map to decimal, while BINARY_FLOAT and BINARY_DOUBLE map to
			// float and double.
			this.converters.Add("NUMBER", new ValueConverter(this.ConvertToDecimal));
			this.converters.Add("FLOAT", new ValueConverter(this.ConvertToDecimal));
			this.converters.Add("BINARY_FLOAT", new ValueConverter(this.ConvertToFloat));
			this.converters.Add("BINARY_DOUBLE", new ValueConverter(this.ConvertToDouble));
			this.converters.Add("NVARCHAR2", new ValueConverter(this.ConvertToString));
			this.converters.Add("NCHAR", new ValueConverter(this.ConvertToString));
			this.converters.Add("VARCHAR", new ValueConverter(this.ConvertToString));
			this.converters.Add("VARCHAR2", new ValueConverter(this.ConvertToString));
			this.converters.Add("CHAR", new ValueConverter(this.ConvertToString));
			this.converters.Add("CLOB", new ValueConverter(this.ConvertToString));
			this.converters.Add("NCLOB", new ValueConverter(this.ConvertToString));
			this.converters.Add("LONG", new ValueConverter(this.ConvertToString));
			this.converters.Add("XMLTYPE", new ValueConverter(this.ConvertToString));
			this.converters.Add("DATE", new ValueConverter(this.ConvertToDateTime));
			this.converters.Add("TIMESTAMP", new ValueConverter(this.ConvertToTimeStamp));
			this.converters.Add("TIMESTAMP WITH LOCAL TIME ZONE", new ValueConverter(this.ConvertToTimeStamp));
			this.converters.Add("TIMESTAMP WITH TIME ZONE", new ValueConverter(this.ConvertToTimeStamp));
			this.converters.Add("INTERVAL DAY TO SECOND", new ValueConverter(this.ConvertToTimeSpan));
			this.converters.Add("INTERVAL YEAR TO MONTH", new ValueConverter(this.ConvertToYMInterval));
			this.converters.Add("BLOB", new ValueConverter(this.ConvertToBinary));
			this.converters.Add("RAW", new ValueConverter(this.ConvertToBinary));
			this.converters.Add("LONG RAW", new ValueConverter(this.ConvertToBinary));
			// BINARY_FLOAT, BINARY_DOUBLE and the binary types have no entry here, so the provider
			// path handles them with the plain converters.
			this.providerConverters.Add("NUMBER", new ValueConverter(this.ConvertToOracleNumber));
			this.providerConverters.Add("FLOAT", new ValueConverter(this.ConvertToOracleNumber));
			this.providerConverters.Add("NVARCHAR2", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("NCHAR", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("VARCHAR", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("VARCHAR2", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("CHAR", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("CLOB", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("NCLOB", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("LONG", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("XMLTYPE", new ValueConverter(this.ConvertToOracleString));
			this.providerConverters.Add("DATE", new ValueConverter(this.ConvertToOracleDate));
			this.providerConverters.Add("TIMESTAMP", new ValueConverter(this.ConvertToOracleTimeStamp));
			this.providerConverters.Add("TIMESTAMP WITH LOCAL TIME ZONE", new ValueConverter(this.ConvertToOracleTimeStamp));
			this.providerConverters.Add("TIMESTAMP WITH TIME ZONE", new ValueConverter(this.ConvertToOracleTimeStamp));
			this.providerConverters.Add("INTERVAL DAY TO SECOND", new ValueConverter(this.ConvertToOracleIntervalDS));
			this.providerConverters.Add("INTERVAL YEAR TO MONTH", new ValueConverter(this.ConvertToOracleIntervalYM));
		}

		/// <summary>
		/// Provider-side counterpart of Convert, with the same null and failure handling but a
		/// two-table lookup.
		/// </summary>
		public bool ConvertToProdiderType(DgColumnType c, object s, out object t)
		{
			Guard.ArgumentNotNull(c, "columnType");
			ValueConverter converter;
			bool result;
			if (s != null && !System.Convert.IsDBNull(s))
			{
				// For example, NUMBER resolves to ConvertToOracleNumber, and RAW falls through to
				// ConvertToBinary.
				if (this.providerConverters.TryGetValue(c.Name, out converter) || this.converters.TryGetValue(c.Name, out converter))
				{
					try
					{
						result = converter(c, s, out t);
					}
					catch (InvalidCastException)
					{
						t = null;
						result = false;
					}
					catch (FormatException)
					{
						t = null;
						result = false;
					}
					catch (OverflowException)
					{
						t = null;
						result = false;
					}
				}
				else
				{
					t = null;
					result = false;
				}
			}
			else
			{
				// Null and DBNull stay as they are and count as converted, so the converters below
				// never receive them from these entry points.
				t = s;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Converts with the plain table only, so an unknown type name returns false rather than
		/// throwing.
		/// </summary>
		public bool Convert(DgColumnType c, object s, out object t)
		{
			Guard.ArgumentNotNull(c, "columnType");
			ValueConverter converter;
			bool result;
			if (s != null && !System.Convert.IsDBNull(s))
			{
				if (this.converters.TryGetValue(c.Name, out converter))
				{
					try
					{
						result = converter(c, s, out t);
					}
					catch (InvalidCastException)
					{
						t = null;
						result = false;
					}
					catch (FormatException)
					{
						t = null;
						result = false;
					}
					catch (OverflowException)
					{
						t = null;
						result = false;
					}
				}
				else
				{
					t = null;
					result = false;
				}
			}
			else
			{
				t = s;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Keeps an OracleDate as is; anything else goes through ConvertToDateTime first and is
		/// then wrapped.
		/// </summary>
		private bool ConvertToOracleDate(DgColumnType c, object s, out object t)
		{
			bool result;
			object obj;
			if (s is OracleDate)
			{
				t = s;
				result = true;
			}
			else if (!this.ConvertToDateTime(c, s, out obj))
			{
				t = null;
				result = false;
			}
			else
			{
				t = new OracleDate((DateTime)obj);
				result = true;
			}
			return result;
		}

		private bool ConvertToOracleIntervalYM(DgColumnType c, object s, out object t)
		{
			bool result;
			object obj;
			if (s is OracleIntervalYM)
			{
				t = s;
				result = true;
			}
			else if (!this.ConvertToYMInterval(c, s, out obj))
			{
				t = null;
				result = false;
			}
			else
			{
				// The plain converter always produces a YMInterval here, because an
				// OracleIntervalYM input was already handled by the branch above.
				YMInterval yMInterval = (YMInterval)obj;
				t = new OracleIntervalYM(yMInterval.Year, yMInterval.Month);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Checks for an OracleTimeStamp or OracleDate before falling back to ConvertToTimeStamp.
		/// At that point the plain converter can only return a DateTime, so the cast below holds.
		/// </summary>
		private bool ConvertToOracleTimeStamp(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is OracleTimeStamp)
			{
				t = s;
				result = true;
			}
			else if (s is OracleDate)
			{
				OracleDate oracleDate = (OracleDate)s;
				t = oracleDate.ToOracleTimeStamp();
				result = true;
			}
			else
			{
				object obj;
				if (!this.ConvertToTimeStamp(c, s, out obj))
				{
					t = null;
					result = false;
				}
				else
				{
					t = new OracleTimeStamp((DateTime)obj);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// An OracleNumber passes through; any other value becomes a decimal first, so it is
		/// limited to decimal's range and precision.
		/// </summary>
		private bool ConvertToOracleNumber(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is OracleNumber)
			{
				t = s;
				result = true;
			}
			else
			{
				object obj;
				if (!this.ConvertToDecimal(c, s, out obj))
				{
					t = null;
					result = false;
				}
				else
				{
					t = new OracleNumber((decimal)obj);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Parses strings with a dot using the invariant culture and all other strings with the
		/// current culture. Non-string values go through Convert.ChangeType.
		/// </summary>
		private bool ConvertToDecimal(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is decimal)
			{
				t = s;
				result = true;
			}
			else
			{
				string text = s as string;
				if (string.IsNullOrEmpty(text))
				{
					// An empty string also lands here, and ChangeType then throws FormatException,
					// which the public methods turn into false.
					t = (decimal)System.Convert.ChangeType(s, typeof(decimal));
					result = true;
				}
				else
				{
					decimal num;
					// With the dot check, "1.5" parses as 1.5 under any current culture, and
					// "1,234.5" gives 1234.5 because NumberStyles.Any permits the invariant group
					// separator.
					if (text.Contains(".") && decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
					{
						t = num;
						result = true;
					}
					else if (decimal.TryParse(text, out num))
					{
						t = num;
						result = true;
					}
					else
					{
						t = null;
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same parsing order as ConvertToDecimal, but with a float result.
		/// </summary>
		private bool ConvertToFloat(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is float)
			{
				t = s;
				result = true;
			}
			else
			{
				string text = s as string;
				if (string.IsNullOrEmpty(text))
				{
					t = System.Convert.ChangeType(s, typeof(float));
					result = true;
				}
				else
				{
					float num;
					if (text.Contains(".") && float.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
					{
						t = num;
						result = true;
					}
					else if (float.TryParse(text, out num))
					{
						t = num;
						result = true;
					}
					else
					{
						t = null;
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same parsing order as ConvertToDecimal, but with a double result.
		/// </summary>
		private bool ConvertToDouble(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is double)
			{
				t = s;
				result = true;
			}
			else
			{
				string text = s as string;
				if (string.IsNullOrEmpty(text))
				{
					t = System.Convert.ChangeType(s, typeof(double));
					result = true;
				}
				else
				{
					double num;
					if (text.Contains(".") && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
					{
						t = num;
						result = true;
					}
					else if (double.TryParse(text, out num))
					{
						t = num;
						result = true;
					}
					else
					{
						t = null;
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Never fails. Non-string values use ToString(), and the text is cut to the column length.
		/// </summary>
		private bool ConvertToString(DgColumnType c, object s, out object t)
		{
			string text = s as string;
			if (text == null)
			{
				text = ((s != null) ? s.ToString() : string.Empty);
			}
			// A length of zero or less means no limit. For example, "abcdef" in a column of length
			// 4 becomes "abcd".
			if (c.Length > 0 && text.Length > c.Length)
			{
				text = text.Substring(0, c.Length);
			}
			t = text;
			return true;
		}

		/// <summary>
		/// Byte arrays are truncated to fit the column, a blob stream passes through untouched, and
		/// any other value is parsed from its string form.
		/// </summary>
		private bool ConvertToBinary(DgColumnType c, object s, out object t)
		{
			byte[] array = s as byte[];
			bool result;
			if (array != null)
			{
				t = this.TruncateBinary(array, c);
				result = true;
			}
			else if (s is IBlobStream)
			{
				t = s;
				result = true;
			}
			else
			{
				t = this.TruncateBinary(this.ParseBinary(s.ToString()), c);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Cuts the array to the column length unless the helper reports a BLOB type. For example,
		/// 6 bytes for a RAW column of length 4 keeps the first 4.
		/// </summary>
		private object TruncateBinary(byte[] c, DgColumnType s)
		{
			byte[] array;
			object result;
			if (!this.columnTypeHelper.Value.IsBlob(s) && c.Length > s.Length)
			{
				array = new byte[s.Length];
				Array.Copy(c, array, array.Length);
				result = array;
			}
			else
			{
				result = c;
			}
			return result;
		}

		/// <summary>
		/// Tries the current culture first and then each fallback culture, so the first culture
		/// that accepts a string decides how an ambiguous day/month order is read.
		/// </summary>
		private bool ConvertToDateTime(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is DateTime)
			{
				t = s;
				result = true;
			}
			else
			{
				string text = s as string;
				if (string.IsNullOrEmpty(text))
				{
					t = (DateTime)System.Convert.ChangeType(s, typeof(DateTime));
					result = true;
				}
				else
				{
					DateTime value;
					if (DateTime.TryParse(text, out value))
					{
						t = value;
						result = true;
					}
					else if (this.TryParseDateTime(text, out value))
					{
						t = value;
						result = true;
					}
					else
					{
						t = null;
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// TimeSpan and OracleIntervalDS values pass through unchanged, so even the plain path can
		/// return the Oracle struct; only non-empty strings are parsed.
		/// </summary>
		private bool ConvertToTimeSpan(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is TimeSpan)
			{
				t = s;
				result = true;
			}
			else if (s is OracleIntervalDS)
			{
				t = s;
				result = true;
			}
			else
			{
				string text = s as string;
				TimeSpan value;
				if (!string.IsNullOrEmpty(text) && TimeSpan.TryParse(text, out value))
				{
					t = value;
					result = true;
				}
				else
				{
					t = null;
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Accepts a YMInterval, copies the years and months out of an OracleIntervalYM, or parses
		/// a non-empty string.
		/// </summary>
		private bool ConvertToYMInterval(DgColumnType c, object s, out object t)
		{
			YMInterval yMInterval = s as YMInterval;
			bool result;
			if (yMInterval != null)
			{
				t = yMInterval;
				result = true;
			}
			else if (s is OracleIntervalYM)
			{
				OracleIntervalYM oracleIntervalYM = (OracleIntervalYM)s;
				t = new YMInterval(oracleIntervalYM.Years, oracleIntervalYM.Months);
				result = true;
			}
			else
			{
				string text = s as string;
				if (!string.IsNullOrEmpty(text) && YMInterval.TryParse(text, out yMInterval))
				{
					t = yMInterval;
					result = true;
				}
				else
				{
					t = null;
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Can return an OracleTimeStamp or a DateTime. Offset-aware input is reduced to the local
		/// wall-clock time of its offset.
		/// </summary>
		private bool ConvertToTimeStamp(DgColumnType c, object s, out object t)
		{
			bool result;
			if (s is OracleTimeStamp)
			{
				t = s;
				result = true;
			}
			else if (s is DateTime)
			{
				t = s;
				result = true;
			}
			else
			{
				if (s is DateTimeOffset)
				{
					DateTimeOffset dateTimeOffset = (DateTimeOffset)s;
					// For example, 10:00+02:00 gives a UtcDateTime of 08:00, and adding the
					// two-hour offset returns 10:00.
					t = dateTimeOffset.UtcDateTime + dateTimeOffset.Offset;
					result = true;
				}
				else
				{
					string text = s as string;
					if (!string.IsNullOrEmpty(text))
					{
						DateTimeOffset dateTimeOffset;
						// Offset parsing comes before plain DateTime parsing, so a string that
						// carries an offset keeps its own wall-clock time. Each parse tries the
						// current culture before the fallback list.
						if (DateTimeOffset.TryParse(text, out dateTimeOffset))
						{
							t = dateTimeOffset.UtcDateTime + dateTimeOffset.Offset;
							return true;
						}
						if (this.TryParseDateTimeOffset(text, out dateTimeOffset))
						{
							t = dateTimeOffset.UtcDateTime + dateTimeOffset.Offset;
							return true;
						}
						DateTime value;
						if (DateTime.TryParse(text, out value))
						{
							t = value;
							return true;
						}
						if (this.TryParseDateTime(text, out value))
						{
							t = value;
							return true;
						}
					}
					t = null;
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns on the first fallback culture that parses the text; on failure the out value is
		/// left at the default set by the last attempt.
		/// </summary>
		private bool TryParseDateTime(string c, out DateTime s)
		{
			s = DateTime.MinValue;
			foreach (CultureInfo cultureInfo in OracleDatabaseValueConverter.parseCultures)
			{
				if (DateTime.TryParse(c, cultureInfo, DateTimeStyles.None, out s))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Offset counterpart of TryParseDateTime, using the same culture order.
		/// </summary>
		private bool TryParseDateTimeOffset(string c, out DateTimeOffset s)
		{
			s = DateTimeOffset.MinValue;
			foreach (CultureInfo cultureInfo in OracleDatabaseValueConverter.parseCultures)
			{
				if (DateTimeOffset.TryParse(c, cultureInfo, DateTimeStyles.None, out s))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads even-length hex text as bytes and falls back to the ASCII bytes of the text
		/// otherwise; empty input gives an empty array.
		/// </summary>
		private byte[] ParseBinary(string c)
		{
			string hex = c;
			byte[] result;
			if (string.IsNullOrEmpty(hex))
			{
				result = new byte[0];
			}
			else
			{
				// Only a lower-case "0x" prefix is stripped, so "0X0A" is not read as hex.
				if (hex.StartsWith("0x"))
				{
					hex = hex.Remove(0, 2);
				}
				if (this.IsHexString(hex))
				{
					// Takes every even index as the start of a two-digit pair. For example, "0A1B"
					// gives the bytes 0x0A and 0x1B.
					result = Enumerable.Range(0, hex.Length)
						.Where(x => x % 2 == 0)
						.Select(x => System.Convert.ToByte(hex.Substring(x, 2), 16))
						.ToArray<byte>();
				}
				else
				{
					// Text that is not hex, such as "abc" (odd length), is stored as its ASCII
					// bytes.
					result = Encoding.ASCII.GetBytes(hex);
				}
			}
			return result;
		}

		/// <summary>
		/// True only when the text has an even number of characters and every character is a digit
		/// or a letter from a to f in either case. An empty string counts as hex.
		/// </summary>
		private bool IsHexString(string c)
		{
			bool result;
			if (c.Count<char>() % 2 != 0)
			{
				result = false;
			}
			else
			{
				string text = c;
				int i = 0;
				while (i < text.Length)
				{
					char c2 = text[i];
					if (c2 < '0' || c2 > '9')
					{
						if (c2 < 'a' || c2 > 'f')
						{
							if (c2 < 'A' || c2 > 'F')
							{
								return false;
							}
						}
					}
					i++;
				}
				result = true;
			}
			return result;
		}
	}
}
