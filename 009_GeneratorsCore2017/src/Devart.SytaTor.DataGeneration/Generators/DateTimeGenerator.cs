using System;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public abstract class DateTimeGenerator : DataGenerator<object>
  {
    protected DateTime minDateTime;
    protected DateTime maxDateTime;
    protected IDateOptions dateOptions;
    protected ITimeOptions timeOptions;
    protected ITimeFractionOptions timeFractionOptions;
    protected ITimeZoneOptions timeZoneOptions;
    protected IDateTimeRangeOptions dateTimeRangeOptions;
    protected IIncrementOptions incrementOptions;
    private readonly int scale;

    protected DateTimeGenerator(IGeneratorOptions options)
      : base(options)
    {
      dateOptions = options as IDateOptions;
      timeOptions = options as ITimeOptions;
      timeFractionOptions = options as ITimeFractionOptions;
      timeZoneOptions = options as ITimeZoneOptions;
      dateTimeRangeOptions = options as IDateTimeRangeOptions;
      incrementOptions = options as IIncrementOptions;
      var precisionScaleOptions = options as IPrecisionScaleOptions;
      scale = precisionScaleOptions != null ? Math.Min(precisionScaleOptions.Scale, 3) : 0;
      bool randomizeDate = dateOptions.IsRandomizeDate;
      bool randomizeTime = timeOptions != null && timeOptions.IsRandomizeTime;
      minDateTime = dateOptions.MinDate.Date + (timeOptions != null ? timeOptions.MinTime : TimeSpan.Zero);
      maxDateTime = (randomizeDate ? dateOptions.MaxDate : dateOptions.MinDate).Date + (timeOptions != null ? (randomizeTime ? timeOptions.MaxTime : timeOptions.MinTime) : TimeSpan.Zero);
      if (timeFractionOptions != null)
      {
        minDateTime = minDateTime.AddMilliseconds(FractionToMilliseconds(timeFractionOptions.MinFraction));
        maxDateTime = maxDateTime.AddMilliseconds(FractionToMilliseconds(IsRandomizeFraction ? timeFractionOptions.MaxFraction : timeFractionOptions.MinFraction));
      }
    }

    protected bool IsRandomizeFraction
    {
      get { return timeFractionOptions != null && timeFractionOptions.IsRandomizeFraction; }
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      object equivalent;
      if (IsMinMaxEquivalent(out equivalent))
        return equivalent;
      DateTime date = dateOptions.IsRandomizeDate ? minDateTime.Date.AddDays(Random.Next(0L, (long)(maxDateTime.Date - minDateTime.Date).TotalDays)) : minDateTime.Date;
      TimeSpan minTime = timeOptions != null ? timeOptions.MinTime : TimeSpan.Zero;
      TimeSpan maxTime = timeOptions != null ? timeOptions.MaxTime : TimeSpan.Zero;
      TimeSpan time = timeOptions != null && timeOptions.IsRandomizeTime ? TimeSpan.FromSeconds(Random.Next((long)minTime.TotalSeconds, (long)maxTime.TotalSeconds)) : minTime;
      DateTime value = date + TimeSpan.FromSeconds(Math.Floor(time.TotalSeconds));
      if (timeFractionOptions != null)
        value = value.AddMilliseconds(IsRandomizeFraction ? GetRandomizedFraction() : FractionToMilliseconds(timeFractionOptions.MinFraction));
      return value < minDateTime || value > maxDateTime ? minDateTime : value;
    }

    protected virtual bool IsMinMaxEquivalent(out object value)
    {
      value = minDateTime;
      return minDateTime == maxDateTime;
    }

    protected int GetRandomizedFraction()
    {
      return FractionToMilliseconds(Random.Next((long)timeFractionOptions.MinFraction, (long)timeFractionOptions.MaxFraction));
    }

    protected override object GetDefaultSequentialValue()
    {
      return minDateTime;
    }

    protected override object TryGenerateNextSequential()
    {
      return (DateTime)LastGeneratedValue + (TimeSpan)incrementOptions.Increment;
    }

    protected override bool IsSequentialOverflowed(object newGeneratedValue)
    {
      return (DateTime)newGeneratedValue > maxDateTime;
    }

    private int FractionToMilliseconds(decimal fraction)
    {
      return (int)(fraction * (decimal)Math.Pow(10, 3 - scale));
    }
  }
}
