using System;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlConstantGeneratorOptions : ConstantGeneratorOptions
  {
    public MySqlConstantGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlConstantGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
    }

    protected override object GetDefaultUserDefinedConstant()
    {
      if (ColumnType == null || Container == null)
        return base.GetDefaultUserDefinedConstant();

      switch (ColumnType.Name)
      {
        case "DECIMAL":
        case "NUMERIC":
          return 0m;
        case "FLOAT":
        case "DOUBLE":
          return 0d;
        case "DATETIME":
        case "TIMESTAMP":
          return new DateTime(2015, 12, 31, 23, 59, 59);
        case "TIME":
          return new TimeSpan(23, 59, 59);
        case "YEAR":
          return 2015;
        case "BIT":
          return 1L;
        case "BOOL":
          return false;
        case "JSON":
          return "{}";
        case "ENUM":
        case "SET":
          return Container.Resolve<IDgColumnTypeHelper>().GetCustomItems(ColumnType).FirstOrDefault() ?? string.Empty;
      }

      return base.GetDefaultUserDefinedConstant();
    }
  }
}
