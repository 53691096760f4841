using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils.Report;

namespace Devart.SytaTor.Compare
{
  public abstract partial class DatabaseComparison<TObject> : ComparisonOperation, IStorageComparison, IDisposable
  {
    private volatile bool isRunning;
    private volatile bool cancelRequested;
    private volatile bool skipRequested;
    private SynchronizationContext context;

    protected DatabaseComparison()
    {
      SourceToTargetDirection = true;
      Mapper = new ComparisonObjectMapper();
      Mapper.ObjectFactory = (source, target) => (IComparisonObject)CompareTables((DbTable)source, (DbTable)target);
      ExcludedObjects = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      Result = new ComparisonResult<TObject>();
    }

    public new event EventHandler<AsyncOperationEventArgs> Done;

    public event EventHandler<AsyncExceptionEventArgs> Failed;

    public event EventHandler<ComparisonErrorEventArgs> Error;

    public event EventHandler<ProgressEventArgs> Progress;

    public event EventHandler<OutputMessageEventArgs> Output;

    public event EventHandler<ComparisonProgressEventArgs> OperationProgress;

    public IMetadataProvider SourceProvider { get; set; }

    public IMetadataProvider TargetProvider { get; set; }

    public bool SourceToTargetDirection { get; set; }

    public IOptionGroup Options { get; set; }

    public IComparisonObjectMapper Mapper { get; set; }

    public IDictionary<IDbObject, IList<DependencyInfo>> TargetDependencies { get; set; }

    public IDictionary<IDbObject, IList<DependencyInfo>> SourceDependencies { get; set; }

    public ICollection<string> ExcludedObjects { get; private set; }

    public ComparisonResult<TObject> Result { get; private set; }

    public ReportBuilder ReportBuilder { get; set; }

    public ComparisonStatusBarProvider StatusBarProvider { get; set; }

    public IErrorProvider ErrorProvider { get; set; }

    public ComparisonDescriber Describer { get; private set; }

    public bool UpdateStatusBar
    {
      get { return StatusBarProvider != null; }
    }

    public string Moniker { get; set; }

    public virtual IList<string> SupportedObjectTypes
    {
      get { return new[] { "Table" }; }
    }

    public bool CheckProperties()
    {
      return IsMetadataProvidersValid;
    }

    public bool IsRunning
    {
      get { return isRunning; }
    }

    public bool IsCancelRequested
    {
      get { return cancelRequested; }
    }

    public bool IsMetadataProvidersValid
    {
      get { return IsValid(SourceProvider) && IsValid(TargetProvider); }
    }

    private static bool IsValid(IMetadataProvider provider)
    {
      DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
      return database != null ? database.IsValid : provider != null;
    }

    public void Start()
    {
      Start(ComparisonOperationType.Compare, false);
    }

    public void Start(ComparisonOperationType operationType, bool synchronous)
    {
      OperationType = operationType;
      isRunning = true;
      context = synchronous ? null : SynchronizationContext.Current;
      if (synchronous)
        Compare();
      else
        new Thread(() => Compare()) { IsBackground = true }.Start();
    }

