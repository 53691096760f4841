/*
 * Casts the HasDbaPrivileges server property to bool; a null or non-bool value throws.
 */
using Devart.SytaTor;

namespace Devart.SytaTor.Repository.Oracle
{
  public static class ServerInformationExtensions
  {
    public static bool IsDba(this IServerInformation serverInfo)
    {
      return (bool)serverInfo.GetProperty("HasDbaPrivileges");
    }
  }
}
