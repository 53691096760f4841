using System;
using System.Collections.Generic;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public interface IDataSynchronizationStrategy : ISynchronizationStrategy, IScriptSynchronizationStrategy
  {
    IDataConnectionSupport SourceConnectionSupport { get; set; }

    IDataConnectionSupport TargetConnectionSupport { get; set; }

    string SourceSchema { get; set; }

    string TargetSchema { get; set; }

    bool SourceToTargetDirection { get; set; }

    IDictionary<IDbObject, IList<DependencyInfo>> TargetDependencies { get; set; }

    IMetadataProvider SourceProvider { get; set; }

    IMetadataProvider TargetProvider { get; set; }

    void Initialize(IDataSerializer serializer);

    void Deinitialize();

    void PreProcessObjects();

    void PostProcessObjects();

    void PreProcessObjects(ICollection<IDbTable> tables);

    void PostProcessObjects(ICollection<IDbTable> tables);

    void PreProcessObject(IComparisonObject comparisonObject);

    void PostProcessObject(IComparisonObject comparisonObject);

    void DisableObjects(string objectName, IDictionary<IDbTable, IList<IDbColumn>> tableColumns);

    void EnableObjects(string objectName, IDictionary<IDbTable, IList<IDbColumn>> tableColumns);

    IRecordsCache OpenCacheForReading(string cacheName, Guid cacheId);

    void ProcessCustomAction(StatementType statementType);

    void ProcessObjectsBeforeTransaction(ICollection<IDbTable> tables);

    void ProcessObjectsAfterTransaction(ICollection<IDbTable> tables);

    void ProcessDdlTriggers(string name, bool enable, IList<string> triggerNames, int index);

    void ProcessInserts(string tableName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage firstStorage, ISyncRecordsStorage secondStorage);

    void ProcessDeletes(string tableName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage firstStorage, ISyncRecordsStorage secondStorage, ISyncRecordsStorage thirdStorage);

    void ProcessUpdates(string tableName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage storage);

    void SetSessionOptions();

    void RestoreSessionOptions();
  }
}
