using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Text;
using System.Xml;
using System.ComponentModel;
using ProviderCore;

namespace Devart.Data.SqlServer.SqlTypes
{
	/// <summary>
	/// Represents binary values to be stored in or retrieved from a data source.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(SqlBinaryConverter))]
	[XmlSchemaProvider("GetXsdType")]
	public struct SqlBinary : IConvertible, INullable, IComparable, IXmlSerializable, ISqlNativeValue
	{
		#region Fields
		/// <summary>
		/// A null array means SQL Null, while an empty array is a non-null, zero-length value. XML
		/// reading and writing keep the two apart.
		/// </summary>
		private byte[] currentValue;
		/// <summary>
		/// Represents a null value that can be assigned to the Value property of a SqlBinary instance.
		/// </summary>
		public static readonly SqlBinary Null = new SqlBinary(true);
		#endregion

		#region Constructors
		/// <summary>
		/// The flag is not read. This overload only builds Null, whose array is null.
		/// </summary>
		private SqlBinary(bool fNull)
		{
			this.currentValue = null;
		}

		/// <summary>
		/// Initializes a new instance of SqlBinary with the specified byte array.
		/// </summary>
		/// <param name="value"></param>
		public SqlBinary(byte[] value)
		{
			if (value == null)
			{
				currentValue = null;
				return;
			}
			// Copied so that later changes to the caller's array cannot alter this value.
			currentValue = new byte[value.Length];
			value.CopyTo(currentValue, 0);
		}

