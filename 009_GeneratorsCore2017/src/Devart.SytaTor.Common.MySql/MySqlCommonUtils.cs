using System;

namespace Devart.SytaTor.Common.MySql
{
  public static class MySqlCommonUtils
  {
    public static bool ParseBool(string value, ISchemaObjectNameConverter nameConverter)
    {
      if (nameConverter != null)
        value = nameConverter.ClearQuotes(value);
      value = (value ?? string.Empty).Trim('\'', '"');
      return value == "1" || string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "on", StringComparison.OrdinalIgnoreCase);
    }
  }
}
