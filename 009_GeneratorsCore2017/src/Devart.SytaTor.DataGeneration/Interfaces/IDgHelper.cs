using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgHelper
  {
    DgTable CreateTable(IDbTable table);

    DgColumn CreateColumn(DgTable table, IDbColumn column);

    string GetCustomGeneratorsDirectory();

    void InitializeGeneratorOptions(IGeneratorOptions options, DgColumn column, DgSettings settings, GeneralSettingsProperties propertiesScope);

    string GetServerName(string connectionString);

    string GetSelectedObjectsText(IEnumerable<DgTable> selectedTables);

    IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connectionSupport, bool forceReload);

    bool IsSystemDatabase(string database);

    void InitializeSynchronizationOptions(IDataConnectionSupport connectionSupport, DgDataSynchronizationOptions options, IOptionGroup rootGroup);

    bool HasNotNullCheckConstraint(string columnName, IEnumerable<DbCheckConstraint> constraints);

    DbCheckConstraint[] GetCheckConstraints(string columnName, IEnumerable<DbCheckConstraint> constraints);

    bool OpenScriptInExternalEditor(DgDataSynchronizationOptions options, IMetadataProvider metadataProvider);
  }
}
