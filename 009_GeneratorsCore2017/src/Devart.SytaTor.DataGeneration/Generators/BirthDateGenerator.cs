using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(BirthDateGeneratorOptions))]
  public class BirthDateGenerator : DataGenerator<DateTime>
  {
    private readonly DateTime earliest;
    private readonly int days;

    public BirthDateGenerator(IGeneratorOptions options)
      : base(options)
    {
      var birthDateOptions = (BirthDateGeneratorOptions)options;
      int minAge = Math.Max(0, Math.Min(birthDateOptions.MinAge, birthDateOptions.MaxAge));
      int maxAge = Math.Max(minAge, birthDateOptions.MaxAge);
      DateTime today = DateTime.Today;
      DateTime latest = today.AddYears(-minAge);
      earliest = today.AddYears(-maxAge - 1).AddDays(1);
      days = (int)(latest - earliest).TotalDays;
    }

    protected override DateTime GenerateNextRandom(IDgContext context)
    {
      return earliest.AddDays(Random.Next(0, days));
    }
  }
}
