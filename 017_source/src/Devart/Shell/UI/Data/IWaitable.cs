namespace Devart.Shell.UI.Data
{
  public interface IWaitable
  {
    bool IsWaiting { get; }

    void BeginWait();

    void EndWait();
  }
}
