/*
 * Builds the editor control a user fills in to set a constant value for a generated column,
 * choosing the control and its limits from the column type's name. GetUserDefinedConstantControl
 * resolves an IDgColumnTypeHelper from the options' container to learn whether the type is
 * unsigned. It then switches on the type name, and names it does not match get the base view
 * model's control. GetEditFormatString supplies the mask and display strings for the decimal and
 * date/time editors, resolving the same helper again. Both methods cast options to
 * GeneratorOptions, so options of another concrete type make the cast throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.Shell;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ConstantEditors
{
    internal class ConstantControlFactory : ConstantGeneratorViewModel
    {
        public ConstantControlFactory(IGeneratorOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Each call builds a new control. Every branch except BOOL turns off null input, and all
        /// branches validate on the Enter key.
        /// </summary>
        public override BaseEdit GetUserDefinedConstantControl()
        {
            // Computed once for the whole switch. For integer types it moves both bounds. For
            // FLOAT, DOUBLE, DECIMAL and NUMERIC it only raises the minimum to zero, and the
            // maximum still comes from GetTypeProperties.
            bool unsigned = ((GeneratorOptions)options).Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(options.ColumnType);

            // The switch compares names exactly and with case, so a name such as "int" matches no
            // case here and gets the base control. GetEditFormatString, by contrast, ignores case
            // in its name checks.
            switch (options.ColumnType.Name) {
                case "BOOL": {
                        // The items are the boxed bool values true and false. Disabling the text
                        // editor limits input to picking one of them.
                        var cte = new ComboBoxEdit();
                        cte.Properties.Items.AddRange(new object[] { true, false });
                        cte.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        cte.Properties.ValidateOnEnterKey = true;
                        return cte;
                    }
                case "TINYINT": {
                        // One-byte range: signed -128 to 127, or unsigned 0 to 255.
                        var editor = new SpinEdit {
                            Properties = {
                                AllowNullInput = DefaultBoolean.False,
                                IsFloatValue = false,
                                MinValue = (unsigned) ? 0 : -128,
                                MaxValue = (unsigned) ? 255 : 127,
                                ValidateOnEnterKey = true
                            }
                        };
                        return editor;
                    }
                case "SMALLINT": {
                        // Two-byte range: signed -32768 to 32767, or unsigned 0 to 65535.
                        var editor = new SpinEdit {
                            Properties = {
                                AllowNullInput = DefaultBoolean.False,
                                IsFloatValue = false,
                                MinValue = (unsigned) ? 0 : -32768,
                                MaxValue = (unsigned) ? 65535 : 32767,
                                ValidateOnEnterKey = true
                            }
                        };
                        return editor;
                    }
                case "MEDIUMINT": {
                        // Three-byte range: signed -8388608 to 8388607 (2^23), or unsigned 0 to
                        // 16777215 (2^24 - 1).
                        var editor = new SpinEdit {
                            Properties = {
                                AllowNullInput = DefaultBoolean.False,
                                IsFloatValue = false,
                                MinValue = (unsigned) ? 0 : -8388608,
                                MaxValue = (unsigned) ? 16777215 : 8388607,
                                ValidateOnEnterKey = true
                            }
                        };
                        return editor;
                    }
                case "INT": {
                        // The unsigned maximum, uint.MaxValue (4294967295), lies above
                        // int.MaxValue. Casting the signed arm to decimal makes the conditional's
                        // type decimal, which is what MaxValue takes.
                        var editor = new SpinEdit {
                            Properties = {
                                AllowNullInput = DefaultBoolean.False,
                                IsFloatValue = false,
                                MinValue = (unsigned) ? 0 : int.MinValue,
                                MaxValue = (unsigned) ? uint.MaxValue : (decimal)int.MaxValue,
                                ValidateOnEnterKey = true
                            }
                        };
                        return editor;
                    }
                case "BIGINT": {
                        // Here the decimal cast is needed for the code to compile at all, since
                        // ulong and long have no common type for the conditional.
                        var editor = new SpinEdit {
                            Properties = {
                                AllowNullInput = DefaultBoolean.False,
                                IsFloatValue = false,
                                MinValue = (unsigned) ? 0 : long.MinValue,
                                MaxValue = (unsigned) ? ulong.MaxValue : (decimal)long.MaxValue,
                                ValidateOnEnterKey = true
                            }
                        };
                        return editor;
                    }
                case "FLOAT":
                case "DOUBLE": {
                        // Only the increment and range are configured; unlike the DECIMAL branch,
                        // no edit mask or display format is set.
                        var editor = new SpinEdit();
                        editor.Properties.AllowNullInput = DefaultBoolean.False;
                        editor.Properties.IsFloatValue = true;

                        decimal increment, minValue, maxValue;
                        // The increment, minimum and maximum come from the base class for this
                        // exact column type.
                        GetTypeProperties(options.ColumnType, out increment, out minValue, out maxValue);
                        editor.Properties.Increment = increment;
                        editor.Properties.MinValue = (unsigned) ? decimal.Zero : minValue;
                        editor.Properties.MaxValue = maxValue;
                        editor.Properties.ValidateOnEnterKey = true;
                        return editor;
                    }
                case "DECIMAL":
                case "NUMERIC": {
                        var editor = new SpinEdit();
                        editor.Properties.AllowNullInput = DefaultBoolean.False;
                        // One string serves as both the edit mask and the display format. For
                        // DECIMAL(5,2), GetEditFormatString returns "###.##".
                        editor.Properties.EditMask = GetEditFormatString(options.ColumnType);
                        editor.Properties.DisplayFormat.FormatString = GetEditFormatString(options.ColumnType);
                        editor.Properties.IsFloatValue = true;

                        decimal increment, minValue, maxValue;
                        GetTypeProperties(options.ColumnType, out increment, out minValue, out maxValue);
                        editor.Properties.Increment = increment;
                        editor.Properties.MinValue = (unsigned) ? decimal.Zero : minValue;
                        editor.Properties.MaxValue = maxValue;
                        editor.Properties.ValidateOnEnterKey = true;
                        return editor;
                    }
                case "DATE": {
                        var control = new DateEdit();
                        control.Properties.AllowNullInput = DefaultBoolean.False;
                        // With time editing off, the dropdown edits only the day. The format is
                        // "d" when the helper reports DATE as a date-time type.
                        control.Properties.CalendarTimeEditing = DefaultBoolean.False;
                        control.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        control.Properties.ValidateOnEnterKey = true;
                        control.Properties.DisplayFormat.FormatString = GetEditFormatString(options.ColumnType);
                        control.Properties.EditMask = GetEditFormatString(options.ColumnType);

                        return control;
                    }
                case "DATETIME": {
                        var control = new DateEdit();
                        control.Properties.AllowNullInput = DefaultBoolean.False;
                        control.Properties.CalendarTimeEditing = DefaultBoolean.True;
                        control.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        control.Properties.ValidateOnEnterKey = true;
                        control.Properties.DisplayFormat.FormatString = GetEditFormatString(options.ColumnType);
                        control.Properties.EditMask = GetEditFormatString(options.ColumnType);
                        control.Properties.CalendarTimeProperties.EditMask = "HH:mm:ss";

                        return control;
                    }
                case "TIME": {
                        // When the helper classes TIME as date-time, the format is HH\:mm\:ss,
                        // with the colons escaped as literals, and it is also used for display.
                        var control = new TimeEdit();
                        control.Properties.AllowNullInput = DefaultBoolean.False;
                        control.Properties.DisplayFormat.FormatString = GetEditFormatString(options.ColumnType);
                        control.Properties.EditMask = GetEditFormatString(options.ColumnType);
                        control.Properties.Mask.UseMaskAsDisplayFormat = true;
                        control.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        control.Properties.ValidateOnEnterKey = true;
                        return control;
                    }
            }
            // Type names matched by no case above fall back to the base view model's control.
            return base.GetUserDefinedConstantControl();
        }

        /// <summary>
        /// Checks run in a fixed order: integer, float/numeric, date-time offset, then date-time. A
        /// type the helper places in several groups therefore gets the first match. An empty result
        /// means no format.
        /// </summary>
        private string GetEditFormatString(DgColumnType columnType)
        {
            IDgColumnTypeHelper helper = ((GeneratorOptions)options).Container.Resolve<IDgColumnTypeHelper>();
            if (helper.IsInteger(columnType))
                return string.Empty;
            if (helper.IsFloat(columnType) || helper.IsNumeric(columnType)) {
                // If either precision or scale is absent or equals -1, the general "G" format is
                // used instead of a digit pattern.
                if (!columnType.Scale.HasValue || columnType.Scale.Value == -1 || !columnType.Precision.HasValue ||
                    columnType.Precision.Value == -1)
                    return "G";
                // With scale 0 the pattern holds only integer digits; precision 10 gives ten '#'
                // characters.
                if (columnType.Scale.Value == 0)
                    return new string('#', columnType.Precision.Value);
                // The integer part has precision minus scale digits. For example, DECIMAL(8,3)
                // gives 5 '#', then '.', then 3 '#', i.e. "#####.###".
                return new StringBuilder().Append('#', columnType.Precision.Value - columnType.Scale.Value).Append('.').Append('#', columnType.Scale.Value).ToString();
            }

            // Offset types are tested before plain date-time, and their format includes
            // milliseconds.
            if (helper.IsDateTimeOffset(columnType))
                return "dd/MM/yyyy HH:mm:ss.fff";
            if (helper.IsDateTime(columnType)) {
                // These name checks ignore case, so "DATE", "Date" and "date" all match.
                if (string.Equals(columnType.Name, "date", StringComparison.OrdinalIgnoreCase))
                    return "d";
                if (string.Equals(columnType.Name, "time", StringComparison.OrdinalIgnoreCase))
                    return @"HH\:mm\:ss";
                if (string.Equals(columnType.Name, "smalldatetime", StringComparison.OrdinalIgnoreCase))
                    return "dd/MM/yyyy HH:mm";
                return "dd/MM/yyyy HH:mm:ss";
            }

            return string.Empty;
        }
    }
}
