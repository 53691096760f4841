namespace Devart.SytaTor.DbObjects
{
  public class DbObjectLocation
  {
    public string Moniker { get; set; }

    public Devart.Shell.Common.Utils.TextSpan TextSpan { get; set; }
  }
}
