using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class ConstantGeneratorViewModel
  {
    protected IGeneratorOptions options;

    public ConstantGeneratorViewModel(IGeneratorOptions options)
    {
      this.options = options;
    }

    public virtual BaseEdit GetUserDefinedConstantControl()
    {
      return new TextEdit();
    }

    protected virtual void GetTypeProperties(DgColumnType type, out decimal increment, out decimal minValue, out decimal maxValue)
    {
      IDgColumnTypeHelper helper = ((GeneratorOptions)options).Container.Resolve<IDgColumnTypeHelper>();
      increment = 0.1m;
      minValue = decimal.MinValue;
      maxValue = decimal.MaxValue;
      if (helper.IsInteger(type))
      {
        increment = 1;
        minValue = long.MinValue;
        maxValue = long.MaxValue;
      }

      if (!helper.IsNumeric(type) || !(type.Precision > 0))
        return;

      int scale = Math.Min(Math.Max(type.Scale ?? 0, 0), 28);
      increment = 1m / (decimal)Math.Pow(10, scale);
      if (type.Precision.Value - scale >= 28)
        return;

      maxValue = (decimal)Math.Pow(10, type.Precision.Value - scale) - increment;
      minValue = -maxValue;
    }
  }
}
