namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgPreviewValueConverter
  {
    object PrepareValue(string typeName, object value);
  }
}
