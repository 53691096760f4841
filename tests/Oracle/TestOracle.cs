using System;
using Devart.Data.Oracle;

namespace Tests.Oracle
{
  internal static class TestOracle
  {
    public static string ConnectionString
    {
      get
      {
        string connectionString = Environment.GetEnvironmentVariable("SYTATOR_TEST_ORACLE");
        if (string.IsNullOrEmpty(connectionString))
          throw new InvalidOperationException("SYTATOR_TEST_ORACLE is not set: it must hold the connection string of the PostgreSQL server that stands in for Oracle, with stubs/Devart.Data.Oracle/setup.sql applied (.ci/run sets it).");
        return connectionString;
      }
    }

    public static void Execute(params string[] statements)
    {
      using (OracleConnection connection = new OracleConnection(ConnectionString))
      {
        connection.Open();
        foreach (string statement in statements)
        {
          using (OracleCommand command = new OracleCommand(statement, connection))
            command.ExecuteNonQuery();
        }
      }
    }
  }
}
