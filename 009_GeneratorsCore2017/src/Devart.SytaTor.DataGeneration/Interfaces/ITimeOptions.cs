using System;
using Devart.SytaTor.DataGeneration.Enums;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface ITimeOptions
  {
    TimeSpan MinTime { get; set; }

    TimeSpan MaxTime { get; set; }

    bool IsRandomizeTime { get; set; }

    TimePrecision TimePrecision { get; }
  }
}
