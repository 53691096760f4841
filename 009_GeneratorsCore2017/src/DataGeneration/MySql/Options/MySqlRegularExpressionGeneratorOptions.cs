/*
 * Supplies the default pattern that a regular-expression generator uses for a MySQL column when no
 * pattern is given, by overriding GetDefaultExpression from the base options class. The column
 * type's name picks the pattern. A type helper resolved from the container says whether the type
 * is unsigned or binary, and lists ENUM or SET members. Each signed numeric type gets the same
 * pattern as its unsigned form with an optional leading minus added.
 */
using System;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlRegularExpressionGeneratorOptions : RegularExpressionGeneratorOptions
  {
    protected const string unsignedDoubleDefaultRegexp = "\\d{,5}.?\\d{1,2}(E[-+]?[0-3]\\d)?";
    protected const string unsignedFloatDefaultRegexp = "\\d{,3}.?\\d{1,2}(E[-+]?[0-2]\\d)?";
    protected const string unsignedNumericDefaultRegexp = "\\D\\d{,2}(.\\D)?";
    protected const string unsignedIntegerDefaultRegexp = "\\D\\d*";
    protected const string timeStampRegexp = "((19[7-9][0-9])|(20(([0-2][0-9])|(3[0-7]))))-(\\D|1[0-2])-(0\\D|1\\D|2[0-8]) (((\\b\\d)|(2[0-3])):[0-5]\\d):[0-5]\\d";
    protected const string yearRegexp = "\\D";

    public MySqlRegularExpressionGeneratorOptions()
    {
    }

    public MySqlRegularExpressionGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override string GetDefaultExpression(DgColumnType dbColumnType)
    {
      // The resolved helper is cast straight to ColumnTypeHelper, so a container that registers
      // any other IDgColumnTypeHelper implementation makes this line throw InvalidCastException.
      ColumnTypeHelper dgColumnTypeHelper = (ColumnTypeHelper) this.Container.Resolve<IDgColumnTypeHelper>();
      bool isUnsigned = dgColumnTypeHelper.IsUnsigned(dbColumnType);
      // A string switch is an exact, case-sensitive match, so a type name gets a pattern only if
      // it arrives in the upper-case spelling listed here.
      switch (dbColumnType.Name)
      {
        case "BIT":
        case "BOOL":
          return "\\b";
        case "TINYINT":
          return !isUnsigned ? "(-?(1[0-1][0-9])|([0-9]{1,2})|(12[0-7]))$\"99\"|(-128)$\"1\"" : "[0-2][0-5]{2}|\\b\\d\\d|[2][0-4]\\d";
        case "DECIMAL":
        case "NUMERIC":
          return !isUnsigned ? "-?\\D\\d{,2}(.\\D)?" : "\\D\\d{,2}(.\\D)?";
        case "INT":
        case "BIGINT":
        case "MEDIUMINT":
        case "SMALLINT":
          return !isUnsigned ? "-?\\D\\d*" : "\\D\\d*";
        case "DOUBLE":
          return !isUnsigned ? "[-]?\\d{,5}.?\\d{1,2}(E[-+]?[0-3]\\d)?" :
            "\\d{,5}.?\\d{1,2}(E[-+]?[0-3]\\d)?";  
        case "FLOAT":
          return !isUnsigned ? "[-]?\\d{,3}.?\\d{1,2}(E[-+]?[0-2]\\d)?" :
            "\\d{,3}.?\\d{1,2}(E[-+]?[0-2]\\d)?";  
        case "TEXT":
        case "TINYTEXT":
        case "MEDIUMTEXT":
        case "LONGTEXT":
          // Binary text types share the hex-pair pattern of the BLOB family instead of the
          // alphanumeric one.
          return !dgColumnTypeHelper.IsBinary(dbColumnType) ? "[0-9A-Z]+" : "(\\h{2})+";
        case "CHAR":
        case "VARCHAR":
        case "NCHAR":
        case "NVARCHAR":
          return "[0-9A-Z]+";
        case "TIME":
          return "((\\b\\d)|(2[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)";
        case "DATE":
          return "(19|20)\\d\\d-(\\D|1[0-2])-(0\\D|1\\D|2[0-8])";
        case "DATETIME":
          return "(19|20)\\d\\d-(\\D|1[0-2])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(2[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)";
        case "TIMESTAMP":
          return MySqlRegularExpressionGeneratorOptions.timeStampRegexp;
        case "YEAR":
          return MySqlRegularExpressionGeneratorOptions.yearRegexp;
        case "ENUM":
        case "SET":
          // Each ENUM or SET member becomes one alternative, so members "a" and "b" give "a|b".
          // With no members the result is an empty string.
          return string.Join("|", dgColumnTypeHelper.GetCustomItems(dbColumnType));
        case "TINYBLOB":
        case "MEDIUMBLOB":
        case "BLOB":
        case "LONGBLOB":
        case "BINARY":
        case "VARBINARY":
          return "(\\h{2})+";
        // Any type name not listed above gets an empty string as its pattern.
        default:
          return string.Empty;
      }
    }
  }
}
