// Stand-in for Devart.Data.SqlServer's ErrorResources, SqlUtils and option enums of dotConnect for SQL Server (the
// maker's): error texts by key, keyword tables and the Integrated Security value rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using ProviderCore;

[assembly: InternalsVisibleTo("SytaTor")]

namespace Devart.Data.SqlServer
{
  public static class ErrorResources
  {
    private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
    {
      { "ConnectionNotInit", "Connection is not initialized." },
      { "ConnMustOpen", "Connection must be opened." },
      { "TransactionMustBeStarted", "Transaction must be started." },
      { "KeywordNotSupported", "Keyword not supported: '{0}'." },
      { "InvalidParameterValue", "Invalid value of the '{0}' parameter." },
      { "InvalidConnectionOptionValue", "Invalid connection option value." },
      { "InvalidPacketSizeValue", "Invalid 'Packet Size'. The value must be an integer from 512 to 32767." },
      { "InvalidConnectionString", "Format of the initialization string does not conform to specification." },
      { "InvalidCast_FromTo", "Invalid cast from '{0}' to '{1}'." }
    };

    public static string GetString(string key, params object[] args)
    {
      string text;
      if (!Texts.TryGetValue(key, out text))
        text = key;
      return args.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, args);
    }

    public static string qjVs4I3M7XX(string key)
    {
      return GetString(key);
    }
  }

  public static class SqlUtils
  {
    public static Hashtable CreateKeywordTable()
    {
      return CreateCaseInsensitiveHashtable();
    }

    public static Hashtable CreateCaseInsensitiveHashtable()
    {
      return new Hashtable(StringComparer.OrdinalIgnoreCase);
    }

    public static bool ParseIntegratedSecurity(string value)
    {
      if (string.Equals(value, "sspi", StringComparison.OrdinalIgnoreCase))
        return true;
      return ValueConverter.ToBoolean(value);
    }

    public static bool ToBooleanAuth(object value)
    {
      return value is bool ? (bool)value : ParseIntegratedSecurity(ValueConverter.ConvertToString(value));
    }
  }

  public enum SqlApplicationIntent
  {
    ReadWrite,
    ReadOnly
  }

  public enum SqlConnectionColumnEncryptionSetting
  {
    Disabled,
    Enabled
  }

  public enum SqlAuthenticationMethod
  {
    NotSpecified,
    SqlPassword,
    ActiveDirectoryPassword,
    ActiveDirectoryIntegrated,
    ActiveDirectoryInteractive
  }
}
