using System;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDateOptions
  {
    DateTime MinDate { get; set; }

    DateTime MaxDate { get; set; }

    bool IsRandomizeDate { get; set; }
  }
}
