namespace Devart.SytaTor
{
  public class CommonOptions
  {
  }
}
