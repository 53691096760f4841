using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class EnumGeneratorOptionsViewModel : ObservableGeneratorOptions
  {
    private readonly EnumGeneratorOptions options;

    public EnumGeneratorOptionsViewModel(IGeneratorOptions options)
      : base(options)
    {
      this.options = (EnumGeneratorOptions)options;
    }

    public List<string> Items
    {
      get { return options.Items; }
      set
      {
        options.Items = value;
        OnPropertyChanged("Items");
      }
    }

    public bool MultipleValues
    {
      get { return options.MultipleValues; }
      set
      {
        options.MultipleValues = value;
        OnPropertyChanged("MultipleValues");
      }
    }
  }
}
