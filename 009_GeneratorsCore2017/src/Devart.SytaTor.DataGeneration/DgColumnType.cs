namespace Devart.SytaTor.DataGeneration
{
  public class DgColumnType
  {
  }
}
