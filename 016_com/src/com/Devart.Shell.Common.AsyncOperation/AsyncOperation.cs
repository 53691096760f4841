namespace Devart.Shell.Common.AsyncOperation
{
  public abstract class AsyncOperation : IAsyncOperation
  {
    private volatile bool cancelRequested;

    public bool IsDone { get; protected set; }

    public bool CancelRequested
    {
      get { return cancelRequested; }
      protected set { cancelRequested = value; }
    }

    public bool HasCompleted
    {
      get { return IsDone; }
    }

    public virtual void Cancel()
    {
      cancelRequested = true;
    }
  }
}
