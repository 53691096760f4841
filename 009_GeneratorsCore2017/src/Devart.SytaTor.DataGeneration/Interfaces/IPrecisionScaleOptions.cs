namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IPrecisionScaleOptions
  {
    int Precision { get; set; }

    int Scale { get; set; }
  }
}
