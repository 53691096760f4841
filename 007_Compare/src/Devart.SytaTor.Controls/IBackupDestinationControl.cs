namespace Devart.SytaTor.Controls
{
  public interface IBackupDestinationControl : IDestination
  {
  }
}
