namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgDataAlgebra
  {
    object GetMiddlePoint(object startRangeValue, object endRangeValue);
  }
}
