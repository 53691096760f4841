using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class WeightedListOptionsViewModel
  {
    public WeightedListOptionsViewModel(IGeneratorOptions options, DgSettings settings)
    {
      Options = options;
      Settings = settings;
    }

    public WeightedListOptionsViewModel(IGeneratorOptions options)
      : this(options, null)
    {
    }

    public IGeneratorOptions Options { get; private set; }

    public DgSettings Settings { get; private set; }

    public virtual object GetNewWeightedListValue(DgColumnType type)
    {
      return string.Empty;
    }
  }
}
