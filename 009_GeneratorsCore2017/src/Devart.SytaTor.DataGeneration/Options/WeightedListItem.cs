using System;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class WeightedListItem
  {
    public WeightedListItem(object value, int weight)
    {
      Value = value;
      Weight = weight;
    }

    public object Value { get; set; }

    public int Weight { get; set; }
  }
}
