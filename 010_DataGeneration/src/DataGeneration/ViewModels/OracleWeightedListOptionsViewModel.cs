/*
 * Gives the first value of a new weighted-list entry for an Oracle column, typed to match the
 * column's data. Numbers get a decimal, float or double zero, dates and timestamps get the current
 * local time or offset, year-month intervals get a zero interval, and binary types get a single
 * byte. Other types use the base value.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using System;
using Devart.SytaTor.DataGeneration.Generators.Oracle;

namespace Devart.SytaTor.DataGeneration.Oracle.ViewModels
{
  class OracleWeightedListOptionsViewModel : WeightedListOptionsViewModel
  {
    #region .ctors
    public OracleWeightedListOptionsViewModel(IGeneratorOptions options, DgSettings settings)
      : base(options, settings)
    {
    }

    public OracleWeightedListOptionsViewModel(IGeneratorOptions options)
      : base(options)
    {
    }

    #endregion

    #region Methods
    public override object GetNewWeightedListValue(DgColumnType type)
    {
      switch (type.Name)
      {
        case "NUMBER":
        case "FLOAT":
          return 0.0M;
        case "BINARY_FLOAT":
          return 0.0f;
        case "BINARY_DOUBLE":
          return 0.0d;
        case "DATE":
        case "TIMESTAMP":
        case "TIMESTAMP WITH LOCAL TIME ZONE":
          return DateTime.Now;
        case "TIMESTAMP WITH TIME ZONE":
          return DateTimeOffset.Now;
        case "INTERVAL DAY TO SECOND":
          // The current time of day becomes a day-to-second interval with zero days.
          return new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        case "INTERVAL YEAR TO MONTH":
          return new YMInterval(0, 0);
        case "RAW":
        case "LONG RAW":
        case "BLOB":
          // One byte holding the character code of '0', not the number zero.
          return Convert.ToByte('0');
        default:
          return base.GetNewWeightedListValue(type);
      }
    }
    #endregion
  }
}
