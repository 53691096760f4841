namespace Devart.SytaTor.Compare
{
  public class WarningInfo
  {
  }
}
