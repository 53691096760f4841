/*
 * Supplies the editor control for a user-defined constant, picked by the Oracle type name of the
 * column. Numeric types get a spin editor whose mask and range come from the column type helper.
 * DATE and plain or local timestamps get a calendar date editor, TIMESTAMP WITH TIME ZONE gets an
 * offset-aware editor, and any other type falls back to the base control. GetMask turns the column
 * type into the edit and display format these editors share.
 */
using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace Devart.SytaTor.DataGeneration.Oracle.ViewModels
{
  class OracleConstantGeneratorViewModel : ConstantGeneratorViewModel
  {
    #region Fields
    private IDgColumnTypeHelper _helper;
    #endregion

    #region .ctors
    public OracleConstantGeneratorViewModel(IGeneratorOptions options)
      : base(options)
    {
      // The helper is resolved from the container on the options, so the options must be
      // GeneratorOptions.
      _helper = Shell.IocContainerExtentions.Resolve<IDgColumnTypeHelper>(((GeneratorOptions)this.options).Container);
    }
    #endregion

    #region Methods
    public override BaseEdit GetUserDefinedConstantControl()
    {
      switch (options.ColumnType.Name)
      {
        case "NUMBER":
        case "BINARY_FLOAT":
        case "BINARY_DOUBLE":
        case "FLOAT":
          {
            var spin = new SpinEdit();
            spin.Properties.AllowNullInput = DefaultBoolean.False;
            spin.Properties.EditMask = GetMask(options.ColumnType);
            spin.Properties.DisplayFormat.FormatString = spin.Properties.EditMask;
            // The mask doubles as the display format, so the value reads the same when it is not
            // being edited.
            spin.Properties.Mask.UseMaskAsDisplayFormat = true;
            spin.Properties.IsFloatValue = true;
            spin.Properties.ValidateOnEnterKey = true;
            decimal increment;
            decimal maxValue;
            decimal minValue;
            // The range comes from the column type, and GetTypeProperties fixes the step at 1.
            GetTypeProperties(options.ColumnType, out increment, out minValue, out maxValue);
            spin.Properties.Increment = increment;
            spin.Properties.MinValue = minValue;
            spin.Properties.MaxValue = maxValue;
            return spin;
          }
        case "DATE":
        case "TIMESTAMP":
        case "TIMESTAMP WITH LOCAL TIME ZONE":
          {
            var dt = new DateEdit();

            dt.Properties.AllowNullInput = DefaultBoolean.False;
            dt.Properties.CalendarTimeEditing = DefaultBoolean.True;
            dt.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            // The text box is disabled, so the date and time are picked only in the calendar.
            dt.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            dt.Properties.ValidateOnEnterKey = true;
            dt.Properties.DisplayFormat.FormatString = GetMask(options.ColumnType);
            dt.Properties.EditMask = GetMask(options.ColumnType);
            dt.Properties.CalendarTimeProperties.EditMask = "HH:mm:ss";
            return dt;
          }
        case "TIMESTAMP WITH TIME ZONE":
          {
            var dt = new Shell.Controls.DateTimeOffsetEdit();

            dt.Properties.AllowNullInput = DefaultBoolean.False;
            dt.Properties.CalendarTimeEditing = DefaultBoolean.True;
            dt.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            dt.Properties.ValidateOnEnterKey = true;
            dt.Properties.DisplayFormat.FormatString = GetMask(options.ColumnType);
            dt.Properties.EditMask = GetMask(options.ColumnType);
            return dt;
          }
        default:
          return base.GetUserDefinedConstantControl();
      }
    }

    protected override void GetTypeProperties(DgColumnType type, out decimal increment, out decimal maxValue, out decimal minValue)
    {
      // The helper's pair is read with the maximum first and the minimum second.
      var minMax = _helper.GetMinMaxValues(type);
      maxValue = Convert.ToDecimal(minMax.Item1);
      minValue = Convert.ToDecimal(minMax.Item2);
      increment = 1;
    }

    private string GetMask(DgColumnType type)
    {
      // The checks run in order. Integer types get no mask. BINARY_FLOAT and BINARY_DOUBLE are
      // matched by name before IsNumeric, so they get the general "G" format whatever IsNumeric
      // says. Other numerics get a pattern from NativeMethods. Offset types are tested before
      // plain date-times and add milliseconds, and anything else gets an empty mask.
      if (_helper.IsInteger(type))
        return string.Empty;
      if (string.Equals(type.Name, "BINARY_FLOAT") || string.Equals(type.Name, "BINARY_DOUBLE"))
        return "G";
      if (_helper.IsNumeric(type))
        return NativeMethods.ConvertUnicodeTypePatternToClrMask(type);
      if (_helper.IsDateTimeOffset(type))
        return "dd/MM/yyyy HH:mm:ss.fff";
      if (_helper.IsDateTime(type))
        return "dd/MM/yyyy HH:mm:ss";

      return string.Empty;
    }
    #endregion
  }
}
