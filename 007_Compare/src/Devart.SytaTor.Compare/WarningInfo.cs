namespace Devart.SytaTor.Compare
{
  public class WarningInfo
  {
    public WarningInfo(string objectName, string synopsis, IWarningResolveConfiguration resolveConfiguration)
    {
      ObjectName = objectName;
      Synopsis = synopsis;
      ResolveConfiguration = resolveConfiguration;
    }

    public string ObjectName { get; private set; }

    public string Synopsis { get; private set; }

    public IWarningResolveConfiguration ResolveConfiguration { get; private set; }
  }
}
