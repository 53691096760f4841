using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.SytaTor.Compare
{
  public abstract class DatabaseSynchronization<TObject> : AsyncOperation, IStorageSynchronization, IDisposable
  {
    private DbConnection connection;
    private volatile bool isInStartThread;

    public event EventHandler<OutputMessageEventArgs> Output;

    public event EventHandler<ComparisonErrorEventArgs> Error;

    public event EventHandler<ProgressEventArgs> Progress;

    public event EventHandler<AsyncExceptionEventArgs> Failed;

    public event EventHandler<ComparisonProgressEventArgs> OperationProgress;

    public int ErrorCount { get; private set; }

    public bool IsInStartThread
    {
      get { return isInStartThread; }
    }

    public bool IsInJobThread { get; private set; }

    public virtual bool SupportsDetailedProgress
    {
      get { return false; }
    }

    public IOptionGroup Options { get; set; }

    public IErrorProvider ErrorProvider { get; set; }

    public DatabaseComparison<TObject> Comparison { get; private set; }

    public bool SourceToTargetDirection { get; set; }

    public string DocumentBaseName { get; set; }

    public string TargetSchema { get; set; }

    public bool IgnoreAllErrors { get; set; }

    public DatabaseMetadataProvider SourceProvider
    {
      get { return (DatabaseMetadataProvider)(SourceToTargetDirection ? Comparison.SourceProvider : Comparison.TargetProvider); }
    }

    public DatabaseMetadataProvider TargetProvider
    {
      get { return (DatabaseMetadataProvider)(SourceToTargetDirection ? Comparison.TargetProvider : Comparison.SourceProvider); }
    }

    IMetadataProvider IStorageSynchronization.SourceProvider
    {
      get { return SourceProvider; }
    }

    IMetadataProvider IStorageSynchronization.TargetProvider
    {
      get { return TargetProvider; }
    }

    public IList<TObject> ComparisonObjects
    {
      get { return Comparison.Result.ComparisonObjects; }
    }

    public void Initialize(IStorageComparison comparison)
    {
      Comparison = (DatabaseComparison<TObject>)comparison;
      SourceToTargetDirection = comparison.SourceToTargetDirection;
      TargetSchema = TargetProvider.SchemaName;
      if (Options == null)
        Options = comparison.Options as ComparisonOptionsContainer ?? CreateOptions();
    }

    protected abstract IOptionGroup CreateOptions();

    public void OnComparisonChanged(DatabaseComparison<TObject> oldComparison, DatabaseComparison<TObject> newComparison)
    {
      if (Comparison == oldComparison)
        Options = newComparison.Options as ComparisonOptionsContainer ?? Options;
    }

    public string GetSynchronizationFileName(bool appendTimestamp)
    {
      string name = string.IsNullOrEmpty(DocumentBaseName) ? SourceProvider.SchemaName + "_" + TargetSchema : DocumentBaseName;
      if (appendTimestamp)
        name += "_" + DateTime.Now.ToString(Options.GetValue<string>("TimeStampFormat"), CultureInfo.InvariantCulture);
      return name;
    }

    public void Invoke()
    {
      Start(true);
    }

    public void Dispose()
    {
      Cancel();
    }

    protected override void DoWork()
    {
      isInStartThread = true;
      try
      {
        Synchronize(Options.GetValue<SynchronizeType>("SynchronizeType"));
      }
      catch (Exception ex)
      {
        if (Failed == null)
          throw;
        Failed(this, new AsyncExceptionEventArgs(this, ex));
      }
      finally
      {
        isInStartThread = false;
      }
    }

    protected virtual void Synchronize(SynchronizeType synchronizeType)
    {
      if (synchronizeType == SynchronizeType.Direct)
      {
        SynchronizeDirect();
        return;
      }
      string fileName = Options.GetValue<string>(synchronizeType == SynchronizeType.Editor ? "SynchronizationEditorFileName" : "SynchronizationFileName");
      using (StreamWriter writer = new StreamWriter(fileName))
        Synchronize(synchronizeType, writer);
    }

    public void SynchronizeDirect()
    {
      if (SytaTorUtils.GetOptionValue(Options, "BackupDatabase", false))
        new DataSourceExport(new DataSourceExportModel
        {
          Connection = TargetProvider.ConnectionSupport, Database = TargetSchema, IncludeData = true, SourceType = StorageTypes.Database,
          DestinationType = StorageTypes.ScriptsFolder, DestinationPath = Path.Combine(Options.GetValue<string>("BackupPathName"), TargetSchema)
        }).Start(true);
      Synchronize(SynchronizeType.Direct, null);
    }

    public string GetScript()
    {
      StringWriter writer = new StringWriter();
      Synchronize(SynchronizeType.Editor, writer);
      return writer.ToString();
    }

    public void Synchronize(SynchronizeType synchronizeType, TextWriter scriptWriter)
    {
      bool direct = synchronizeType == SynchronizeType.Direct;
      IsDone = HasCompleted = false;
      CancelRequested = false;
      ErrorCount = 0;
      ScriptBuilder builder = new ScriptBuilder(direct ? new Action<string>(Execute) : null) { ScriptWriter = scriptWriter, ExcludeComments = SytaTorUtils.GetOptionValue(Options, "ExcludeComments", false) };
      if (direct)
        connection = TargetProvider.CreateConnection();
      IsInJobThread = true;
      try
      {
        builder.ProcessComment(string.Format("Synchronization of {0} with {1}", TargetSchema, SourceProvider.SchemaName), true);
        List<string> statements = GetStatements().ToList();
        if (statements.Count > 0 && SytaTorUtils.GetOptionValue(Options, "ExecuteAsSingleTransaction", false))
        {
          statements.Insert(0, "START TRANSACTION");
          statements.Add("COMMIT");
        }
        statements = GetCustomScripts("Before").Concat(statements).Concat(GetCustomScripts("After")).ToList();
        for (int i = 0; i < statements.Count && !CancelRequested; i++)
        {
          builder.ProcessCustomStatement(statements[i], null);
          if (Progress != null)
            Progress(this, new ProgressEventArgs(i + 1, statements.Count) { Data = statements[i] });
        }
      }
      finally
      {
        IsDone = HasCompleted = true;
        IsInJobThread = false;
        if (connection != null)
          connection.Dispose();
        connection = null;
      }
    }

    protected abstract IEnumerable<string> GetStatements();

    private IEnumerable<string> GetCustomScripts(string position)
    {
      ExecuteCustomScriptType type = SytaTorUtils.GetOptionValue(Options, "ExecuteCustomScriptType" + position, ExecuteCustomScriptType.ExecuteCustomScriptTypeNone);
      if ((type & ExecuteCustomScriptType.UseEmbeddedScript) == 0)
        yield break;
      string script = (type & ExecuteCustomScriptType.UseExternalScript) != 0
        ? File.ReadAllText(Options.GetValue<string>("ExternalScript" + position)) : Options.GetValue<string>("EmbeddedScript" + position);
      if (!string.IsNullOrWhiteSpace(script))
        yield return script;
    }

    protected string QualifiedName(string name)
    {
      return TargetProvider.QuoteName(TargetSchema) + "." + TargetProvider.QuoteName(name);
    }

    private void Execute(string statement)
    {
      if (Output != null)
        Output(this, new OutputMessageEventArgs(statement));
      DataDirectSynchronizationStrategy.ExecuteStatement(connection, statement, this, CountError, IgnoreAllErrors);
    }

    private void CountError(object sender, ComparisonErrorEventArgs e)
    {
      ErrorCount++;
      if (Error != null)
        Error(sender, e);
    }
  }
}
