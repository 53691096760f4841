namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface INullableOptions
  {
    bool AllowNulls { get; set; }

    int NullProportion { get; set; }
  }
}
