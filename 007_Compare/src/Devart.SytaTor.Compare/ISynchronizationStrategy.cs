using System;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface ISynchronizationStrategy
  {
    event EventHandler<OutputMessageEventArgs> Output;

    event EventHandler<ProgressEventArgs> Progress;

    event EventHandler<ComparisonErrorEventArgs> Error;

    string Name { get; set; }

    bool CancelRequested { get; }

    bool IgnoreAllErrors { get; }

    string OperationStatus { get; set; }

    IOptionGroup Options { get; set; }

    bool Silent { get; }

    void ExecuteBeforeSynchronization();

    void ExecuteAfterSynchronization();

    void OutputFinishMessage(bool completed, int totalCount, int errorCount);

    void ProcessAction(ScriptAction action, IOptionGroup options);

    void Cancel();
  }
}