		/// <summary>
		/// Takes ownership of value without copying it, so the caller must not change the array
		/// afterwards or this instance will see the change. The bool only tells this overload apart
		/// from the public one.
		/// </summary>
		internal SqlBinary(byte[] value, bool ignored)
		{
			if (value == null)
			{
				currentValue = null;
				return;
			}
			currentValue = value;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns true when the value of the SqlBinary object to which the property pertains, is Null.
		/// </summary>
		public bool IsNull { get { return (currentValue == null); } }

		/// <summary>
		/// Gets the value of the current SqlBinary object as an array of bytes.
		/// </summary>
		public byte[] Value { get { if (IsNull) throw new ArgumentException(); byte[] res = new byte[currentValue.Length]; currentValue.CopyTo(res, 0); return res; } }

		/// <summary>
		/// Get the byte located at position specified by index.
		/// </summary>
		public byte this[int index] { get { if (IsNull) throw new ArgumentNullException(); return currentValue[index]; } }

		/// <summary>
		/// Gets the total number of bytes stored in the Value property of the SqlBinary object.
		/// </summary>
		public int Length { get { if (IsNull) throw new ArgumentNullException();return currentValue.Length; } }
		#endregion

		#region Operators
		/// <summary>
		/// Converts the specified array of bytes to an instance of SqlBinary.
		/// </summary>
		/// <param name="x">An array of bytes</param>
		/// <returns>An SqlBinary that has the value specified by x.</returns>
		public static implicit operator SqlBinary(byte[] x)
		{
			return new SqlBinary(x);
		}

		/// <summary>
		/// Converts the Value of the specified SqlBinary instance to an array of bytes.
		/// </summary>
		/// <param name="x">An instance of SqlBinary.</param>
		/// <returns>A byte array that contains the value of the x parameter.</returns>
		public static explicit operator byte[] (SqlBinary x)
		{
			return x.Value;
		}

		/// <summary>
		/// Returns a string representation of the SqlBinary instance.
		/// </summary>
		/// <returns>A string representation of the SqlBinary instance.</returns>
		public override string ToString()
		{
			if (!IsNull)
			{
				// Bytes are decoded with the system default encoding. The text therefore depends
				// on the machine's settings and need not map back to the same bytes.
				return Encoding.Default.GetString(currentValue);
			}
			return "Null";
		}

		/// <summary>
		/// Returns the combined value of two SqlBinary instances.
		/// </summary>
		/// <param name="x">The first value to combine.</param>
		/// <param name="y">The second value to combine.</param>
		/// <returns>An SqlBinary that contains the combined value of the x and y parameters.</returns>
		public static SqlBinary operator +(SqlBinary x, SqlBinary y)
		{
			// Concatenation with Null yields Null, as in SQL.
			if (x.IsNull || y.IsNull)
			{
				return Null;
			}
			// Value returns a fresh copy on each read, so the result shares no storage with x or
			// y.
			byte[] res = new byte[x.Value.Length + y.Value.Length];
			x.Value.CopyTo(res, 0);
			y.Value.CopyTo(res, x.Value.Length);
			return new SqlBinary(res);
		}

		
		/// <summary>
		/// Orders two byte arrays for the comparison operators. Bytes are compared one by one up to
		/// the shorter length, and past that the trailing zero bytes of the longer array are
		/// ignored. So {1,2} equals {1,2,0,0}, while {1,2} is less than {1,2,0,5}.
		/// </summary>
		private static CompareResult PerformCompareByte(byte[] x, byte[] y)
		{
			int i;
			int minLength = (x.Length < y.Length) ? x.Length : y.Length;
			for (i = 0; i < minLength; i++)
			{
				if (x[i] != y[i])
				{
					if (x[i] < y[i])
					{
						return CompareResult.LessThan;
					}
					else
					{
						return CompareResult.GreaterThan;
					}
				}
			}
			// Reached only when the common prefix matches. The longer array is greater only if its
			// extra tail holds a nonzero byte.
			if (x.Length != y.Length)
			{
				byte zero = 0;
				if (x.Length < y.Length)
				{
					for (i = minLength; i < y.Length; i++)
					{
						if (y[i] != zero)
						{
							return CompareResult.LessThan;
						}
					}
				}
				else
				{
					for (i = minLength; i < x.Length; i++)
					{
						if (x[i] != zero)
						{
							return CompareResult.GreaterThan;
						}
					}
				}
			}
			return CompareResult.EqualTo;
		}

		/// <summary>
		/// Converts the Value of an SqlGuid instance to an SqlBinary.
		/// </summary>
		/// <param name="x">The SqlGuid instance to convert to SqlBinary. </param>
		/// <returns>An SqlBinary that has the value specified by x. </returns>
		public static explicit operator SqlBinary(SqlGuid x)
		{
			if (!x.IsNull)
			{
				return new SqlBinary(x.ToByteArray());
			}
			return Null;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if the two values are equal; otherwise false.</returns>
		public static SqlBoolean operator ==(SqlBinary x, SqlBinary y)
		{
			// Any comparison with Null yields SqlBoolean.Null rather than false, following SQL
			// three-valued logic.
			if (x.IsNull || y.IsNull)
			{
				return SqlBoolean.Null;
			}
			return new SqlBoolean(SqlBinary.PerformCompareByte(x.Value, y.Value) == CompareResult.EqualTo);
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is not equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if the two values are not equal; otherwise false.</returns>
		public static SqlBoolean operator !=(SqlBinary x, SqlBinary y)
		{
			return !(x == y);
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is less than the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is less than y; otherwise false.</returns>
		public static SqlBoolean operator <(SqlBinary x, SqlBinary y)
		{
			if (x.IsNull || y.IsNull)
			{
				return SqlBoolean.Null;
			}
			return new SqlBoolean(SqlBinary.PerformCompareByte(x.Value, y.Value) == CompareResult.LessThan);
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is greater than the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is greater than y; otherwise false.</returns>
		public static SqlBoolean operator >(SqlBinary x, SqlBinary y)
		{
			if (x.IsNull || y.IsNull)
			{
				return SqlBoolean.Null;
			}
			return new SqlBoolean(SqlBinary.PerformCompareByte(x.Value, y.Value) == CompareResult.GreaterThan);
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is less than or equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is less than or equal to y; otherwise false.</returns>
		public static SqlBoolean operator <=(SqlBinary x, SqlBinary y)
		{
			if (x.IsNull || y.IsNull)
			{
				return SqlBoolean.Null;
			}
			CompareResult other = PerformCompareByte(x.Value, y.Value);
			return new SqlBoolean(other == CompareResult.EqualTo || other == CompareResult.LessThan);
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is greater than or equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is greater than or equal to y; otherwise false.</returns>
		public static SqlBoolean operator >=(SqlBinary x, SqlBinary y)
		{
			if (x.IsNull || y.IsNull)
			{
				return SqlBoolean.Null;
			}
			CompareResult other = SqlBinary.PerformCompareByte(x.Value, y.Value);
			return new SqlBoolean(other == CompareResult.GreaterThan || other == CompareResult.EqualTo);
		}
		#endregion


		#region Methods
		/// <summary>
		/// Returns the combined value of two SqlBinary instances.
		/// </summary>
		/// <param name="x">The first value to combine.</param>
		/// <param name="y">The second value to combine.</param>
		/// <returns>An SqlBinary that contains the combined value of the x and y parameters.</returns>
		public static SqlBinary Add(SqlBinary x, SqlBinary y)
		{
			return x + y;
		}

		/// <summary>
		/// Returns the combined value of two SqlBinary instances.
		/// </summary>
		/// <param name="x">The first value to combine.</param>
		/// <param name="y">The second value to combine.</param>
		/// <returns>An SqlBinary that contains the combined value of the x and y parameters.</returns>
		public static SqlBinary Concat(SqlBinary x, SqlBinary y)
		{
			return x + y;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if the two values are equal; otherwise, false.</returns>
		public static SqlBoolean Equals(SqlBinary x, SqlBinary y)
		{
			return x == y;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is not equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if the two values are not equal; otherwise, false.</returns>
		public static SqlBoolean NotEquals(SqlBinary x, SqlBinary y)
		{
			return x != y;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is less than the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is less than y; otherwise, false.</returns>
		public static SqlBoolean LessThan(SqlBinary x, SqlBinary y)
		{
			return x < y;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is greater than the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is greater than y; otherwise, false.</returns>
		public static SqlBoolean GreaterThan(SqlBinary x, SqlBinary y)
		{
			return x > y;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is less than or equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is less than or equal to y; otherwise, false.</returns>
		public static SqlBoolean LessThanOrEqual(SqlBinary x, SqlBinary y)
		{
			return x <= y;
		}

		/// <summary>
		/// Compares two instances of SqlBinary and returns a value that indicates whether the first is greater than or equal to the second.
		/// </summary>
		/// <param name="x">The first value to compare.</param>
		/// <param name="y">The second value to compare.</param>
		/// <returns>true if x is greater than or equal to y; otherwise, false.</returns>
		public static SqlBoolean GreaterThanOrEqual(SqlBinary x, SqlBinary y)
		{
			return x >= y;
		}

		/// <summary>
		/// Converts the Value of an SqlBinary value to an SqlGuid.
		/// </summary>
		/// <returns></returns>
		public SqlGuid ToSqlGuid()
		{
			return IsNull ? SqlGuid.Null : new SqlGuid(Value);
		}

		/// <summary>
		/// Compares the current instance to the specified object.
		/// </summary>
		/// <param name="value">An object to compare to the current SqlBinary.</param>
		/// <returns>Zero if the current instance is equal to the value argument; less than zero if the current instance is less than value; 
		/// greater than zero if the current instance is greater than value; greater than zero if value is a null reference. </returns>
		public int CompareTo(object value)
		{
			// Anything other than a boxed SqlBinary, including a null reference, throws
			// ArgumentException.
			if (!(value is SqlBinary))
			{
                throw new ArgumentException("Wrong type");
			}
			return this.CompareTo((SqlBinary)value);
		}

		/// <summary>
		/// Compares the current instance to the specified SqlBinary.
		/// </summary>
		/// <param name="value">An SqlBinary object to compare to the current SqlBinary.</param>
		/// <returns>Zero if the current instance is equal to the value argument; less than zero if the current instance is less than value; 
		/// greater than zero if the current instance is greater than value; 1 if value is a null reference. </returns>
		public int CompareTo(SqlBinary value)
		{
			// Null sorts before every non-null value, and two Nulls compare as 0.
			if (IsNull)
			{
				if (!value.IsNull)
				{
					return -1;
				}
				return 0;
			}
			else
			{
				if (value.IsNull)
				{
					return 1;
				}
				// Both sides are non-null at this point, so < and > return a non-null SqlBoolean
				// and reading Value does not throw.
				if ((this < value).Value)
				{
					return -1;
				}
				if ((this > value).Value)
				{
					return 1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Compares the value of the current instance to the value of the specified object.
		/// </summary>
		/// <param name="value">An object to compare to the current SqlBinary.</param>
		/// <returns>true if value is an SqlBinary and the two instances are equal; otherwise false. Two SqlBinary instances are equal if their Value properties are equal.</returns>
		public override bool Equals(object value)
		{
			if (!(value is SqlBinary))
			{
				return false;
			}
			SqlBinary sqlBinary = (SqlBinary)value;
			// Unlike ==, two Null instances are equal here, and Null never equals a non-null
			// value. This keeps Equals consistent with GetHashCode, which returns 0 for Null.
			return (sqlBinary.IsNull || IsNull) ? (sqlBinary.IsNull && IsNull) : (this == sqlBinary).Value;
		}

		/// <summary>
		/// Hashes only the first length bytes, because callers pass a trimmed length rather than
		/// rgbValue.Length. A length of zero or less gives 0.
		/// </summary>
		internal static int HashByteArray(byte[] rgbValue, int length)
		{
			if (length <= 0)
			{
				return 0;
			}
			int hashValue = 0;
			for (int i = 0; i < length; i++)
			{
				// Each step takes the top bits of the hash before shifting it left by four, then
				// mixes them back in with the next input byte.
				int temp0 = (hashValue >> 28) & 0xff;
				hashValue = hashValue << 4;
				hashValue = hashValue ^ rgbValue[i] ^ temp0;
			}
			return hashValue;
		}

		/// <summary>
		/// Returns a value that represents the hash value of the current instance.
		/// </summary>
		/// <returns>A value that represents the hash code of the current SqlBinary.</returns>
		public override int GetHashCode()
		{
			if (IsNull)
			{
				return 0;
			}
			int length = currentValue.Length;
			// Trailing zero bytes are dropped before hashing so that values equal under
			// PerformCompareByte, such as {1,2} and {1,2,0}, get the same hash code. An empty or
			// all-zero value hashes to 0, the same as Null.
			while (length > 0 && currentValue[length - 1] == '\0')
			{
				length -= 1;
			}
			return HashByteArray(currentValue, length);
		}
		#endregion



		#region IXmlSerializable
		XmlSchema IXmlSerializable.GetSchema()
		{
			// The schema comes from GetXsdType, which is named in XmlSchemaProvider, so none is
			// returned here.
			return null;
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			string isNull = reader.GetAttribute("nil", XmlSchema.InstanceNamespace);
			// xsi:nil="true" marks Null. The element is skipped so the reader moves past it.
			if (isNull != null && XmlConvert.ToBoolean(isNull))
			{
				reader.Skip();
				currentValue = null;
				return;
			}
			// An empty or whitespace-only element reads back as a zero-length non-null value,
			// matching what WriteXml writes for an empty array. Text that is not valid base64
			// makes FromBase64String throw FormatException.
			string base64 = reader.ReadElementString();
			if (base64 == null)
			{
				currentValue = new byte[0];
				return;
			}

			base64 = base64.Trim();
			if (base64.Length == 0)
			{
				currentValue = new byte[0];
				return;
			}

			currentValue = Convert.FromBase64String(base64);
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			// For Null only the nil attribute is written, and it has to come before any content.
			if (IsNull)
			{
				writer.WriteAttributeString("xsi", "nil", XmlSchema.InstanceNamespace, "true");
				return;
			}
			string base64 = Convert.ToBase64String(currentValue);
			writer.WriteString(base64);
		}

		/// <summary>
		/// This method is reserved and should not be used.
		/// </summary>
		/// <param name="schemaSet">An XmlSchemaSet representing the set of XML Schema documents contained in the current SqlBinary assembly.</param>
		/// <returns>An XmlQualifiedName object representing the XML-SchemaType type.</returns>
		public static XmlQualifiedName GetXsdType(XmlSchemaSet schemaSet)
		{
			// Matches the base64 text that WriteXml writes.
			return new XmlQualifiedName("base64Binary", "http://www.w3.org/2001/XMLSchema");
		}
		#endregion

		#region ISqlNativeValue methods

		object ISqlNativeValue.ToNativeValue(SqlType sqlDbType)
		{
			switch (sqlDbType)
			{
				// Only the binary SQL types and Variant map to the framework SqlBinary. Any other
				// type gives null.
				case SqlType.Variant:
				case SqlType.VarBinary:
				case SqlType.Binary:
				case SqlType.Image: return IsNull ? System.Data.SqlTypes.SqlBinary.Null : new System.Data.SqlTypes.SqlBinary(Value);
			}
			return null;
		}

		ISqlNativeValue ISqlNativeValue.CreateFromFrameworkValue(object value)
		{
			return CreateFromFrameworkValueInternal(value);
		}

		object ISqlNativeValue.GetFrameworkValue()
		{
			// Null becomes DBNull.Value. Otherwise the caller gets a copy of the bytes.
			return IsNull ? DBNull.Value : (object)Value;
		}

		SqlType ISqlNativeValue.SqlDbType
		{
			get
			{
				// Reported as VarBinary whatever the stored length.
				return SqlType.VarBinary;
			}
		}
		#endregion ISqlNativeValue methods

		#region Handlers

		private ISqlNativeValue CreateFromFrameworkValueInternal(object value)
		{
			if (value is string && value != null)
			{
				// Strings become bytes through the system default encoding, matching ToString. A
				// null reference falls through to the cast below and gives Null, and any other
				// type makes the cast throw InvalidCastException.
				return new SqlBinary(Encoding.Default.GetBytes(((string)value).ToCharArray()));
			}
			return new SqlBinary((byte[])value);
		}

		#endregion

		#region IConvertible Members

		TypeCode IConvertible.GetTypeCode()
		{
			// Returns DBNull while the value is Null and Object otherwise.
			return IsNull ? TypeCode.DBNull : TypeCode.Object;
		}

		/// <summary>
		/// Only conversion to string is supported. Every other IConvertible target throws
		/// InvalidCastException.
		/// </summary>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Boolean"));
		}

		byte IConvertible.ToByte(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Byte"));
		}

		char IConvertible.ToChar(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Char"));
		}

		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "DateTime"));
		}

		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Decimal"));
		}

		double IConvertible.ToDouble(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Double"));
		}

		short IConvertible.ToInt16(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Int16"));
		}

		int IConvertible.ToInt32(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Int32"));
		}

		long IConvertible.ToInt64(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Int64"));
		}

		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "SByte"));
		}

		float IConvertible.ToSingle(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "Single"));
		}

		string IConvertible.ToString(IFormatProvider provider)
		{
			return ToString();
		}

		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", conversionType.Name));
		}

		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "UInt16"));
		}

		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "UInt32"));
		}

		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			throw new InvalidCastException(string.Format(provider, ErrorResources.qjVs4I3M7XX("InvalidCast_FromTo"), "SqlBinary", "UInt64"));
		}

		#endregion
	}
}

