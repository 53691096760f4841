using System;
using System.Collections.Generic;

namespace Devart.SytaTor.DataGeneration.Randomizers
{
  public class UniqueRandom<T>
  {
    private readonly Randomizer random;
    private readonly decimal minValue;
    private readonly decimal step;
    private readonly long valuesCount;
    private readonly Dictionary<long, long> swappedIndexes = new Dictionary<long, long>();
    private long generatedCount;

    public UniqueRandom(Randomizer random, T minValue, T maxValue, int digits = 0)
    {
      this.random = random;
      this.minValue = Convert.ToDecimal(minValue);
      step = 1m / (decimal)Math.Pow(10, digits);
      decimal maxValueDecimal = Convert.ToDecimal(maxValue);
      valuesCount = maxValueDecimal < this.minValue ? 0 : (long)Math.Min((maxValueDecimal - this.minValue) / step + 1, long.MaxValue);
    }

    public bool CanGenerateNext
    {
      get { return generatedCount < valuesCount; }
    }

    public T Next()
    {
      if (!CanGenerateNext)
        throw new InvalidOperationException(DataGeneratorSR.UniqueValuesCollision);

      long index = random.Next(generatedCount, valuesCount - 1);
      long value = GetIndex(index);
      swappedIndexes[index] = GetIndex(generatedCount);
      generatedCount++;

      return (T)Convert.ChangeType(minValue + value * step, typeof(T));
    }

    private long GetIndex(long index)
    {
      long swapped;
      return swappedIndexes.TryGetValue(index, out swapped) ? swapped : index;
    }
  }
}