    public void Compare()
    {
      isRunning = true;
      cancelRequested = false;
      CancelRequested = HasCompleted = false;
      try
      {
        ComparisonResult<TObject> result = new ComparisonResult<TObject>();
        IList<string> excluded = GetExcludedObjectNames();
        ExcludedObjects.Clear();
        foreach (string name in excluded)
          ExcludedObjects.Add(name);
        DatabaseMetadataProvider source = (DatabaseMetadataProvider)SourceProvider;
        DatabaseMetadataProvider target = (DatabaseMetadataProvider)TargetProvider;
        OnOutput(string.Format("Comparing {0} with {1}", source.SchemaName, target.SchemaName));
        OnOperationProgress(new ComparisonProgressEventArgs(-1) { ProcessingObject = source.SchemaName });
        source.Open();
        target.Open();
        if (DescribeTaskIndex >= 0)
          OnOperationProgress(new ComparisonProgressEventArgs(DescribeTaskIndex)
          {
            SourceDescribeInfo = new DescribeProgressEventArgs { Position = 100, ObjectName = source.SchemaName },
            TargetDescribeInfo = new DescribeProgressEventArgs { Position = 100, ObjectName = target.SchemaName }
          });
        if (MappingTaskIndex >= 0)
          OnOperationProgress(new ComparisonProgressEventArgs(MappingTaskIndex));
        List<KeyValuePair<DbTable, DbTable>> pairs = GetTablePairs(source.Tables, target.Tables);
        skipRequested = false;
        for (int index = 0; index < pairs.Count && !cancelRequested && !skipRequested; index++)
        {
          KeyValuePair<DbTable, DbTable> pair = pairs[index];
          OnOperationProgress(new ComparisonProgressEventArgs(CompareTaskIndex) { ProcessingObject = (pair.Key ?? pair.Value).Name, ObjectsCount = pairs.Count, ObjectsProcessed = index });
          TObject comparisonObject = CompareTables(pairs[index].Key, pairs[index].Value);
          if (ExcludedObjects.Contains((pair.Key ?? pair.Value).Name))
            SetIncluded(comparisonObject, false);
          result.ComparisonObjects.Add(comparisonObject);
          result.SuccessfulObjectsCount++;
          if (ReportBuilder != null)
            ReportBuilder.AddLine(GetName(comparisonObject));
          ProgressEventArgs progress = new ProgressEventArgs(index + 1, pairs.Count);
          Raise(() => Progress?.Invoke(this, progress));
        }
        Result = result;
        isRunning = false;
        HasCompleted = !cancelRequested;
        Raise(() => Done?.Invoke(this, new AsyncOperationEventArgs(this)));
      }
      catch (Exception ex)
      {
        isRunning = false;
        if (Failed == null)
          throw;
        Raise(() => Failed(this, new AsyncExceptionEventArgs(this, ex)));
      }
      finally
      {
        context = null;
      }
    }

    private void Raise(Action raise)
    {
      if (context != null)
        context.Post(state => raise(), null);
      else
        raise();
    }

    private List<KeyValuePair<DbTable, DbTable>> GetTablePairs(IEnumerable<DbTable> sourceTables, IEnumerable<DbTable> targetTables)
    {
      Dictionary<string, DbTable> unpaired = new Dictionary<string, DbTable>(StringComparer.OrdinalIgnoreCase);
      foreach (DbTable table in targetTables)
        unpaired[table.Name] = table;
      List<KeyValuePair<DbTable, DbTable>> pairs = new List<KeyValuePair<DbTable, DbTable>>();
      foreach (DbTable table in sourceTables)
      {
        DbTable targetTable;
        string targetName = Mapper.GetTargetName(table.Name);
        unpaired.TryGetValue(targetName, out targetTable);
        unpaired.Remove(targetName);
        pairs.Add(new KeyValuePair<DbTable, DbTable>(table, targetTable));
      }
      foreach (DbTable table in targetTables)
      {
        if (unpaired.ContainsKey(table.Name))
          pairs.Add(new KeyValuePair<DbTable, DbTable>(null, table));
      }
      pairs.Sort((x, y) => string.Compare((x.Key ?? x.Value).Name, (y.Key ?? y.Value).Name, StringComparison.OrdinalIgnoreCase));
      return pairs;
    }

