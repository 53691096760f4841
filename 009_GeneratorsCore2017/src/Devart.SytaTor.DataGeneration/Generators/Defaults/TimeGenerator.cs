using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(TimeGeneratorOptions))]
  public class TimeGenerator : DataGenerator<TimeSpan>
  {
    private readonly long minSeconds;
    private readonly long maxSeconds;

    public TimeGenerator(IGeneratorOptions options)
      : base(options)
    {
      var timeOptions = (TimeGeneratorOptions)options;
      minSeconds = (long)Math.Ceiling(timeOptions.MinTime.TotalSeconds);
      maxSeconds = Math.Max(minSeconds, (long)Math.Floor(timeOptions.MaxTime.TotalSeconds));
    }

    protected override TimeSpan GenerateNextRandom(IDgContext context)
    {
      long seconds = Random.Next(minSeconds, maxSeconds);
      if (IsUniqueMode)
      {
        if (GeneratedValuesCount > maxSeconds - minSeconds)
          ThrowCollisionException();
        while (IsGenerated(TimeSpan.FromSeconds(seconds)))
          seconds = seconds == maxSeconds ? minSeconds : seconds + 1;
      }
      return TimeSpan.FromSeconds(seconds);
    }

    protected override List<TimeSpan> GenerateObligatoryBoundaryValues()
    {
      var values = new List<TimeSpan> { TimeSpan.FromSeconds(minSeconds) };
      if (maxSeconds != minSeconds)
        values.Add(TimeSpan.FromSeconds(maxSeconds));

      return values;
    }
  }
}
