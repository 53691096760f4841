using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class NullValuesResolveConfiguration : IWarningResolveConfiguration
  {
    private static readonly string[] NumericTypes = { "tinyint", "smallint", "mediumint", "int", "integer", "bigint", "decimal", "numeric", "float", "double", "bit" };
    private readonly ResolvingType[] resolvingTypes;

    public NullValuesResolveConfiguration(DbColumn column)
    {
      UpdateNulls = new ResolvingType(CompareSR.ResolvingType_UpdateNulls, CompareSR.ResolvingType_UpdateNullsWarning, ErrorCategory.Other, true,
        NumericTypes.Contains(column.DataType.Name.ToLowerInvariant()) ? "0" : "''", CompareSR.ResolvingType_UpdateNullsToolTip);
      resolvingTypes = new[] { UpdateNulls, new ResolvingType(CompareSR.ResolvingType_LeaveNulls, CompareSR.ResolvingType_LeaveNullsWarning, ErrorCategory.Warning, false, null, null) };
      ResolvingType = UpdateNulls;
    }

    public ResolvingType UpdateNulls { get; private set; }

    public ResolvingType ResolvingType { get; set; }

    public ResolvingType[] GetResolvingTypes()
    {
      return resolvingTypes;
    }

    public string CheckValid()
    {
      return ResolvingType.AllowCustomValue && string.IsNullOrWhiteSpace(ResolvingType.CustomValue) ? CompareSR.ResolvingType_ValueRequired : null;
    }
  }
}
