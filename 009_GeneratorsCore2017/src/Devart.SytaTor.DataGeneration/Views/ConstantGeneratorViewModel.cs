using System;
using System.Globalization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class ConstantGeneratorViewModel : ObservableGeneratorOptions
  {
    protected IGeneratorOptions options;

    public ConstantGeneratorViewModel(IGeneratorOptions options)
      : base(options)
    {
      this.options = options;
    }

    public object UserDefinedConstant
    {
      get { return ((ConstantGeneratorOptions)options).UserDefinedConstant; }
      set
      {
        object constant = UserDefinedConstant;
        if (constant is TimeSpan && value is DateTime)
          value = ((DateTime)value).TimeOfDay;
        else if (constant is IConvertible && value is IConvertible && !(constant is string && value is string))
        {
          try
          {
            value = Convert.ChangeType(value, constant.GetType(), CultureInfo.CurrentCulture);
          }
          catch (FormatException)
          {
            return;
          }
        }
        ((ConstantGeneratorOptions)options).UserDefinedConstant = value;
        OnPropertyChanged("UserDefinedConstant");
      }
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
