// Stand-in for helpers of Devart.Data (the maker's dotConnect core): argument checks, keyword look-ups,
// option value conversion and the localized-description attribute.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Devart.Data.SqlServer;
using ProviderCore;

namespace Devart.Common
{
  public static class Utils
  {
    public static void CheckArgumentNull(object value, string name)
    {
      if (value == null)
        throw new ArgumentNullException(name);
    }

    public static bool TryGetValue(Hashtable table, string key, out object value)
    {
      value = key == null ? null : table[key];
      return value != null;
    }

    public static bool Compare(string x, string y)
    {
      return string.Equals(x, y, StringComparison.OrdinalIgnoreCase);
    }
  }

  [AttributeUsage(AttributeTargets.All)]
  public class LocalizedAttribute : DescriptionAttribute
  {
    public LocalizedAttribute(string key)
      : base(key)
    {
    }
  }

  public enum ConnectionLostCause
  {
    Execute,
    RequestTransactionAbort,
    BeginTransactionFail
  }

  public enum RetryMode
  {
    Exit,
    Retry,
    Reconnect
  }

  public enum TransactionAction
  {
    BeginTransaction,
    Commit,
    Rollback
  }

  public class ConnectionLostEventArgs : EventArgs
  {
    public ConnectionLostEventArgs(ConnectionLostCause cause, RetryMode retryMode, Exception exception)
    {
      Cause = cause;
      RetryMode = retryMode;
      Exception = exception;
    }

    public ConnectionLostCause Cause { get; private set; }

    public Exception Exception { get; private set; }

    public RetryMode RetryMode { get; set; }
  }

  public delegate void ConnectionLostEventHandler(object sender, ConnectionLostEventArgs e);

  public class PoolingOptions
  {
    public PoolingOptions(bool validate, int minPoolSize, int maxPoolSize, int connectionTimeout, int connectionLifetime, bool transactionScopeLocal, bool resetConnection)
    {
      MinPoolSize = minPoolSize;
      MaxPoolSize = maxPoolSize;
      ConnectionLifetime = connectionLifetime;
    }

    public int MinPoolSize { get; private set; }

    public int MaxPoolSize { get; private set; }

    public int ConnectionLifetime { get; private set; }
  }

  public class ServerInfo
  {
    public ServerInfo(string serverVersion, string serverEdition)
    {
      ServerVersion = serverVersion;
      ServerEdition = serverEdition;
    }

    public string ServerVersion { get; private set; }

    public string ServerEdition { get; private set; }
  }

  public class DbMonitor
  {
  }
}

namespace ProviderCore
{
  public static class ValueConverter
  {
    public static string ToString(object value)
    {
      return ConvertToString(value);
    }

    public static string ConvertToString(object value)
    {
      return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public static bool ToBoolean(object value)
    {
      if (value is bool)
        return (bool)value;
      switch (ConvertToString(value).Trim().ToLowerInvariant())
      {
        case "true":
        case "yes":
          return true;
        case "false":
        case "no":
          return false;
      }
      throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue", value));
    }

    public static int ToInt32(object value)
    {
      if (value is int)
        return (int)value;
      int result;
      if (!int.TryParse(ConvertToString(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
        throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue", value));
      return result;
    }
  }
}
