using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlTextFileGeneratorOptions : TextFileGeneratorOptions
  {
    public MySqlTextFileGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlTextFileGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override int GetMaxStringAllowedLenght(DgColumn column)
    {
      if (column == null || column.DataType == null || column.DataType.Name == null)
        return base.GetMaxStringAllowedLenght(column);
      if (column.DataType.Name.Equals("TINYTEXT", StringComparison.InvariantCultureIgnoreCase))
        return byte.MaxValue;
      if (column.DataType.Name.Equals("TEXT", StringComparison.InvariantCultureIgnoreCase))
        return ushort.MaxValue;
      if (column.DataType.Name.Equals("MEDIUMTEXT", StringComparison.InvariantCultureIgnoreCase) || column.DataType.Name.Equals("LONGTEXT", StringComparison.InvariantCultureIgnoreCase))
        return 16777215;
      return base.GetMaxStringAllowedLenght(column);
    }
  }
}
