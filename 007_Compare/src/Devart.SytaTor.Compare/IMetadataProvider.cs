namespace Devart.SytaTor.Compare
{
  public interface IMetadataProvider
  {
  }
}
