using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class WeightedListOptionsViewModel : ObservableGeneratorOptions
  {
    public WeightedListOptionsViewModel(IGeneratorOptions options, DgSettings settings)
      : base(options)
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

    public List<WeightedListItem> Values
    {
      get { return ((WeightedListGeneratorOptions)Options).Values; }
      set
      {
        ((WeightedListGeneratorOptions)Options).Values = value;
        OnPropertyChanged("Values");
      }
    }

    public virtual object GetNewWeightedListValue(DgColumnType type)
    {
      return string.Empty;
    }
  }
}
