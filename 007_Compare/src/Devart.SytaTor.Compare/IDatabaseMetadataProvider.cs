namespace Devart.SytaTor.Compare
{
  public interface IDatabaseMetadataProvider : IMetadataProvider
  {
    new IDataConnectionSupport ConnectionSupport { get; set; }
  }
}
