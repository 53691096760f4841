// Stand-in for ProviderCore.ConnectionStringBase of Devart.Data (the maker's dotConnect core): the parsed,
// immutable-by-keyword options of a provider connection string; keywords are resolved through the provider's
// alias table and kept under their canonical names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.Common;
using Devart.Data.SqlServer;

namespace ProviderCore
{
  public abstract class ConnectionStringBase
  {
    private readonly Hashtable keywordAliases;
    private readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

    protected ConnectionStringBase(string connectionString, Hashtable keywordAliases, bool useOdbcRules)
    {
      this.keywordAliases = keywordAliases;
      System.Data.Common.DbConnectionStringBuilder parser = new System.Data.Common.DbConnectionStringBuilder(useOdbcRules);
      parser.ConnectionString = connectionString ?? string.Empty;
      foreach (string key in parser.Keys)
      {
        string canonical = keywordAliases[key] as string;
        if (canonical == null)
          throw new ArgumentException(ErrorResources.GetString("KeywordNotSupported", key));
        SetValue(canonical, Convert.ToString(parser[key], CultureInfo.InvariantCulture));
      }
    }

    public string InitializationCommand
    {
      get { return GetStringValue("Initialization Command", string.Empty); }
    }

    public virtual bool Enlist
    {
      get { return false; }
    }

    public virtual bool TransactionScopeLocal
    {
      get { return false; }
    }

    public virtual bool GetValidateConnection()
    {
      return false;
    }

    private int IndexOf(string keyword)
    {
      return values.FindIndex(v => string.Equals(v.Key, keyword, StringComparison.OrdinalIgnoreCase));
    }

    public bool ContainsKey(string keyword)
    {
      return IndexOf(keyword) >= 0;
    }

    protected string GetStringValue(string keyword, string defaultValue)
    {
      int index = IndexOf(keyword);
      return index < 0 ? defaultValue : values[index].Value;
    }

    public int GetIntValue(string keyword, int defaultValue)
    {
      string value = GetStringValue(keyword, null);
      if (value == null)
        return defaultValue;
      int result;
      if (!int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
        throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue", keyword));
      return result;
    }

    protected bool GetBoolValue(string keyword, bool defaultValue)
    {
      string value = GetStringValue(keyword, null);
      return value == null ? defaultValue : ValueConverter.ToBoolean(value);
    }

    public void SetValue(string keyword, string value)
    {
      int index = IndexOf(keyword);
      KeyValuePair<string, string> pair = new KeyValuePair<string, string>(index < 0 ? keyword : values[index].Key, value);
      if (index < 0)
        values.Add(pair);
      else
        values[index] = pair;
    }

    public void MyInternalSetValue(string keyword, string value)
    {
      SetValue(keyword, value);
    }

    public void Remove(string keyword)
    {
      int index = IndexOf(keyword);
      if (index >= 0)
        values.RemoveAt(index);
    }

    public string ToStringExcluding(params string[] keywords)
    {
      System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
      foreach (KeyValuePair<string, string> pair in values.Where(v => !keywords.Contains(v.Key, StringComparer.OrdinalIgnoreCase)))
        builder[pair.Key] = pair.Value;
      return builder.ConnectionString;
    }

    public virtual string ToSafeString(bool safe)
    {
      return ToString();
    }

    public override string ToString()
    {
      return ToStringExcluding();
    }

    public override bool Equals(object obj)
    {
      ConnectionStringBase other = obj as ConnectionStringBase;
      return other != null && other.GetType() == GetType() && other.InitializationCommand == InitializationCommand;
    }

    public override int GetHashCode()
    {
      return GetType().GetHashCode();
    }
  }
}
