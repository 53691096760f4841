using System;
using System.Collections.Generic;
using System.Data.Common;
using Devart.Data.MySql;
using Devart.SytaTor;

namespace Tests.DataGeneration
{
  internal class TestConnectionSupport : IDataConnectionSupport, IDataConnectionModel
  {
    public IDataConnectionModel DataConnectionModel { get { return this; } }
    public string ServerIdentity { get { return string.Empty; } }

    public TestConnectionSupport(string connectionString)
    {
      ConnectionString = connectionString;
    }

    public IDataConnection DataConnection => null;

    public Guid Provider => Devart.SytaTor.Constants.MySqlProviderId;

    public DataConnectionFactory Factory => new DataConnectionFactory(Provider);

    public IServerInformation ServerInformation => null;

    public string ConnectionString { get; set; }

    public SchemaType SchemaType { get; set; }

    public string Database => throw new NotSupportedException();

    public object GetProperty(string propertyName, params object[] args) => throw new NotSupportedException();

    public object DbObjectManager => throw new NotSupportedException();

    public bool IsOpen => true;

    public void Open()
    {
    }
  }

  internal static class TestMySql
  {
    public static string ConnectionString
    {
      get
      {
        string connectionString = Environment.GetEnvironmentVariable("SYTATOR_TEST_MYSQL");
        if (string.IsNullOrEmpty(connectionString))
          throw new InvalidOperationException("SYTATOR_TEST_MYSQL is not set: it must hold the connection string of the test MySQL/MariaDB server (.ci/run sets it).");
        return connectionString;
      }
    }

    public static void Execute(params string[] statements)
    {
      using (MySqlConnection connection = new MySqlConnection(ConnectionString))
      {
        connection.Open();
        foreach (string statement in statements)
        {
          using (MySqlCommand command = new MySqlCommand(statement, connection))
            command.ExecuteNonQuery();
        }
      }
    }

    public static List<T> Query<T>(string sql, Func<DbDataReader, T> read)
    {
      List<T> rows = new List<T>();
      using (MySqlConnection connection = new MySqlConnection(ConnectionString))
      {
        connection.Open();
        using (MySqlCommand command = new MySqlCommand(sql, connection))
        using (DbDataReader reader = command.ExecuteReader())
        {
          while (reader.Read())
            rows.Add(read(reader));
        }
      }
      return rows;
    }

    public static List<object[]> Query(string sql)
    {
      return Query(sql, reader =>
      {
        object[] row = new object[reader.FieldCount];
        reader.GetValues(row);
        return row;
      });
    }
  }
}
