using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlDateTimeGeneratorOptions : DateGeneratorOptions
  {
    public MySqlDateTimeGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlDateTimeGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      IsRandomizeTime = true;
    }

    public bool IsRandomizeTime { get; set; }

    [XmlIgnore]
    public override DateTime MinAllowedDate
    {
      get { return new DateTime(1000, 1, 1); }
    }

    [XmlIgnore]
    public override DateTime MaxAllowedDate
    {
      get { return new DateTime(9999, 12, 31, 23, 59, 59); }
    }
  }
}
