using System;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDateTimeSequentialDistributionViewModel
  {
    int SequentialDateValue { get; set; }

    int MinSequentialDateValue { get; }

    int MaxSequentialDateValue { get; }

    TimeSpan SequentialTimeValue { get; set; }
  }
}
