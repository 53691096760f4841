namespace Devart.SytaTor.Compare.Cache
{
  public interface IBlobStream
  {
  }
}
