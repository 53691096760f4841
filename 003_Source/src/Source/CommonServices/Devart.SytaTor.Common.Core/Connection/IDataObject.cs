namespace Devart.SytaTor
{
  public interface IDataObject
  {
  }
}
