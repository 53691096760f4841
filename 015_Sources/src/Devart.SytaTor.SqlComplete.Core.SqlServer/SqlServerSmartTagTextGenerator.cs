namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
  using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
  using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag;

  public class SqlServerSmartTagTextGenerator : SmartTagTextGenerator
  {
    public override string GenerateDateTime(string typeName)
    {
      return "'" + DateTimeHelper.GetNowDateTime(typeName) + "'";
    }
  }
}
