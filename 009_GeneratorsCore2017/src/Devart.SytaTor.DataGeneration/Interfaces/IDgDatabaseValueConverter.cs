namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgDatabaseValueConverter
  {
  }
}
