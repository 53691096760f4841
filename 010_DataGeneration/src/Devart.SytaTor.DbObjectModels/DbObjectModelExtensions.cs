using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public static class DbObjectModelExtensions
  {
    public static void SetCachedString(this IDbObjectModel model, byte propertyId, string value, IPropertiesCache cache)
    {
      model.Properties.SetProperty(propertyId, cache != null ? cache.GetCachedString(value) : value);
    }
  }
}
