namespace Devart.SytaTor.DataGeneration.Options
{
  public class EnumItem
  {
  }
}
