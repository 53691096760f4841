using System;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DateTimeOptionsViewModel : ObservableGeneratorOptions
  {
    private readonly DateGeneratorOptions dateOptions;
    private readonly TimeGeneratorOptions timeOptions;

    public DateTimeOptionsViewModel(IGeneratorOptions options)
      : base(options)
    {
      dateOptions = options as DateGeneratorOptions;
      timeOptions = options as TimeGeneratorOptions;
    }

    public bool IsTime
    {
      get { return timeOptions != null; }
    }

    public DateTime MinDate
    {
      get { return dateOptions.MinDate; }
      set
      {
        dateOptions.MinDate = value;
        OnPropertyChanged("MinDate");
      }
    }

    public DateTime MaxDate
    {
      get { return dateOptions.MaxDate; }
      set
      {
        dateOptions.MaxDate = value;
        OnPropertyChanged("MaxDate");
      }
    }

    public DateTime MinAllowedDate
    {
      get { return dateOptions.MinAllowedDate; }
    }

    public DateTime MaxAllowedDate
    {
      get { return dateOptions.MaxAllowedDate; }
    }

    public TimeSpan MinTime
    {
      get { return timeOptions.MinTime; }
      set
      {
        timeOptions.MinTime = value;
        OnPropertyChanged("MinTime");
      }
    }

    public TimeSpan MaxTime
    {
      get { return timeOptions.MaxTime; }
      set
      {
        timeOptions.MaxTime = value;
        OnPropertyChanged("MaxTime");
      }
    }

    public ValueDistributionMode ValueDistributionMode
    {
      get { return ((IValueDistributionOptions)GeneratorOptions).ValueDistributionMode; }
      set
      {
        ((IValueDistributionOptions)GeneratorOptions).ValueDistributionMode = value;
        OnPropertyChanged("ValueDistributionMode");
      }
    }

    public int SeedValue
    {
      get { return ((IValueDistributionOptions)GeneratorOptions).SeedValue; }
      set
      {
        ((IValueDistributionOptions)GeneratorOptions).SeedValue = value;
        OnPropertyChanged("SeedValue");
      }
    }
  }
}
