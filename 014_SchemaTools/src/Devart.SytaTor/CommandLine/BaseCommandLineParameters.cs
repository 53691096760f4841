namespace Devart.SytaTor
{
  public class BaseCommandLineParameters
  {
  }
}
