using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Views
{
  public abstract class IntervalGeneratorOptionsViewModel : GeneratorOptionsViewModel
  {
    protected IntervalGeneratorOptionsViewModel(IGeneratorOptions options)
      : base(options)
    {
    }

    public bool DistributionModeEnabled
    {
      get { return DistributionOptions != null; }
    }

    public bool IsSequential
    {
      get { return GeneratorOptions is IValueDistributionSequential; }
    }

    public bool IncrementEnabled
    {
      get { return SequentialDistributionMode; }
    }

    public bool RandomDistributionMode
    {
      get { return DistributionOptions.ValueDistributionMode == ValueDistributionMode.Random && DistributionOptions.SeedValue == 0; }
      set
      {
        if (!value)
          return;
        DistributionOptions.ValueDistributionMode = ValueDistributionMode.Random;
        SeedValue = 0;
      }
    }

    public bool RandomSeedDistributionMode
    {
      get { return DistributionOptions.ValueDistributionMode == ValueDistributionMode.Random && DistributionOptions.SeedValue != 0; }
      set
      {
        if (!value)
          return;
        DistributionOptions.ValueDistributionMode = ValueDistributionMode.Random;
        if (DistributionOptions.SeedValue == 0)
          SeedValue = 1;
      }
    }

    public int SeedValue
    {
      get { return DistributionOptions.SeedValue; }
      set
      {
        DistributionOptions.SeedValue = value;
        OnPropertyChanged("SeedValue");
      }
    }

    private IValueDistributionOptions DistributionOptions
    {
      get { return GeneratorOptions as IValueDistributionOptions; }
    }

    public abstract int GetMonthStartValue();

    public abstract int GetMonthMaxValue();
  }
}
