using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.SytaTor.Compare
{
  public abstract class DatabaseSynchronization<TObject> : AsyncOperation
  {
    private DbConnection connection;

    public event EventHandler<OutputMessageEventArgs> Output;

    public event EventHandler<ComparisonErrorEventArgs> Error;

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

    public IList<TObject> ComparisonObjects
    {
      get { return Comparison.Result.ComparisonObjects; }
    }

    public void Initialize(IStorageComparison comparison)
    {
      Comparison = (DatabaseComparison<TObject>)comparison;
      SourceToTargetDirection = comparison.SourceToTargetDirection;
      TargetSchema = TargetProvider.SchemaName;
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
      ScriptBuilder builder = new ScriptBuilder(direct ? new Action<string>(Execute) : null) { ScriptWriter = scriptWriter };
      if (direct)
        connection = TargetProvider.CreateConnection();
      try
      {
        builder.ProcessComment(string.Format("Synchronization of {0} with {1}", TargetSchema, SourceProvider.SchemaName), true);
        foreach (string statement in GetStatements())
        {
          if (CancelRequested)
            break;
          builder.ProcessCustomStatement(statement, null);
        }
      }
      finally
      {
        IsDone = HasCompleted = true;
        if (connection != null)
          connection.Dispose();
        connection = null;
      }
    }

    protected abstract IEnumerable<string> GetStatements();

    protected string QualifiedName(string name)
    {
      return TargetProvider.QuoteName(TargetSchema) + "." + TargetProvider.QuoteName(name);
    }

    private void Execute(string statement)
    {
      if (Output != null)
        Output(this, new OutputMessageEventArgs(statement));
      DataDirectSynchronizationStrategy.ExecuteStatement(connection, statement, this, Error, IgnoreAllErrors);
    }
  }
}
