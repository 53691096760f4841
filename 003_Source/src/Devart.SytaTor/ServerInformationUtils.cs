namespace Devart.SytaTor
{
  public static class ServerInformationUtils
  {
    public static object GetProperty(this IServerInformation serverInformation, string propertyName, params object[] args)
    {
      return serverInformation.GetProperty(propertyName);
    }
  }
}
