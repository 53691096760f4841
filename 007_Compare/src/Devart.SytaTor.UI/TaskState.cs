namespace Devart.SytaTor.UI
{
  public enum TaskState
  {
    Waiting,
    Active,
    Running,
    Complete
  }
}
