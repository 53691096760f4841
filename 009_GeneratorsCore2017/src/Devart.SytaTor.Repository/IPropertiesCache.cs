namespace Devart.SytaTor.Repository
{
  public interface IPropertiesCache
  {
    string GetCachedString(string value);
  }
}
