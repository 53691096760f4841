using System.Threading;
using System.Threading.Tasks;

namespace App.SqlServer.Export
{
  internal partial class ExecuteScriptModel
  {
    public void RefreshDatabases()
    {
      m_cancelSource?.Cancel();
      m_cancelSource = null;
      GetDatabasePresenter().ConnectionSupport = GetConnectionSupport();
      if (databaseInitializer == null || GetConnectionSupport() == null)
        return;
      CancellationTokenSource cancelSource = m_cancelSource = new CancellationTokenSource();
      OnPropertyChanged("CanContinue");
      TaskScheduler scheduler = SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;
      databaseInitializer(cancelSource.Token).ContinueWith(task =>
      {
        task.Exception?.Flatten();
        if (m_cancelSource != cancelSource)
          return;
        m_cancelSource = null;
        OnPropertyChanged("CanContinue");
      }, scheduler);
    }
  }
}
