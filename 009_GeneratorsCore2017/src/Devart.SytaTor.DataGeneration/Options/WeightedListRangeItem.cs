using System;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class WeightedListRangeItem
  {
    public WeightedListRangeItem(object from, object to)
    {
      From = from;
      To = to;
    }

    public object From { get; set; }

    public object To { get; set; }
  }
}
