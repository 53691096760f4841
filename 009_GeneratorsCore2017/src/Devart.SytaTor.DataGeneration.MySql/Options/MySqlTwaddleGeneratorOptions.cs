using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlTwaddleGeneratorOptions : TwaddleGeneratorOptions
  {
    public MySqlTwaddleGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlTwaddleGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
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
