namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface ITimeZoneOptions
  {
    int MinTimeZone { get; set; }

    int MaxTimeZone { get; set; }

    bool IsRandomizeZone { get; set; }
  }
}
