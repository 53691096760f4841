using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlJSonGeneratorOptions : StringGeneratorOptions
  {
    public MySqlJSonGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlJSonGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      MinLength = Math.Min(20, MaxLength);
    }

    protected override int SuggestedMaxLength
    {
      get { return 1000; }
    }

    protected override int GetMaxStringAllowedLenght(DgColumn column)
    {
      if (column == null || column.DataType == null || column.DataType.Name == null)
        return base.GetMaxStringAllowedLenght(column);
      if (column.DataType.Name.Equals("JSON", StringComparison.InvariantCultureIgnoreCase))
        return 16777215;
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
