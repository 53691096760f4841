namespace Devart.SytaTor
{
  public interface ILocation
  {
  }
}
