using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Devart.Shell;

namespace Devart.SytaTor.Utils
{
  public static class QueryHelper
  {
    public static void ExecuteReader(IDataConnectionSupport connectionSupport, string commandText, IDictionary<string, object> parameters, Action<IDataReader> readAction, string databaseName)
    {
      using (DbConnection connection = OpenConnection(connectionSupport, databaseName))
      using (DbCommand command = CreateCommand(connection, commandText, parameters))
      using (DbDataReader reader = command.ExecuteReader())
      {
        readAction(reader);
      }
    }

    public static void ExecuteReader(IDataConnectionSupport connectionSupport, string commandText, Action<IDataReader> readAction)
    {
      ExecuteReader(connectionSupport, commandText, null, readAction, null);
    }

    public static int ExecuteNonQuery(IDataConnectionSupport connectionSupport, string commandText)
    {
      using (DbConnection connection = OpenConnection(connectionSupport, null))
      using (DbCommand command = CreateCommand(connection, commandText, null))
      {
        return command.ExecuteNonQuery();
      }
    }

    public static object ExecuteScalar(IDataConnectionSupport connectionSupport, string commandText, string databaseName)
    {
      using (DbConnection connection = OpenConnection(connectionSupport, databaseName))
      using (DbCommand command = CreateCommand(connection, commandText, null))
      {
        return command.ExecuteScalar();
      }
    }

    private static DbConnection OpenConnection(IDataConnectionSupport connectionSupport, string databaseName)
    {
      DbConnection connection = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<DbProviderFactory>().CreateConnection();
      connection.ConnectionString = connectionSupport.ConnectionString;
      connection.Open();
      if (!string.IsNullOrEmpty(databaseName))
        connection.ChangeDatabase(databaseName);
      return connection;
    }

    public static void OutputTextToSqlLog(Devart.SytaTor.Compare.OutputMessageType messageType, string text, bool isError, IDataConnectionSupport connectionSupport)
    {
      if (isError)
        Devart.Shell.Common.Tracer.WriteErrorLine("{0}: {1}", messageType, text);
      else
        Devart.Shell.Common.Tracer.WriteInfoLine("{0}: {1}", messageType, text);
    }

    private static DbCommand CreateCommand(DbConnection connection, string commandText, IDictionary<string, object> parameters)
    {
      DbCommand command = connection.CreateCommand();
      command.CommandText = commandText;
      if (parameters != null)
      {
        foreach (KeyValuePair<string, object> parameter in parameters)
        {
          DbParameter dbParameter = command.CreateParameter();
          dbParameter.ParameterName = parameter.Key;
          dbParameter.Value = parameter.Value;
          command.Parameters.Add(dbParameter);
        }
      }
      return command;
    }
  }
}
