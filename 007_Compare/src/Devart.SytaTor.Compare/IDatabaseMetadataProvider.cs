namespace Devart.SytaTor.Compare
{
  public interface IDatabaseMetadataProvider : IMetadataProvider
  {
  }
}
