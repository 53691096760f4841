using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlTimestampGeneratorOptions : DateGeneratorOptions
  {
    public MySqlTimestampGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlTimestampGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      IsRandomizeTime = true;
    }

    public bool IsRandomizeTime { get; set; }

    [XmlIgnore]
    public override DateTime MinAllowedDate
    {
      get { return new DateTime(1970, 1, 2); }
    }

    [XmlIgnore]
    public override DateTime MaxAllowedDate
    {
      get { return new DateTime(2038, 1, 18, 23, 59, 59); }
    }
  }
}
