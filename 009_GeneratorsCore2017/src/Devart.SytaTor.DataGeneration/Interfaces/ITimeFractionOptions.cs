namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface ITimeFractionOptions
  {
    decimal MinFraction { get; set; }

    decimal MaxFraction { get; set; }

    decimal MinAllowedFraction { get; }

    decimal MaxAllowedFraction { get; }

    decimal DefaultMinFraction { get; }

    decimal DefaultMaxFraction { get; }

    bool IsRandomizeFraction { get; set; }
  }
}
