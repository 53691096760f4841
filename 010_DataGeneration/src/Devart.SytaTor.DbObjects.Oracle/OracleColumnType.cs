using System;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleColumnType : DbColumnType, IDbColumnType
  {
    private static readonly string[] numericTypes = { "NUMBER", "DECIMAL", "NUMERIC", "INTEGER", "INT", "SMALLINT" };
    private static readonly string[] floatTypes = { "FLOAT", "BINARY_FLOAT", "BINARY_DOUBLE", "REAL", "DOUBLE PRECISION" };
    private static readonly string[] stringTypes = { "CHAR", "NCHAR", "VARCHAR", "VARCHAR2", "NVARCHAR2" };
    private static readonly string[] textTypes = { "CLOB", "NCLOB", "LONG", "XMLTYPE" };
    private static readonly string[] binaryTypes = { "RAW", "LONG RAW", "BLOB", "BFILE" };
    private static readonly string[] blobTypes = { "BLOB", "LONG RAW", "BFILE" };
    private static readonly string[] dateTimeTypes = { "DATE", "TIMESTAMP" };
    private static readonly string[] dateTimeOffsetTypes = { "TIMESTAMP WITH TIME ZONE", "TIMESTAMP WITH LOCAL TIME ZONE" };
    private static readonly string[] timeSpanTypes = { "INTERVAL DAY TO SECOND", "INTERVAL YEAR TO MONTH" };

    public OracleColumnType(string name)
    {
      Name = name;
    }

    public int DataLength { get; set; } = -1;

    public bool IsInteger
    {
      get { return Is(numericTypes) && (Name == "INTEGER" || Name == "INT" || Name == "SMALLINT" || Scale == 0 && Precision > 0); }
    }

    public bool IsNumeric
    {
      get { return Is(numericTypes); }
    }

    public bool IsFloat
    {
      get { return Is(floatTypes); }
    }

    public bool IsString
    {
      get { return Is(stringTypes); }
    }

    public bool IsText
    {
      get { return Is(textTypes); }
    }

    public new bool IsBinary
    {
      get { return Is(binaryTypes); }
    }

    public bool IsBlob
    {
      get { return Is(blobTypes); }
    }

    public bool IsDateTime
    {
      get { return Is(dateTimeTypes); }
    }

    public bool IsDateTimeOffset
    {
      get { return Is(dateTimeOffsetTypes); }
    }

    public bool IsTimeSpan
    {
      get { return Is(timeSpanTypes); }
    }

    public bool IsLogical
    {
      get { return false; }
    }

    public override bool IsKnownType
    {
      get { return IsNumeric || IsFloat || IsString || IsText || IsBinary || IsDateTime || IsDateTimeOffset || IsTimeSpan; }
    }

    public string GetTypeString()
    {
      if (IsString || Name == "RAW")
        return string.Format("{0}({1})", Name, Length);
      if (Name == "NUMBER" && Precision > 0)
        return Scale > 0 ? string.Format("NUMBER({0},{1})", Precision, Scale) : string.Format("NUMBER({0})", Precision);
      if (Name == "TIMESTAMP" && Scale.HasValue)
        return string.Format("TIMESTAMP({0})", Scale);
      if (Name.StartsWith("TIMESTAMP(", StringComparison.Ordinal) || !Name.StartsWith("TIMESTAMP", StringComparison.Ordinal) || !Scale.HasValue)
        return Name;
      return "TIMESTAMP(" + Scale + ")" + Name.Substring("TIMESTAMP".Length);
    }

    public static explicit operator OracleColumnType(string name)
    {
      return new OracleColumnType(name);
    }

    private bool Is(string[] names)
    {
      return names.Contains(Name, StringComparer.OrdinalIgnoreCase);
    }
  }
}
