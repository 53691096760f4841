using Devart.Shell.Common.AsyncOperation;

namespace Devart.SytaTor.Compare
{
  public abstract class ComparisonOperation : AsyncOperation
  {
    public ComparisonOperationType OperationType { get; protected set; }
  }
}