namespace ProviderCore
{
	internal class SqlBinaryConverter : NativeValueConverter
    {
        public SqlBinaryConverter()
            : base((ISqlNativeValue)Devart.Data.SqlServer.SqlTypes.SqlBinary.Null)
        {
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext ctx, System.Globalization.CultureInfo ci, object val, System.Type tpToConvert)
        {
            if (val != null)
            {
                // Any Null SQL value is handed to the base as a null reference, so Value is never
                // read on a Null instance below.
                if (val is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)val).IsNull)
                    return base.ConvertTo(ctx, ci, null, tpToConvert);
                if (tpToConvert == typeof(string))
                {
                    // Uses the system default encoding, the same as SqlBinary.ToString.
                    if (val is Devart.Data.SqlServer.SqlTypes.SqlBinary)
                        return System.Text.Encoding.Default.GetString((((Devart.Data.SqlServer.SqlTypes.SqlBinary)val).Value));
                }
                if (tpToConvert == typeof(byte[]))
                {
                    if (val is Devart.Data.SqlServer.SqlTypes.SqlBinary)
                        return (((Devart.Data.SqlServer.SqlTypes.SqlBinary)val).Value);
                }
            }
            return base.ConvertTo(ctx, ci, val, tpToConvert);
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(byte[]))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext ctx, System.Globalization.CultureInfo ci, object val)
        {
            // The public constructor copies the array. A null reference does not match byte[] here
            // and goes to the base.
            if (val is byte[])
                return new Devart.Data.SqlServer.SqlTypes.SqlBinary((byte[])val);

            return base.ConvertFrom(ctx, ci, val);
        }

        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(byte[]))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
    }
}
