using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;

namespace DataGeneration.Support
{
  internal class ColumnTypeHelper : IDgColumnTypeHelper
  {
    public bool IsUnsigned(DgColumnType columnType)
    {
      DbDataType dataType = columnType.NativeType as DbDataType;
      return dataType != null && dataType.IsUnsigned;
    }

    public bool IsBinary(DgColumnType columnType)
    {
      DbDataType dataType = columnType.NativeType as DbDataType;
      if (dataType != null && dataType.IsBinary)
        return true;
      string name = columnType.Name ?? string.Empty;
      return name.EndsWith("BINARY", StringComparison.OrdinalIgnoreCase) || name.EndsWith("BLOB", StringComparison.OrdinalIgnoreCase);
    }

    public bool IsBlob(DgColumnType columnType)
    {
      return (columnType.Name ?? string.Empty).EndsWith("BLOB", StringComparison.OrdinalIgnoreCase);
    }

    public IEnumerable<string> GetCustomItems(DgColumnType columnType)
    {
      DbDataType dataType = columnType.NativeType as DbDataType;
      if (dataType == null || dataType.Values == null)
        return Enumerable.Empty<string>();
      return dataType.Values;
    }

    public bool IsInteger(DgColumnType columnType)
    {
      return IsOneOf(columnType, "TINYINT", "SMALLINT", "MEDIUMINT", "INT", "INTEGER", "BIGINT");
    }

    public bool IsFloat(DgColumnType columnType)
    {
      return IsOneOf(columnType, "FLOAT", "DOUBLE", "REAL");
    }

    public bool IsNumeric(DgColumnType columnType)
    {
      return IsOneOf(columnType, "DECIMAL", "NUMERIC");
    }

    public bool IsDateTime(DgColumnType columnType)
    {
      return IsOneOf(columnType, "DATE", "DATETIME", "TIMESTAMP", "TIME");
    }

    public bool IsDateTimeOffset(DgColumnType columnType)
    {
      return false;
    }

    private static bool IsOneOf(DgColumnType columnType, params string[] names)
    {
      return names.Contains(columnType.Name, StringComparer.OrdinalIgnoreCase);
    }
  }
}
