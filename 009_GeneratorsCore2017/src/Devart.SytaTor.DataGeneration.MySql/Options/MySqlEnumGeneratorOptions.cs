using System;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlEnumGeneratorOptions : EnumGeneratorOptions
  {
    public MySqlEnumGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlEnumGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      MultipleValues = string.Equals(column.DataType.Name, "SET", StringComparison.OrdinalIgnoreCase);
      if (Container != null)
        Items = Container.Resolve<IDgColumnTypeHelper>().GetCustomItems(column.DataType).ToList();
    }
  }
}
