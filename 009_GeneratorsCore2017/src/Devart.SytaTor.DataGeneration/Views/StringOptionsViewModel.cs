using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class StringOptionsViewModel : ObservableGeneratorOptions
  {
    private readonly StringGeneratorOptions options;

    public StringOptionsViewModel(IGeneratorOptions options)
      : base(options)
    {
      this.options = (StringGeneratorOptions)options;
    }

    public int MinLength
    {
      get { return options.MinLength; }
      set
      {
        options.MinLength = value;
        OnPropertyChanged("MinLength");
      }
    }

    public int MaxLength
    {
      get { return options.MaxLength; }
      set
      {
        options.MaxLength = value;
        OnPropertyChanged("MaxLength");
      }
    }

    public int MaxAllowedLength
    {
      get { return options.MaxAllowedLength; }
    }

    public bool AllowNulls
    {
      get { return options.AllowNulls; }
      set
      {
        options.AllowNulls = value;
        OnPropertyChanged("AllowNulls");
      }
    }

    public int NullProportion
    {
      get { return options.NullProportion; }
      set
      {
        options.NullProportion = value;
        OnPropertyChanged("NullProportion");
      }
    }

    public bool AllowEmptyStrings
    {
      get { return options.AllowEmptyStrings; }
      set
      {
        options.AllowEmptyStrings = value;
        OnPropertyChanged("AllowEmptyStrings");
      }
    }

    public int EmptyStringProportion
    {
      get { return options.EmptyStringProportion; }
      set
      {
        options.EmptyStringProportion = value;
        OnPropertyChanged("EmptyStringProportion");
      }
    }

    public bool Unique
    {
      get { return options.Unique; }
      set
      {
        options.Unique = value;
        OnPropertyChanged("Unique");
      }
    }

    public int SeedValue
    {
      get { return options.SeedValue; }
      set
      {
        options.SeedValue = value;
        OnPropertyChanged("SeedValue");
      }
    }
  }
}
