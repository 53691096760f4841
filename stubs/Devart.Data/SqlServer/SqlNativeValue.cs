// Stand-in for the SQL value type system of dotConnect for SQL Server (the maker's): the native value interface,
// its SQL types, the comparison result and the designer converter base over a type's Null value.
using System;
using System.ComponentModel;
using System.Globalization;

namespace ProviderCore
{
  public enum SqlType
  {
    BigInt, Binary, Bit, Char, DateTime, Decimal, Float, Image, Int, Money, NChar, NText, NVarChar, Real,
    UniqueIdentifier, SmallDateTime, SmallInt, SmallMoney, Text, Timestamp, TinyInt, VarBinary, VarChar, Variant, Xml
  }

  public enum CompareResult
  {
    LessThan,
    EqualTo,
    GreaterThan
  }

  public interface ISqlNativeValue
  {
    object ToNativeValue(SqlType sqlDbType);

    ISqlNativeValue CreateFromFrameworkValue(object value);

    object GetFrameworkValue();

    SqlType SqlDbType { get; }
  }

  public class NativeValueConverter : TypeConverter
  {
    private readonly ISqlNativeValue nullValue;

    public NativeValueConverter(ISqlNativeValue nullValue)
    {
      this.nullValue = nullValue;
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (value == null && destinationType == typeof(string))
        return "Null";
      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is string && string.Equals((string)value, "Null", StringComparison.OrdinalIgnoreCase))
        return nullValue;
      if (value is string)
        return nullValue.CreateFromFrameworkValue(value);
      return base.ConvertFrom(context, culture, value);
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }
  }
}
