using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using Devart.Shell;
using Devart.SytaTor.DbObjects.Oracle;

namespace Devart.SytaTor
{
  public static class DataConnectionQueries
  {
    public static string[] GetDatabaseNames(this IDataConnectionSupport connectionSupport, bool refresh)
    {
      using (DbConnection connection = CreateConnection(connectionSupport))
        return GetDatabaseNames(connection, connectionSupport.Provider);
    }

    public static object FindDatabase(this IDataConnectionSupport connectionSupport, string name, object owner)
    {
      if (Array.IndexOf(connectionSupport.GetDatabaseNames(false), name) < 0)
        return null;
      return new OracleSchema { Name = name, ConnectionSupport = connectionSupport };
    }

    public static int ExecuteNonQuery(this IDataConnectionSupport connectionSupport, string sql)
    {
      using (DbConnection connection = CreateConnection(connectionSupport))
        return Command(connection, sql).ExecuteNonQuery();
    }

    private static DbConnection CreateConnection(IDataConnectionSupport connectionSupport)
    {
      DbConnection connection = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<DbProviderFactory>().CreateConnection();
      connection.ConnectionString = connectionSupport.ConnectionString;
      connection.Open();
      return connection;
    }

    private static string[] GetDatabaseNames(DbConnection connection, Guid provider)
    {
      List<string> names = new List<string>();
      if (provider == Constants.OracleProviderId)
      {
        using (DbDataReader reader = Command(connection, "SELECT username FROM all_users ORDER BY username").ExecuteReader())
          while (reader.Read())
            names.Add(reader.GetString(0));
      }
      else
      {
        foreach (DataRow row in connection.GetSchema("Databases").Rows)
          names.Add(Convert.ToString(row[0]));
      }
      return names.ToArray();
    }

    internal static object GetProperty(DbConnection connection, string propertyName)
    {
      switch (propertyName)
      {
        case "GetConnectedUserName":
          return Convert.ToString(Command(connection, "SELECT USER FROM dual").ExecuteScalar());
        case "Tablespaces":
          ArrayList tablespaces = new ArrayList();
          using (DbDataReader reader = Command(connection, "SELECT tablespace_name, status FROM dba_tablespaces ORDER BY tablespace_name").ExecuteReader())
            while (reader.Read())
              tablespaces.Add(new OracleTablespace { Name = reader.GetString(0), Owner = reader.GetString(0), Status = reader.GetString(1) });
          return tablespaces;
        case "ClientVersionNumber":
          FileVersionInfo version = FileVersionInfo.GetVersionInfo(Path.Combine(Path.Combine(Devart.Data.Oracle.OracleConnection.Homes.DefaultHome.Path, "bin"), "oci.dll"));
          return version.FileMajorPart * 10000 + version.FileMinorPart * 1000 + version.FileBuildPart * 100 + version.FilePrivatePart * 10;
        default:
          return null;
      }
    }

    private static DbCommand Command(DbConnection connection, string sql)
    {
      DbCommand command = connection.CreateCommand();
      command.CommandText = sql;
      return command;
    }
  }
}
