using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(DateGeneratorOptions))]
  public class DateGenerator : DateGeneratorBase<DateTime>
  {
    private readonly DateTime minDate;
    private readonly DateTime maxDate;

    public DateGenerator(IGeneratorOptions options)
      : base(options)
    {
      minDate = minDateTime.TimeOfDay == TimeSpan.Zero || minDateTime.Date == DateTime.MaxValue.Date ? minDateTime.Date : minDateTime.Date.AddDays(1);
      maxDate = maxDateTime.Date < minDate ? minDate : maxDateTime.Date;
    }

    protected override DateTime GenerateNextRandom(IDgContext context)
    {
      long days = Random.Next(0L, (long)(maxDate - minDate).TotalDays);
      return minDate.AddDays(days);
    }

    protected override List<DateTime> GenerateObligatoryBoundaryValues()
    {
      var values = new List<DateTime> { minDate };
      if (maxDate != minDate)
        values.Add(maxDate);

      return values;
    }
  }
}
