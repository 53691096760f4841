using System;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;

namespace DataGeneration.Support
{
  internal class WeightedListOptionsEditorModel : WeightedListOptionsViewModel
  {
    public WeightedListOptionsEditorModel(IGeneratorOptions options, DgSettings settings)
      : base(options, settings)
    {
    }

    public WeightedListOptionsEditorModel(IGeneratorOptions options)
      : base(options)
    {
    }

    public override object GetNewWeightedListValue(DgColumnType type)
    {
      switch (type.Name)
      {
        case "TINYINT":
        case "SMALLINT":
          return (short)0;
        case "INT":
        case "MEDIUMINT":
        case "YEAR":
          return 0;
        case "BIGINT":
        case "BIT":
          return 0L;
        case "FLOAT":
          return 0.0f;
        case "DOUBLE":
          return 0.0d;
        case "DECIMAL":
        case "NUMERIC":
          return 0.0M;
        case "DATE":
        case "DATETIME":
        case "TIMESTAMP":
          return DateTime.Now;
        case "TIME":
          return new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        case "BINARY":
        case "VARBINARY":
        case "TINYBLOB":
        case "BLOB":
        case "MEDIUMBLOB":
        case "LONGBLOB":
          return Convert.ToByte('0');
        default:
          return base.GetNewWeightedListValue(type);
      }
    }
  }
}
