namespace Devart.Shell
{
  public interface IRunnable
  {
    bool IsRunning { get; }
  }
}
