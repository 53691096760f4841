using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class ConstantGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions
  {
    public ConstantGeneratorOptions()
      : this(null, null)
    {
    }

    public ConstantGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      UserDefinedConstant = GetDefaultUserDefinedConstant();
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public object UserDefinedConstant { get; set; }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      UserDefinedConstant = GetDefaultUserDefinedConstant();
    }

    protected virtual object GetDefaultUserDefinedConstant()
    {
      if (ColumnType == null || Container == null)
        return string.Empty;

      IDgColumnTypeHelper helper = Container.Resolve<IDgColumnTypeHelper>();
      if (helper.IsInteger(ColumnType) || helper.IsFloat(ColumnType) || helper.IsNumeric(ColumnType))
        return 0;
      if (helper.IsDateTime(ColumnType))
        return new DateTime(2015, 12, 31);
      if (helper.IsBinary(ColumnType))
        return new byte[] { 1 };

      return "a";
    }
  }
}
