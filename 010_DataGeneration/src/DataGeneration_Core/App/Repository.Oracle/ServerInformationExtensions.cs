/*
 * Adds an extension method that reports whether a server connection has DBA privileges, read from
 * its "HasDbaPrivileges" property and cast to bool.
 */
using Devart.SytaTor.Common.Oracle;
using Devart.SytaTor.Data.Oracle;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Common.Oracle.Security;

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
