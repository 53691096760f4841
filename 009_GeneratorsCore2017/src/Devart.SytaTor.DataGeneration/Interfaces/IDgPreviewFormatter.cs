namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgPreviewFormatter
  {
    object Format(object value);
  }
}
