using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public abstract class DateGeneratorBase<T> : DataGenerator<T>
  {
    protected DateTime minDateTime;
    protected DateTime maxDateTime;

    protected DateGeneratorBase(IGeneratorOptions options)
      : base(options)
    {
      var dateOptions = (DateGeneratorOptions)options;
      minDateTime = dateOptions.MinDate;
      maxDateTime = dateOptions.MaxDate;
    }

    protected object NextDate(IDgContext context)
    {
      long seconds = Random.Next(0L, (maxDateTime.Ticks - minDateTime.Ticks) / TimeSpan.TicksPerSecond);
      return minDateTime.AddSeconds(seconds);
    }
  }
}
