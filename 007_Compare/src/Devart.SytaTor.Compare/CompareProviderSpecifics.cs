using System.Data.Common;
using System.Linq;

namespace Devart.SytaTor.Compare
{
  public class CompareProviderSpecifics
  {
    public virtual string GetDatabaseName(IStorageComparison comparison, bool source)
    {
      return (source ? comparison.SourceProvider : comparison.TargetProvider).SchemaName;
    }

    public virtual string GetDatabaseName(IStorageSynchronization synchronization, bool source)
    {
      return (source ? synchronization.SourceProvider : synchronization.TargetProvider).SchemaName;
    }

    public virtual int GetDatabasesCount(ISchemaMappingProvider provider, bool source)
    {
      ISchemaMappingData data = provider.SchemaMapping != null ? provider.SchemaMapping.MappingData : null;
      if (data == null)
        return 1;
      return source ? data.SchemasMap.Count : data.SchemasMap.Values.SelectMany(m => m).Select(m => m.TargetSchema).Distinct().Count();
    }

    public virtual string GenerateComparisonFileName(IStorageComparison comparison)
    {
      return GetDatabaseName(comparison, true) + " vs " + GetDatabaseName(comparison, false);
    }

    public virtual string GetServerName(IMetadataProvider provider)
    {
      if (provider.ConnectionSupport == null)
        return string.Empty;
      DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = provider.ConnectionSupport.ConnectionString };
      object server;
      foreach (string key in new[] { "Host", "Server", "Data Source" })
      {
        if (builder.TryGetValue(key, out server))
          return server.ToString();
      }
      return string.Empty;
    }

    public virtual string GetProviderCategory(IMetadataProvider provider)
    {
      return provider.Type.ToString();
    }
  }
}
