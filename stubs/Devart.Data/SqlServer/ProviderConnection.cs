// Stand-in for ProviderCore.ProviderConnection of dotConnect for SQL Server (the maker's): the physical connection,
// handing on to the framework's System.Data.SqlClient; the provider-only keywords are left out of its connection string.
using System.Data;
using Devart.Common;
using Devart.Data.SqlServer;

namespace ProviderCore
{
  public class ProviderConnection : DbConnectionCore
  {
    private static readonly string[] ProviderOnlyKeywords = { "Transaction Scope Local", "Validate Connection", "Default Command Timeout", "Initialization Command" };

    public ProviderConnection(ConnectionStringBase options)
      : base(options)
    {
      InternalConnection = new System.Data.SqlClient.SqlConnection(options.ToStringExcluding(ProviderOnlyKeywords));
    }

    public System.Data.SqlClient.SqlConnection InternalConnection { get; private set; }

    public string Database
    {
      get { return InternalConnection.Database; }
    }

    public override string ServerVersion
    {
      get { return InternalConnection.ServerVersion; }
    }

    public bool StatisticsEnabled
    {
      get { return InternalConnection.StatisticsEnabled; }
      set { InternalConnection.StatisticsEnabled = value; }
    }

    public bool FireInfoMessageEventOnUserErrors
    {
      get { return InternalConnection.FireInfoMessageEventOnUserErrors; }
      set { InternalConnection.FireInfoMessageEventOnUserErrors = value; }
    }

    public override void Open()
    {
      try
      {
        InternalConnection.Open();
      }
      catch (System.Data.SqlClient.SqlException e)
      {
        throw SqlException.CreateException(e);
      }
    }

    public override string GetServerEdition()
    {
      using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("SELECT SERVERPROPERTY('Edition')", InternalConnection))
        return command.ExecuteScalar() as string ?? string.Empty;
    }

    public void ConnectionOpened()
    {
      string initializationCommand = Options.InitializationCommand;
      if (string.IsNullOrEmpty(initializationCommand))
        return;
      using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(initializationCommand, InternalConnection))
        command.ExecuteNonQuery();
    }

    public void ReopenCommands()
    {
    }

    public IDbTransaction BeginTransaction(IsolationLevel isolationLevel)
    {
      return InternalConnection.BeginTransaction(isolationLevel);
    }

    public IDbTransaction BeginTransaction(IsolationLevel isolationLevel, string transactionName)
    {
      return InternalConnection.BeginTransaction(isolationLevel, transactionName);
    }

    public override void ChangeDatabase(string databaseName)
    {
      InternalConnection.ChangeDatabase(databaseName);
    }

    public override void Dispose()
    {
      InternalConnection.Dispose();
    }
  }
}
