using System.ComponentModel;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Views
{
  public abstract class GeneratorOptionsViewModel : INotifyPropertyChanged
  {
    protected GeneratorOptionsViewModel(IGeneratorOptions options)
    {
      GeneratorOptions = options;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public IGeneratorOptions GeneratorOptions { get; private set; }

    public IIncrementOptions IncrementOptions
    {
      get { return GeneratorOptions as IIncrementOptions; }
    }

    public object MinValue
    {
      get { return MinMaxOptions.MinValue; }
      set
      {
        MinMaxOptions.MinValue = value;
        OnPropertyChanged("MinValue");
      }
    }

    public object MaxValue
    {
      get { return MinMaxOptions.MaxValue; }
      set
      {
        MinMaxOptions.MaxValue = value;
        OnPropertyChanged("MaxValue");
      }
    }

    public object MinAllowedValue
    {
      get { return MinMaxOptions.MinAllowedValue; }
    }

    public object MaxAllowedValue
    {
      get { return MinMaxOptions.MaxAllowedValue; }
    }

    public virtual bool SequentialDistributionMode
    {
      get
      {
        var options = GeneratorOptions as IValueDistributionOptions;
        return options != null && options.ValueDistributionMode == ValueDistributionMode.Sequential;
      }
      set
      {
        var options = GeneratorOptions as IValueDistributionOptions;
        if (options == null)
          return;
        options.ValueDistributionMode = value ? ValueDistributionMode.Sequential : ValueDistributionMode.Random;
        OnPropertyChanged("SequentialDistributionMode");
      }
    }

    private IMinMaxValueOptions MinMaxOptions
    {
      get { return (IMinMaxValueOptions)GeneratorOptions; }
    }

    public virtual IValueDistributionView GetValueDistributionView()
    {
      return null;
    }

    protected void OnPropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
