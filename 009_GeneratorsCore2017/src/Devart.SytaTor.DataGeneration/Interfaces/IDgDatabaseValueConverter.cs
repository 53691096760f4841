namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgDatabaseValueConverter
  {
    bool ConvertToProdiderType(DgColumnType c, object s, out object t);
  }
}
