/*
 * Binds year-month interval generator options to the interval editor, where each property reads or
 * writes the options and raises a change notification named after itself. The randomize setters
 * keep at least one of year and month randomized, and turning sequential mode on forces both. The
 * increment's year and month are edited in place. The start and maximum are flattened to month
 * counts for the base class.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.DataGeneration.Oracle.Views;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using Devart.SytaTor.DataGeneration.Generators.Oracle;

namespace Devart.SytaTor.DataGeneration.Oracle.ViewModels
{
  class YMIntervalDistributionViewModel : IntervalGeneratorOptionsViewModel
  {
    private YMIntervalGeneratorOptions _options;

    public YMIntervalDistributionViewModel(IGeneratorOptions options)
      : base(options)
    {
      // The cast throws unless the options are YMIntervalGeneratorOptions.
      _options = (YMIntervalGeneratorOptions) options;
    }

    #region Properties

    [System.ComponentModel.Bindable(true)]
    public int MonthIncrement
    {
      get { return ((YMInterval) _options.Increment).Month; }
      set
      {
        ((YMInterval) _options.Increment).Month = value;
        OnPropertyChanged("MonthIncrement");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public int YearIncrement
    {
      get { return ((YMInterval) _options.Increment).Year; }
      set
      {
        ((YMInterval) _options.Increment).Year = value;
        OnPropertyChanged("YearIncrement");
      }
    }

    #endregion

    #region Year

    [System.ComponentModel.Bindable(true)]
    public int MinYear
    {
      get { return _options.MinYear; }
      set
      {
        _options.MinYear = value;
        OnPropertyChanged("MinYear");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public int MinYearMinValue
    {
      get { return _options.MinAllowedYear; }
    }

    [System.ComponentModel.Bindable(true)]
    public int MaxYear
    {
      get { return _options.MaxYear; }
      set
      {
        _options.MaxYear = value;
        OnPropertyChanged("MaxYear");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public int MaxYearMaxValue
    {
      get { return _options.MaxAllowedYear; }
    }

    [System.ComponentModel.Bindable(true)]
    public int MinMonth
    {
      get { return _options.MinMonth; }
      set
      {
        _options.MinMonth = value;
        OnPropertyChanged("MinMonth");
      }
    }

 
    [System.ComponentModel.Bindable(true)]
    public int MinMonthMinValue
    {
      get { return _options.MinAllowedMonth; }
    }

    [System.ComponentModel.Bindable(true)]
    public int MaxMonth
    {
      get { return _options.MaxMonth; }
      set
      {
        _options.MaxMonth = value;
        OnPropertyChanged("MaxMonth");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public int MaxMonthMaxValue
    {
      get { return _options.MaxAllowedMonth; }
    }

    [System.ComponentModel.Bindable(true)]
    public bool IsRandomizeYear
    {
      // Reads false while the year range is disabled by its allowed bounds.
      get { return _options.IsRandomizeYear && MinYearEnabled; }
      set
      {
        // Enabling is always accepted, but clearing is accepted only while month is randomized.
        if (value || IsRandomizeMonth)
        {
          _options.IsRandomizeYear = value;
          OnPropertyChanged("IsRandomizeYear");
        }
      }
    }

    [System.ComponentModel.Bindable(true)]
    public bool IsRandomizeMonth
    {
      get { return _options.IsRandomizeMonth; }
      set
      {
        // Uses the IsRandomizeYear getter, so month cannot be cleared while the year range is
        // disabled, even if the year flag is set.
        if (value || IsRandomizeYear)
        {
          _options.IsRandomizeMonth = value;
          OnPropertyChanged("IsRandomizeMonth");
        }
      }
    }

    [System.ComponentModel.Bindable(true)]
    public bool MaxYearEnabled
    {
      get
      {
        return MinYearEnabled && (IsRandomizeYear || SequentialDistributionMode);
      }
    }

    [System.ComponentModel.Bindable(true)]
    public bool MinYearEnabled
    {
      // Year editing needs both allowed bounds to be non-zero.
      get { return MaxYearMaxValue != 0 && MinYearMinValue != 0; }
    }

    [System.ComponentModel.Bindable(true)]
    public bool MaxMonthEnabled
    {
      get
      {
        return IsRandomizeMonth || SequentialDistributionMode;
      }
    }
    #endregion

    [System.ComponentModel.Bindable(true)]
    public override bool SequentialDistributionMode
    {
      get { return base.SequentialDistributionMode; }
      set
      {
        base.SequentialDistributionMode = value;

        if (value)
        {
          // Set through the properties so notifications fire; turning the mode off leaves both
          // flags as they are.
          IsRandomizeYear = true;
          IsRandomizeMonth = true;
        }
      }
    }

    public override int GetMonthStartValue()
    {
      // Flattens to a month count: MinYear 2 and MinMonth 3 give 27.
      return _options.MinYear * 12 + _options.MinMonth;
    }

    public override int GetMonthMaxValue()
    {
      // Same count for the upper bound: MaxYear 5 and MaxMonth 11 give 71.
      return _options.MaxYear * 12 + _options.MaxMonth;
    }

    public override IValueDistributionView GetValueDistributionView()
    {
      return new IntervalDistributionView();
    }
  }
}
