using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlDatabaseTableValuesGeneratorOptions : DatabaseTableValuesGeneratorOptions
  {
    public MySqlDatabaseTableValuesGeneratorOptions()
    {
    }

    public MySqlDatabaseTableValuesGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }
  }
}
