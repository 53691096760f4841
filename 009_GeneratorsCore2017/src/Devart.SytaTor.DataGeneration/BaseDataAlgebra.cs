using System;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class BaseDataAlgebra : IDgDataAlgebra
  {
    public abstract object GetMiddlePoint(object startRangeValue, object endRangeValue);
  }

  public class NumericDataAlgebra : BaseDataAlgebra
  {
    public override object GetMiddlePoint(object startRangeValue, object endRangeValue)
    {
      decimal start = Convert.ToDecimal(startRangeValue);
      return start + (Convert.ToDecimal(endRangeValue) - start) / 2;
    }
  }

  public class DateTimeDataAlgebra : BaseDataAlgebra
  {
    public override object GetMiddlePoint(object startRangeValue, object endRangeValue)
    {
      DateTime start = (DateTime)startRangeValue;
      return start.AddTicks(((DateTime)endRangeValue - start).Ticks / 2);
    }
  }

  public class DateTimeOffsetDataAlgebra : BaseDataAlgebra
  {
    public override object GetMiddlePoint(object startRangeValue, object endRangeValue)
    {
      DateTimeOffset start = (DateTimeOffset)startRangeValue;
      return start.AddTicks(((DateTimeOffset)endRangeValue - start).Ticks / 2);
    }
  }

  public class TimeSpanDataAlgebra : BaseDataAlgebra
  {
    public override object GetMiddlePoint(object startRangeValue, object endRangeValue)
    {
      TimeSpan start = (TimeSpan)startRangeValue;
      return start + new TimeSpan(((TimeSpan)endRangeValue - start).Ticks / 2);
    }
  }
}
