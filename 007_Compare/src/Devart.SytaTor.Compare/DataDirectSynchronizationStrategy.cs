using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DataDirectSynchronizationStrategy : DataScriptSynchronizationStrategy, IDataDirectSynchronizationStrategy
  {
    private DbConnection connection;
    private ScriptBuilder scriptBuilder;
    private IDmlGenerator dmlGenerator;
    private bool cancelRequested;
    private int rowsInTransaction;

    public event EventHandler<OutputMessageEventArgs> Output;

    public event EventHandler<ProgressEventArgs> Progress;

    public event EventHandler<ComparisonErrorEventArgs> Error;

    public IDataConnectionSupport SourceConnectionSupport { get; set; }

    public IDataConnectionSupport TargetConnectionSupport { get; set; }

    public string Name { get; set; }

    public bool CancelRequested
    {
      get { return cancelRequested; }
    }

    public bool IgnoreAllErrors { get; set; }

    public string OperationStatus { get; set; }

    public IOptionGroup Options { get; set; }

    public bool Silent { get; set; }

    public IScriptBuilder ScriptBuilder
    {
      get { return scriptBuilder; }
    }

    public string Moniker { get; set; }

    private bool IsDirect
    {
      get { return GetOption("SynchronizeType", SynchronizeType.Direct) == SynchronizeType.Direct; }
    }

    private T GetOption<T>(string name, T defaultValue)
    {
      object value = Options != null && Options.IsOptionSupported(name) ? Options.GetValue(name) : null;
      return value is T ? (T)value : defaultValue;
    }

    public override void Synchronize(DataSynchronization synchronization)
    {
      synchronization.SynchronizeDirect();
    }

    public void Initialize(IDataSerializer serializer)
    {
      IIocContainer providerContainer = ServiceManager.GetContainer(TargetConnectionSupport.Provider);
      dmlGenerator = providerContainer.Resolve<IDmlGenerator>();
      if (IsDirect)
      {
        connection = providerContainer.Resolve<DbProviderFactory>().CreateConnection();
        connection.ConnectionString = TargetConnectionSupport.ConnectionString;
        connection.Open();
        if (!string.IsNullOrEmpty(TargetSchema))
          connection.ChangeDatabase(TargetSchema);
      }
      scriptBuilder = new ScriptBuilder(IsDirect ? new Action<string>(ExecuteStatement) : null) { ExcludeComments = GetOption("ExcludeComments", false) };
      cancelRequested = false;
    }

    public void Deinitialize()
    {
      if (connection != null)
        connection.Dispose();
      connection = null;
    }

    private void ExecuteStatement(string statement)
    {
      ExecuteStatement(connection, statement, this, Error, IgnoreAllErrors);
    }

    internal static void ExecuteStatement(DbConnection connection, string statement, object sender, EventHandler<ComparisonErrorEventArgs> error, bool ignoreAllErrors)
    {
      try
      {
        using (DbCommand command = connection.CreateCommand())
        {
          command.CommandText = statement;
          command.ExecuteNonQuery();
        }
      }
      catch (DbException ex)
      {
        ComparisonErrorEventArgs args = new ComparisonErrorEventArgs(ex, statement);
        if (error != null)
          error(sender, args);
        if (!args.Ignore && !ignoreAllErrors)
          throw;
      }
    }

    private void OnOutput(string message)
    {
      if (Output != null)
        Output(this, new OutputMessageEventArgs(message));
    }

    public void GenerateScriptHeader(IProductInfo productInfo)
    {
      scriptBuilder.ProcessComment(string.Format("Script date {0:yyyy-MM-dd HH:mm:ss}", DateTime.Now), true);
    }

    public void ExecuteBeforeSynchronization()
    {
      if (GetOption("IncludeUseDatabase", false) && !string.IsNullOrEmpty(TargetSchema))
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateUseDatabase(TargetSchema), Options);
      if (GetOption("DisableForeignKeys", false))
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateForeignKeyChecks(false), Options);
      if (GetOption("UseCommitMode", false))
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateStartTransaction(), Options);
      rowsInTransaction = 0;
    }

    public void ExecuteAfterSynchronization()
    {
      if (GetOption("UseCommitMode", false))
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateCommit(), Options);
      if (GetOption("DisableForeignKeys", false))
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateForeignKeyChecks(true), Options);
    }

    public void ProcessInserts(string tableName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage firstStorage, ISyncRecordsStorage secondStorage)
    {
      DmlParameters parameters = new DmlParameters(tableName);
      DmlColumnInfo[] columns = comparisonObject.ColumnNames.Select(c => new DmlColumnInfo(c)).ToArray();
      bool bulk = GetOption("BulkInsert", false);
      int bulkMaxSize = GetOption("LimitBulk", true) ? GetOption("BulkMaxSize", 300000) : int.MaxValue;
      bool commitMode = GetOption("UseCommitMode", false);
      int commitPage = Math.Max(1, GetOption("CommitPageLength", 200));
      OnOutput(string.Format("Inserting {0} rows into {1}", recordsCache.RecordCount, tableName));

      List<object[]> page = new List<object[]>();
      int pageSize = 0, done = 0;
      foreach (object[] record in recordsCache.ReadRecords())
      {
        if (cancelRequested)
          break;
        int size = bulk ? dmlGenerator.GenerateInsert(parameters, columns, new[] { record }).Length : 0;
        if (page.Count > 0 && (!bulk || pageSize + size > bulkMaxSize || (commitMode && rowsInTransaction + page.Count >= commitPage)))
        {
          done += FlushInserts(parameters, columns, page, commitMode, commitPage);
          pageSize = 0;
        }
        page.Add(record);
        pageSize += size;
        if (Progress != null)
          Progress(this, new ProgressEventArgs(done + page.Count, recordsCache.RecordCount));
      }
      if (page.Count > 0)
        FlushInserts(parameters, columns, page, commitMode, commitPage);
    }

    private int FlushInserts(DmlParameters parameters, DmlColumnInfo[] columns, List<object[]> page, bool commitMode, int commitPage)
    {
      int count = page.Count;
      scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateInsert(parameters, columns, page), Options);
      page.Clear();
      rowsInTransaction += count;
      if (commitMode && rowsInTransaction >= commitPage)
      {
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateCommit(), Options);
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateStartTransaction(), Options);
        rowsInTransaction = 0;
      }
      return count;
    }

    public void OutputFinishMessage(bool completed, int totalCount, int errorCount)
    {
      OnOutput(string.Format(completed ? "Completed: {0} rows, {1} errors" : "Stopped: {0} rows, {1} errors", totalCount, errorCount));
    }

    public void Cancel()
    {
      cancelRequested = true;
    }

    public void PreProcessObjects()
    {
    }

    public void PostProcessObjects()
    {
    }

    public void PreProcessObjects(ICollection<IDbTable> tables)
    {
    }

    public void PostProcessObjects(ICollection<IDbTable> tables)
    {
    }

    public void PreProcessObject(IComparisonObject comparisonObject)
    {
    }

    public void PostProcessObject(IComparisonObject comparisonObject)
    {
    }

    public void DisableObjects(string objectName, IDictionary<IDbTable, IList<IDbColumn>> tableColumns)
    {
    }

    public void EnableObjects(string objectName, IDictionary<IDbTable, IList<IDbColumn>> tableColumns)
    {
    }

    public IRecordsCache OpenCacheForReading(string cacheName, Guid cacheId)
    {
      throw new NotSupportedException();
    }

    public void ProcessCustomAction(StatementType statementType)
    {
      if (statementType == StatementType.Commit)
        scriptBuilder.ProcessCustomStatement(dmlGenerator.GenerateCommit(), Options);
    }

    public void ProcessObjectsBeforeTransaction(ICollection<IDbTable> tables)
    {
    }

    public void ProcessObjectsAfterTransaction(ICollection<IDbTable> tables)
    {
    }

    public void ProcessDdlTriggers(string name, bool enable, IList<string> triggerNames, int index)
    {
    }

    public void ProcessDeletes(string tableName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage firstStorage, ISyncRecordsStorage secondStorage, ISyncRecordsStorage thirdStorage)
    {
      throw new NotSupportedException();
    }

    public void ProcessUpdates(string tableName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage storage)
    {
      throw new NotSupportedException();
    }

    public void SetSessionOptions()
    {
    }

    public void RestoreSessionOptions()
    {
    }

    public void ProcessAction(ScriptAction action, IOptionGroup options)
    {
      throw new NotSupportedException();
    }
  }
}
