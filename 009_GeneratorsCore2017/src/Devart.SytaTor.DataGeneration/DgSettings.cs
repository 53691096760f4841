namespace Devart.SytaTor.DataGeneration
{
  public class DgSettings
  {
  }
}
