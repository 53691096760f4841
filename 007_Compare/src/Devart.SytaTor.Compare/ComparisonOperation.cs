using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public abstract class ComparisonOperation : IAsyncOperation
  {
    public ComparisonOperationType OperationType { get; protected set; }

    public bool CancelRequested { get; protected set; }

    public bool HasCompleted { get; protected set; }
  }
}
