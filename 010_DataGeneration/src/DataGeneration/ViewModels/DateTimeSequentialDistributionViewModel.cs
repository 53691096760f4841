/*
 * Adapts options that implement IDSIntervalOptions for data binding, where each bindable property
 * reads or writes the shared _options object and raises a change notification named after itself.
 * The day, time and fraction randomize flags are mirrored in the _randomizedDateTimeType flag set,
 * and the setters use it to refuse clearing the only part still randomized. Changing the day or
 * time flag runs correction helpers that swap the min and max time or fraction values when MinDay
 * is negative. The sequential increment is split into a days part and an hours-minutes-seconds
 * part, and each part is edited on its own.
 */
using System;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle.Views;
using Devart.SytaTor.DataGeneration.Oracle.Interfaces;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Oracle.ViewModels
{
  internal class DateTimeSequentialDistributionViewModel : GeneratorOptionsViewModel, IDateTimeSequentialDistributionViewModel
  {
    #region Fields
    /// <summary>
    /// This is the same object the base class receives, seen through its interval interface;
    /// TimeOptions and TimeFractionOptions return it under other interfaces.
    /// </summary>
    private IDSIntervalOptions _options;
    /// <summary>
    /// Flag set of the parts now randomized. It starts empty, is filled from the options in the
    /// constructor, and the setters keep it in step so they can tell when a part is the last one
    /// left.
    /// </summary>
    private DateTimeType _randomizedDateTimeType;
    #endregion

    #region .ctors
    public DateTimeSequentialDistributionViewModel(IGeneratorOptions options)
      : base(options)
    {
      // The options must implement IDSIntervalOptions; otherwise _options is null and the next
      // line throws.
      _options = options as IDSIntervalOptions;

      if (_options.IsRandomizeDay)
        _randomizedDateTimeType |= DateTimeType.Day;

      if (_options.IsRandomizeTime)
        _randomizedDateTimeType |= DateTimeType.Time;

      if (_options.IsRandomizeFraction)
        _randomizedDateTimeType |= DateTimeType.Fraction;
    }
    #endregion

    #region Methods
    public override IValueDistributionView GetValueDistributionView()
    {
      return new DateTimeValueDistributionView();
    }
    #endregion

    #region Properties

    public int SequentialDateValue
    {
      get { return ((TimeSpan) IncrementOptions.Increment).Days; }
      set
      {
        var ts = (TimeSpan) IncrementOptions.Increment;
        // Increment is unboxed as a TimeSpan, so it must hold one. Only the days are replaced and
        // sub-second parts are dropped, so 2.03:04:05.5 set to 5 becomes 5.03:04:05.
        IncrementOptions.Increment = new TimeSpan(value, ts.Hours, ts.Minutes, ts.Seconds);
        OnPropertyChanged("SequentialDateValue");
      }
    }

    public int MinSequentialDateValue
    {
      get { return ((TimeSpan) IncrementOptions.MinIncrement).Days; }
    }

    public int MaxSequentialDateValue
    {
      get { return ((TimeSpan) IncrementOptions.MaxIncrement).Days; }
    }

    public bool SupportSequentialDistributionMode
    {
      get { return true; }
    }

    public TimeSpan SequentialTimeValue
    {
      // Leaves out the days and any sub-second part of the increment.
      get { return new TimeSpan(((TimeSpan) IncrementOptions.Increment).Hours, ((TimeSpan) IncrementOptions.Increment).Minutes, ((TimeSpan) IncrementOptions.Increment).Seconds); }
      set
      {
        var ts = (TimeSpan) IncrementOptions.Increment;
        // Keeps the days of the current increment and takes hours, minutes and seconds from the
        // value; the value's own days and milliseconds are ignored.
        IncrementOptions.Increment = new TimeSpan(ts.Days, value.Hours, value.Minutes, value.Seconds);
        OnPropertyChanged("SequentialTimeValue");
      }
    }

    public ITimeOptions TimeOptions
    {
      get { return _options; }
    }

    [System.ComponentModel.Bindable(true)]
    public TimeSpan MinTime
    {
      get { return _options.MinTime; }
      set
      {
        _options.MinTime = value;
        OnPropertyChanged("MinTime");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public TimeSpan MaxTime
    {
      get { return _options.MaxTime; }
      set
      {
        _options.MaxTime = value;
        OnPropertyChanged("MaxTime");
      }
    }

    public bool SupportDateSequentialDistributionMode
    {
      get { return true; }
    }

    public ITimeFractionOptions TimeFractionOptions
    {
      get { return _options; }
    }
    #endregion

    #region IDateTimeOptionsViewModel<TimeSpan> Members

    [System.ComponentModel.Bindable(true)]
    public bool MaxTimeEnabled
    {
      // The upper time bound is editable only while time is randomized or sequential mode is on.
      get { return IsRandomizeTime || SequentialDistributionMode; }
    }

    [System.ComponentModel.Bindable(true)]
    public bool IsRandomizeTimeSupported
    {
      get { return true; }
    }

    [System.ComponentModel.Bindable(true)]
    public bool IsRandomizeTime
    {
      get { return _options.IsRandomizeTime; }
      set
      {
        // Enabling is always accepted. Disabling is accepted only while another part stays
        // randomized, so a flag set of exactly Time blocks it.
        if (IsRandomizeTime != value)
        {
          if (value)
          {
            _options.IsRandomizeTime = value;
            _randomizedDateTimeType |= DateTimeType.Time;
            OnPropertyChanged("IsRandomizeTime");
            // Returning early means enabling skips the fraction correction below.
            return;
          }
          else
          {
            if (_randomizedDateTimeType != DateTimeType.Time)
            {
              _options.IsRandomizeTime = value;
              // XOR clears the Time bit, which is expected to be set because the option flag was
              // true.
              _randomizedDateTimeType ^= DateTimeType.Time;
              OnPropertyChanged("IsRandomizeTime");
            }
          }

          // This runs after any disabling attempt, even a refused one. When day is not randomized,
          // fractions are reordered to suit the new time state.
          if(!_options.IsRandomizeDay)
            CorrectTimeFractionValues();
        }
      }
    }

    #endregion

    #region ITimeFractionOptions<decimal> Members

    [System.ComponentModel.Bindable(true)]
    public decimal MinFraction
    {
      get { return _options.MinFraction; }
      set
      {
        _options.MinFraction = value;
        OnPropertyChanged("MinFraction");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public decimal MaxFraction
    {
      get { return _options.MaxFraction; }
      set
      {
        _options.MaxFraction = value;
        OnPropertyChanged("MaxFraction");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public bool IsRandomizeFraction
    {
      get { return _options.IsRandomizeFraction; }
      set
      {
        if (_options.IsRandomizeFraction != value)
        {
          if (value)
          {
            _options.IsRandomizeFraction = value;
            _randomizedDateTimeType |= DateTimeType.Fraction;
            OnPropertyChanged("IsRandomizeFraction");
          }
          else
          {
            // Same rule as for time: fraction cannot be cleared while it is the only randomized
            // part. No correction runs after a fraction change.
            if (_randomizedDateTimeType != DateTimeType.Fraction)
            {
              _options.IsRandomizeFraction = value;
              _randomizedDateTimeType ^= DateTimeType.Fraction;
              OnPropertyChanged("IsRandomizeFraction");
            }
          }
        }
      }
    }

    [System.ComponentModel.Bindable(true)]
    public bool EnabledFraction
    {
      // Fraction editing is offered only when the type allows a non-zero maximum fraction.
      get { return _options.MaxAllowedFraction != decimal.Zero; }
    }

    [System.ComponentModel.Bindable(true)]
    public bool EnabledMaxFraction
    {
      get { return EnabledFraction && IsRandomizeFraction; }
    }
    #endregion

    #region IDateTimeOptionsViewModel<DayInterval> Members

    [System.ComponentModel.Bindable(true)]
    public int MinDayMinValue
    {
      get { return _options.MinAllowedDay; }
    }

    [System.ComponentModel.Bindable(true)]
    public int MaxDayMaxValue
    {
      get { return _options.MaxAllowedDay; }
    }

    [System.ComponentModel.Bindable(true)]
    public bool IsRandomizeDay
    {
      // Reads false whenever the allowed day range is a single value (MinDayEnabled false), even
      // if the option flag is set.
      get { return _options.IsRandomizeDay && MinDayEnabled; }
      set
      {
        // Compares the raw option flag rather than the getter, so the change goes through even
        // while MinDayEnabled is false.
        if (_options.IsRandomizeDay != value)
        {
          if (value)
          {
            _options.IsRandomizeDay = value;
            _randomizedDateTimeType |= DateTimeType.Day;
            OnPropertyChanged("IsRandomizeDay");
          }
          else
          {
            if (_randomizedDateTimeType != DateTimeType.Day)
            {
              _options.IsRandomizeDay = value;
              _randomizedDateTimeType ^= DateTimeType.Day;
              OnPropertyChanged("IsRandomizeDay");
            }
          }

          // Runs after enabling and after refused disabling alike, because the time-order rule
          // depends on whether day is randomized.
          CorrectIntervalValues();

          if(!_options.IsRandomizeTime)
            CorrectTimeFractionValues();
        }
      }
    }

    [System.ComponentModel.Bindable(true)]
    public int MaxDay
    {
      get { return _options.MaxDay; }
      set
      {
        _options.MaxDay = value;
        OnPropertyChanged("MaxDay");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public int MinDay
    {
      get { return _options.MinDay; }
      set
      {
        _options.MinDay = value;
        OnPropertyChanged("MinDay");
      }
    }

    [System.ComponentModel.Bindable(true)]
    public bool MaxDayEnabled
    {
      // The upper day bound is editable only when the range is not fixed and day is randomized or
      // sequential mode is on.
      get { return MinDayEnabled && (_options.IsRandomizeDay || SequentialDistributionMode); }
    }

    [System.ComponentModel.Bindable(true)]
    public bool MinDayEnabled
    {
      get { return MaxDayMaxValue != MinDayMinValue; }
    }
    #endregion

    [System.ComponentModel.Bindable(true)]
    public override bool SequentialDistributionMode
    {
      get { return base.SequentialDistributionMode; }
      set
      {
        // Sequential mode needs day and time randomized. Setting them through the properties runs
        // their bookkeeping, corrections and notifications; turning the mode off leaves both flags
        // as they are.
        base.SequentialDistributionMode = value;

        if (value)
        { 
          IsRandomizeDay = true;
          IsRandomizeTime = true;
        }
      }
    }

    /// <summary>
    /// When MinDay is negative and time is randomized, the time bounds are ordered by the day
    /// state. With day not randomized, MinTime must not be below MaxTime; with day randomized, it
    /// must not be above it. For example, MinDay -2 with day off and 08:00 to 10:00 becomes MinTime
    /// 10:00 and MaxTime 08:00.
    /// </summary>
    private void CorrectIntervalValues()
    {
      // Выравниваем максимальное значение относительно минимального.
      if (_options.MinDay < 0)
      {
        if (_options.IsRandomizeTime)
        {
          if ((!_options.IsRandomizeDay && _options.MinTime < _options.MaxTime) ||
              (_options.IsRandomizeDay && _options.MinTime > _options.MaxTime))
          {
            // Меняем местами min and max
            var min = _options.MinTime;
            // The swap goes through the properties so both changes are announced.
            MinTime = MaxTime;
            MaxTime = (TimeSpan) min;
          }
        }
      }
    }

    /// <summary>
    /// For a negative MinDay with fraction randomized, MinFraction is kept at or below MaxFraction
    /// when time is randomized, and at or above it otherwise. For example, MinDay -1 with time off
    /// turns 0.2 and 0.7 into 0.7 and 0.2.
    /// </summary>
    private void CorrectTimeFractionValues()
    {
      if (_options.MinDay < 0)
      {
        if (_options.IsRandomizeFraction)
        {
          if (_options.IsRandomizeTime)
          {
            if (_options.MinFraction > _options.MaxFraction)
            {
              var min = _options.MinFraction;
              MinFraction = MaxFraction;
              MaxFraction = min;
            }
          }
          else if (_options.MinFraction < _options.MaxFraction)
          {
            var min = _options.MinFraction;
            MinFraction = MaxFraction;
            MaxFraction = min;
          }
        }
      }
    }
  }
}
