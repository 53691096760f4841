namespace Devart.SytaTor.Data
{
  public interface IDbCommandExtension
  {
    bool IsExecuting { get; }
  }
}
