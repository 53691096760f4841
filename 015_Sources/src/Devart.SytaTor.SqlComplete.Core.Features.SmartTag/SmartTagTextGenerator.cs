namespace Devart.SytaTor.SqlComplete.Core.Features.SmartTag
{
  using System;
  using System.Globalization;

  public class SmartTagTextGenerator
  {
    public virtual string GenerateDateTime(string typeName)
    {
      return "'" + DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + "'";
    }
  }
}