    public void Map(ResetMapType resetMapType)
    {
      Mapper.ResetMapType = resetMapType;
      if (resetMapType == ResetMapType.Common)
        Mapper.Mappings.Clear();
      isRunning = true;
      cancelRequested = false;
      CancelRequested = HasCompleted = false;
      try
      {
        DatabaseMetadataProvider source = (DatabaseMetadataProvider)SourceProvider;
        DatabaseMetadataProvider target = (DatabaseMetadataProvider)TargetProvider;
        Describer = new ComparisonDescriber();
        if (!Describe(source) || !Describe(target))
        {
          Describer.Canceled = true;
          return;
        }
        Describer.IsDone = true;
        if (resetMapType == ResetMapType.Common)
          Mapper.ComparisonObjects.Clear();
        Mapper.SourceUnmappedObjects.Clear();
        Mapper.TargetUnmappedObjects.Clear();
        List<IComparisonObject> mapped = new List<IComparisonObject>();
        foreach (KeyValuePair<DbTable, DbTable> pair in GetTablePairs(source.Tables, target.Tables))
        {
          if (pair.Key == null || pair.Value == null)
            (pair.Key != null ? Mapper.SourceUnmappedObjects : Mapper.TargetUnmappedObjects).Add(pair.Key ?? pair.Value);
          else
          {
            IComparisonObject comparisonObject = (IComparisonObject)CompareTables(pair.Key, pair.Value);
            comparisonObject.IncludeInComparison = !ExcludedObjects.Contains(pair.Key.Name);
            mapped.Add(comparisonObject);
          }
        }
        Mapper.ComparisonObjects.Clear();
        foreach (IComparisonObject comparisonObject in mapped)
          Mapper.ComparisonObjects.Add(comparisonObject);
        Mapper.MappingDone = !cancelRequested;
        HasCompleted = true;
      }
      catch (Exception ex)
      {
        if (Failed == null)
          throw;
        Failed(this, new AsyncExceptionEventArgs(this, ex));
      }
      finally
      {
        isRunning = false;
        IsDone = true;
        if (Done != null)
          Done(this, new AsyncOperationEventArgs(this));
      }
    }

    public void ClearMap()
    {
      Mapper.ComparisonObjects.Clear();
      Mapper.MappingDone = false;
    }

    public void Remap(ResetMapType resetMapType)
    {
      Map(resetMapType);
    }

    private bool Describe(DatabaseMetadataProvider provider)
    {
      while (true)
      {
        try
        {
          provider.Open();
          return true;
        }
        catch (Exception ex)
        {
          ComparisonErrorEventArgs args = new ComparisonErrorEventArgs(ex, null);
          if (Error != null)
            Error(this, args);
          if (!args.Handled)
            throw;
          if (args.Action != ErrorAction.RetryMapping)
            return args.Action != ErrorAction.CancelMapping;
        }
      }
    }

    protected abstract TObject CompareTables(DbTable source, DbTable target);

    protected abstract void SetIncluded(TObject comparisonObject, bool included);

    protected abstract bool IsIncluded(TObject comparisonObject);

    protected abstract string GetName(TObject comparisonObject);

    public IList<string> GetExcludedObjectNames()
    {
      if (Result.ComparisonObjects.Count == 0 && Mapper.MappingDone)
        return Mapper.ComparisonObjects.Where(o => !o.IncludeInComparison).Select(o => o.Source.Name).ToList();
      return Result.ComparisonObjects.Count > 0 ? Result.ComparisonObjects.Where(o => !IsIncluded(o)).Select(GetName).ToList() : ExcludedObjects.ToList();
    }

    protected virtual int DescribeTaskIndex
    {
      get { return 0; }
    }

    protected virtual int MappingTaskIndex
    {
      get { return 2; }
    }

    protected virtual int CompareTaskIndex
    {
      get { return 3; }
    }

    public bool CanSkip
    {
      get { return isRunning; }
    }

    public void Skip()
    {
      skipRequested = true;
    }

    private void OnOperationProgress(ComparisonProgressEventArgs args)
    {
      Raise(() => OperationProgress?.Invoke(this, args));
    }

    protected void OnOutput(string message)
    {
      Raise(() => Output?.Invoke(this, new OutputMessageEventArgs(message)));
    }

    public override void Cancel()
    {
      cancelRequested = true;
      base.Cancel();
    }

    public void Dispose()
    {
      Cancel();
    }
  }
}
