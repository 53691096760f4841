using Devart.SytaTor.DataGeneration.Enums;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IValueDistributionOptions
  {
    ValueDistributionMode ValueDistributionMode { get; set; }

    int SeedValue { get; set; }
  }
}
