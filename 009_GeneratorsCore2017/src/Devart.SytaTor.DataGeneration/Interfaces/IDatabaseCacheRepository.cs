namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDatabaseCacheRepository
  {
  }
}
