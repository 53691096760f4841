using System;

namespace Devart.SytaTor.DataGeneration.Randomizers
{
  public class Randomizer
  {
    private readonly Random random;

    public Randomizer(int seed)
    {
      random = new Random(seed);
    }

    public int Next(int minValue, int maxValue)
    {
      return (int)Next((long)minValue, maxValue);
    }

    public short Next(short minValue, short maxValue)
    {
      return (short)Next((long)minValue, maxValue);
    }

    public long Next(long minValue, long maxValue)
    {
      if (minValue >= maxValue)
        return minValue;

      ulong range = unchecked((ulong)maxValue - (ulong)minValue + 1);
      if (range == 0)
        return unchecked((long)NextUInt64());

      ulong limit = ulong.MaxValue - ulong.MaxValue % range;
      ulong sample;
      do
      {
        sample = NextUInt64();
      }
      while (sample >= limit);

      return unchecked(minValue + (long)(sample % range));
    }

    public decimal Next(decimal minValue, decimal maxValue)
    {
      if (minValue >= maxValue)
        return minValue;
      return minValue + (decimal)random.NextDouble() * (maxValue - minValue);
    }

    public double Next(double minValue, double maxValue)
    {
      if (minValue >= maxValue)
        return minValue;

      return minValue + random.NextDouble() * (maxValue - minValue);
    }

    private ulong NextUInt64()
    {
      var bytes = new byte[8];
      random.NextBytes(bytes);
      return BitConverter.ToUInt64(bytes, 0);
    }
  }
}
