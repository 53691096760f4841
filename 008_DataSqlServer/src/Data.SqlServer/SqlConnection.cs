/*
 * Wraps the SqlClient-based provider connection in a designer-friendly connection component that
 * keeps its settings in a parsed connection-string builder. Login and target properties rewrite
 * the connection string after closing the connection, and the next Open applies them. Open,
 * ChangeDatabase and BeginTransaction route failures through the error event, zombied-transaction
 * handling and the local failover handler. Transactions are tracked in one current-transaction
 * field that InTransaction, GetNativeTransaction and RollbackZombiedTransaction read. InfoMessage
 * events are stored in the component's Events list and raised with the current command as sender.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Security.Permissions;
using System.Reflection;
using Devart.Common;
using ProviderCore;

namespace Devart.Data.SqlServer
{
  /// <include file='SqlConnection.xml' path='SqlConnection/Class/*'/>
  [
  Localized("DbConnection_Description")
  ]
  public class SqlConnection : DbConnectionBase, IDbConnection, ICloneable
  {
    #region Fields

    /// <summary>
    /// Key under which InfoMessage handlers are stored in the Events list; OnInfoMessage reads them
    /// back with the same key.
    /// </summary>
    private static readonly object EventInfoMessageKey = new object();

    /// <summary>
    /// Static, so one lock object is shared by every SqlConnection instance.
    /// </summary>
    private static object lockCommand = new object();

    /// <summary>
    /// Set by BeginTransactionInternal and cleared only by ClearTransaction with the same instance;
    /// InTransaction, GetNativeTransaction and RollbackZombiedTransaction read it.
    /// </summary>
    private SqlTransaction currentTransaction;
    /// <summary>
    /// Passed as the sender to InfoMessage handlers; it is written through SetCurrentCommand.
    /// </summary>
    private SqlCommand currentCommand;
    /// <summary>
    /// Local copies, so a value set while the connection is closed is not lost; Open copies these
    /// two flags to the provider connection.
    /// </summary>
    private bool statisticsEnabled;
    private bool fireInfoMessageEventOnUserErrors;
    #endregion

    #region Constructor & Destructor

    /// <include file='SqlConnection.xml' path='SqlConnection/SqlConnection[@name="Ctor"]/*'/>
    public SqlConnection()
      : base(SqlProviderManager.Instance)
    {
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/SqlConnection[@name="Ctor_String"]/*'/>
    public SqlConnection(string connectionString) : this()
    {
      // Goes through the ConnectionString override, which only forwards a changed value to the
      // base.
      this.ConnectionString = connectionString;
    }

    /// <summary>
    /// Used internally for Clone.
    /// </summary>
    internal SqlConnection(SqlConnection src)
      : base(src)
    {
    }

    #endregion

    #region Interaction with Driver

    /// <include file='SqlConnection.xml' path='SqlConnection/ClearAllPools/*'/>
    public static void ClearAllPools()
    {
      // Pools belong to the shared provider manager singleton that the public constructor hands to
      // the base.
      SqlProviderManager.Instance.ClearAllPools();
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/ClearPool/*'/>
    public static void ClearPool(SqlConnection connection)
    {
      SqlProviderManager.Instance.ClearPool(connection);
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/ChangePassword/*'/>
    public static void ChangePassword(string connectionString, string newPassword)
    {
      // Parses the string with the provider's own builder and removes provider-only settings
      // before calling SqlClient's static ChangePassword. For example, a string with Pooling=true,
      // Max Pool Size=10 and Validate Connection=true ends up with pooling turned off and without
      // those two keys.
      SqlServerConnectionStringBuilder csb = new SqlServerConnectionStringBuilder(connectionString);
      if (csb.Pooling)
      {
        // The pool size keys are dropped together with pooling, since pooling is switched off
        // here.
        csb.Remove("Min Pool Size");
        csb.Remove("Max Pool Size");
        csb.Pooling = false;
      }
      //
      if (csb.TransactionScopeLocal)
      {
        csb.Remove("Transaction Scope Local");
        // Transaction Scope Local is replaced by Enlist set to false, not just removed.
        csb.MyInternalSetValue("Enlist", "false");
      }
      //
      if (csb.GetValidateConnection())
        csb.Remove("Validate Connection");

      // Removed unconditionally, whether or not the key is present.
      csb.Remove("Default Command Timeout"); 

      if (!string.IsNullOrEmpty(csb.InitializationCommand))
        csb.Remove("Initialization Command");
      //
      System.Data.SqlClient.SqlConnection.ChangePassword(csb.ToString(), newPassword);
    }

    /// <summary>
    /// Determines whether client application can enable and disable the column encryption or parameterized queries metadata cache for all the connections globally.
    /// </summary>
    /// <value>
    /// true, if query metadata cache is enabled for the parameterized queries regardless of whether or not column encryption is enabled. If this setting is enabled, client 
    /// applications must call the property setter to ensure that the metadata cache is cleared whenever there are any changes to the schema for tables with encrypted columns.
    /// </value>
    /// <seealso cref="ColumnEncryptionKeyCacheTtl"/>
    /// <include file='SqlConnection.xml' path='SqlConnection/ColumnEncryptionQueryMetadataCacheEnabled/*'/>
    public static bool ColumnEncryptionQueryMetadataCacheEnabled
    {
      get 
      {
        // Looked up by reflection on SqlClient's connection type. When the loaded SqlClient has no
        // such public static property, the getter reports false and the setter does nothing.
        PropertyInfo pi = typeof(System.Data.SqlClient.SqlConnection)
          .GetProperty("ColumnEncryptionQueryMetadataCacheEnabled", BindingFlags.Static | BindingFlags.Public);

        if (pi != null)
          return (bool) pi.GetValue(null, null);

        return false;
      }
      set
      {
        PropertyInfo pi = typeof(System.Data.SqlClient.SqlConnection)
          .GetProperty("ColumnEncryptionQueryMetadataCacheEnabled", BindingFlags.Static | BindingFlags.Public);

        if (pi != null)
          pi.SetValue(null, value, null);
      }
    }

    /// <summary>
    /// Determines the time-to-live for the column encryption keys in the cache. 
    /// </summary>
    /// <value>
    /// <see cref="TimeSpan"/> indicating the column encryption key cache TTL.
    /// </value>
    /// <seealso cref="ColumnEncryptionQueryMetadataCacheEnabled"/>
    /// <include file='SqlConnection.xml' path='SqlConnection/ColumnEncryptionKeyCacheTtl/*'/>
    public static TimeSpan ColumnEncryptionKeyCacheTtl
    {
      get 
      {
        // Same reflection pattern; without the property the getter returns TimeSpan.Zero and the
        // setter is a no-op.
        PropertyInfo pi = typeof(System.Data.SqlClient.SqlConnection)
          .GetProperty("ColumnEncryptionKeyCacheTtl", BindingFlags.Static | BindingFlags.Public);

        if (pi != null)
          return (TimeSpan)pi.GetValue(null, null);

        return TimeSpan.Zero; // default value
      }
      set
      {
        PropertyInfo pi = typeof(System.Data.SqlClient.SqlConnection)
          .GetProperty("ColumnEncryptionKeyCacheTtl", BindingFlags.Static | BindingFlags.Public);

        if (pi != null)
          pi.SetValue(null, value, null);
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/Open/*'/>
    public override void Open()
    {
      SpecialFeature();
      try
      {
        base.Open();
        // StatisticsEnabled and FireInfoMessageEventOnUserErrors set while closed exist only in
        // fields, so they are copied to the provider here after base.Open. Only the values that
        // differ are written.
        if (GetProviderConnection().StatisticsEnabled != this.StatisticsEnabled)
          GetProviderConnection().StatisticsEnabled = this.StatisticsEnabled;
        if (GetProviderConnection().FireInfoMessageEventOnUserErrors != this.FireInfoMessageEventOnUserErrors)
          GetProviderConnection().FireInfoMessageEventOnUserErrors = this.FireInfoMessageEventOnUserErrors;
        // Called after both settings have been applied to the provider connection.
        GetProviderConnection().ConnectionOpened();
      }
      catch (SqlException e)
      {
        // Raises the connection error event with the server error number, then reports a zombied
        // transaction as rolled back and notifies the monitor. The bare throw rethrows the
        // original exception with its stack.
        RaiseConnectionError(e);
        RollbackZombiedTransaction();
        SqlMonitor.OnSQLExecuteSuccess(e, this);
        throw;
      }
    }
    #endregion

    #region IDbConnection & Transaction

    IDbCommand IDbConnection.CreateCommand()
    {
      return this.CreateCommand();
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/CreateCommand/*'/>
    public new SqlCommand CreateCommand()
    {
      return (SqlCommand)this.CreateDbCommand();
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/CreateDbCommand/*'/>
    protected override DbCommand  CreateDbCommand()
    {
 	    // The cast assumes the base factory yields this provider's SqlCommand.
 	    SqlCommand cmd = (SqlCommand)base.CreateDbCommand();
      SqlServerConnectionStringBuilder opt = ConnectionOptions;
      // With parsed options, each new command starts with the options' default command timeout;
      // without them it keeps the command's own default.
      if (opt != null)
        cmd.CommandTimeout = opt.GetDefaultCommandTimeout();

      return cmd;
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/ChangeDatabase/*'/>
    public override void ChangeDatabase(string databaseName)
    {
      // Throws InvalidOperationException unless State is Open.
      CheckConnected();

      // The usage scope from the connection manager is disposed on every exit, including a
      // rethrow.
      using (GetConnectionManager().StartUse())
      {
        try
        {
          GetInternalConnection().ChangeDatabase(databaseName);
          // The options' Database is updated only after the server call succeeds, so
          // DatabaseInternal's fallback matches the live database.
          ConnectionOptions.Database = databaseName;
        }
        catch (Exception ex)
        {
          // Converts the failure and offers it to the local failover handler with RetryMode.Exit.
          // When the handler answers Exit, the exception is rethrown. Any other answer leaves the
          // catch and returns normally without repeating the change.
          Exception convEx = SqlException.CreateException(ex);
          if (GetConnectionManager().DoLocalFailoverEvent(this, ConnectionLostCause.RequestTransactionAbort, RetryMode.Exit, convEx) == RetryMode.Exit)
          {
            // do not change stack on current (not failover) conditions
            if (convEx != ex)
              throw convEx;
            // Reached when conversion returned the same object; the bare throw keeps the original
            // stack.
            throw;
          }
        }
      }
    }

    IDbTransaction IDbConnection.BeginTransaction()
    {
      return this.BeginTransaction();
    }

    IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il)
    {
      return this.BeginTransaction(il);
    }

    /// <summary>
    /// Overrides <see cref="DbConnection.BeginDbTransaction"/> method.
    /// </summary>
    /// <param name="isolationLevel">To be added.</param>
    /// <returns>For a description of this member, see <see cref="System.Data.Common.DbConnection.BeginDbTransaction"/>.</returns>
    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
      return BeginTransactionInternal(isolationLevel, null);
    }

    /// <summary>
    /// Shared by BeginDbTransaction and the named overloads. It needs an open connection backed by
    /// a ProviderConnection, starts the native transaction, wraps it in a SqlTransaction that
    /// becomes current, and subscribes to the wrapper's state events.
    /// </summary>
    private SqlTransaction BeginTransactionInternal(IsolationLevel il, string transactionName)
    {
      try
      {
        CheckConnected();
        ProviderConnection initState = GetInternalConnection() as ProviderConnection;
        if (initState == null)
          throw new InvalidOperationException(ErrorResources.GetString("ConnectionNotInit"));

        IDbTransaction nativeTransaction = null;
        // A null name selects the unnamed native overload; the public named overloads reject null
        // before reaching here.
        if (transactionName == null)
          nativeTransaction = initState.BeginTransaction(il);
        else
          nativeTransaction = initState.BeginTransaction(il, transactionName);

        Devart.Common.Utils.CheckArgumentNull(nativeTransaction, "nativeTransaction");

        // Changing fires before currentTransaction is replaced and Changed fires after, so
        // Changing handlers still see the previous transaction.
        OnTransactionStateChanging(TransactionAction.BeginTransaction);
        this.currentTransaction = new SqlTransaction(this, nativeTransaction);
        OnTransactionStateChanged(TransactionAction.BeginTransaction);

        // Subscribed after Changed has fired, so later state changes of this transaction flow back
        // into the connection's handlers.
        currentTransaction.StateChanging += Transaction_StateChanging;
        currentTransaction.StateChanged += Transaction_StateChanged;
        return currentTransaction;
      }
      catch (System.Data.SqlClient.SqlException ex)
      {
        // Only SqlClient exceptions are converted to the provider's SqlException; others propagate
        // unchanged.
        throw SqlException.CreateException(ex);
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/BeginTransaction/*'/>
    public new SqlTransaction BeginTransaction()
    {
      // The parameterless overload defaults to ReadCommitted.
      return BeginTransaction(IsolationLevel.ReadCommitted);
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/BeginTransaction/*'/>
    public new SqlTransaction BeginTransaction(IsolationLevel il)
    {
      using (GetConnectionManager().StartUse(true))
      {
        // Repeats the attempt until it succeeds or the failover handler answers Exit. Here the
        // handler receives RetryMode.Retry, where ChangeDatabase passes Exit.
        while (true)
        {
          try
          {
            return (SqlTransaction)base.BeginTransaction(il);
          }
          catch (Exception ex)
          {
            Exception convEx = SqlException.CreateException(ex);
            if (GetConnectionManager().DoLocalFailoverEvent(this, ConnectionLostCause.BeginTransactionFail, RetryMode.Retry, convEx) == RetryMode.Exit)
            {
              // do not change stack on current (not failover) conditions
              if (convEx != ex)
                throw convEx;
              throw;
            }
          }
        }
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/BeginTransaction2/*'/>
    public SqlTransaction BeginTransaction(string transactionName)
    {
      // Both named overloads call BeginTransactionInternal directly, so they skip the usage scope
      // and retry loop of BeginTransaction(IsolationLevel).
      Devart.Common.Utils.CheckArgumentNull(transactionName, "transactionName");

      return BeginTransactionInternal(IsolationLevel.ReadCommitted, transactionName);
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/BeginTransaction2/*'/>
    public SqlTransaction BeginTransaction(IsolationLevel il, string transactionName)
    {
      Devart.Common.Utils.CheckArgumentNull(transactionName, "transactionName");

      return BeginTransactionInternal(il, transactionName);
    }

    internal void OnInfoMessage(object sender, SqlInfoMessageEventArgs e)
    {
      // Handlers get currentCommand as sender, not the sender passed in; without handlers nothing
      // is raised.
      SqlInfoMessageEventHandler eh = (SqlInfoMessageEventHandler)Events[EventInfoMessageKey];               
      if (eh != null)
        eh(currentCommand, e);
    }

    internal void ClearTransaction(SqlTransaction value)
    {
      // Clears only when the given transaction is the current one, so a finishing older
      // transaction cannot clear a newer one.
      if (currentTransaction == value)
        currentTransaction = null;
    }
    #endregion

    #region Helpfull functions

    private void CheckConnected()
    {
      // Any state other than Open, including Connecting, throws InvalidOperationException.
      if (State != ConnectionState.Open)
        throw new InvalidOperationException(ErrorResources.GetString("ConnMustOpen"));
    }

    private void PropChanged(string name, object newValue)
    {
      // Rebuilds the connection string from the current one and copies Password in explicitly
      // before applying the single changed key. The new string is assigned through
      // ConnectionString.
      SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(ConnectionString);
      csb["Password"] = this.Password;
      csb[name] = newValue;
      this.ConnectionString = csb.ConnectionString;
    }

    internal void RollbackZombiedTransaction()
    {
      // Only fires the rollback Changing and Changed events; currentTransaction stays set until
      // ClearTransaction is called.
      if (this.currentTransaction != null && (this.currentTransaction.IsZombied))
      {
        OnTransactionStateChanging(TransactionAction.Rollback);
        OnTransactionStateChanged(TransactionAction.Rollback);
      }
    }
    #endregion

    #region Clone

    object ICloneable.Clone()
    {
      return this.Clone();
    }

    /// <summary>
    /// Creates copy of <see cref="SqlConnection"/> object.
    /// </summary>
    /// <returns>Copy of <see cref="SqlConnection"/>.</returns>
    public SqlConnection Clone()
    {
      // Uses the internal copy constructor, where only the base copies state. statisticsEnabled,
      // fireInfoMessageEventOnUserErrors, currentTransaction and currentCommand start at their
      // defaults on the clone.
      return new SqlConnection(this);
    }
    #endregion

    #region Properties

    /// <include file='SqlConnection.xml' path='SqlConnection/UserId/*'/>
    [
    Category("Login"),
    DefaultValue(""),
    RefreshProperties(RefreshProperties.Repaint),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Localized("DbConnection_User")
    ]
    public string UserId
    {
      get
      { 
        // Returns an empty string while no options are parsed.
        return ConnectionOptions == null ? "" : ConnectionOptions.GetUserId();
      }
      set
      {
        // An equal value does nothing. A different value first closes the connection, then
        // rewrites the connection string. For example, changing UserId from "a" to "b" on an open
        // connection closes it, and the next Open uses User Id=b.
        if (value != UserId)
        {
          Close();
          PropChanged("User Id", value); 
        }
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/Password/*'/>
    [
    Category("Login"),
    DefaultValue(""),
    RefreshProperties(RefreshProperties.Repaint),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    PasswordPropertyText(true),
    Localized("DbConnection_Password")
    ]    
    public string Password
    {
      get
      { 
        return ConnectionOptions == null ? "" : ConnectionOptions.Password;
      }
      set
      {
        if (value != this.Password)
        {
          Close();
          PropChanged("Password", value); 
        }
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/DataSource/*'/>
    [
    Category("Login"),
    Browsable(true),
    DefaultValue(""),
    Editor("Devart.Data.SqlServer.Design.SqlConnectionDataSourceEditor, Devart.Data.SqlServer.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"),
    MergableProperty(false),
    RefreshProperties(RefreshProperties.Repaint),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Localized("SqlConnection_DataSource")
    ]    
    public string DataSource
    {
      get
      { 
        return DataSourceInternal;
      }
      set
      {
        DataSourceInternal = value;
      }
    }

    protected override string DataSourceInternal
    {
      get
      {
        // Empty when no options are parsed; the setter below follows the same close-and-rewrite
        // pattern as UserId.
        return ConnectionOptions == null ? "" : ConnectionOptions.GetDataSource();
      }
      set
      {
        if (value != this.DataSource)
        {
          Close();
          PropChanged("Data Source", value);
        }
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/Database/*'/>
    [
    Category("Login"),
    Browsable(true),
    DefaultValue(""),
    Editor("Devart.Data.SqlServer.Design.SqlConnectionDatabaseEditor, Devart.Data.SqlServer.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"),
    MergableProperty(false),
    RefreshProperties(RefreshProperties.Repaint),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Localized("SqlConnection_InitialCatalog")
    ]    
    public string Database
    {
      get
      { 
        return DatabaseInternal;
      }
      set
      {
        DatabaseInternal = value;
      }
    }

    protected override string DatabaseInternal
    {
      get
      {
        // A live ProviderConnection's database wins, so a ChangeDatabase result is visible here.
        // Otherwise the parsed options are used, or an empty string when there are none.
        ProviderConnection providerConnection = GetInternalConnection() as ProviderConnection;
        if (providerConnection != null)
          return providerConnection.Database;
        else
          return ConnectionOptions == null ? "" : ConnectionOptions.Database;
      }
      set
      {
        if (value != this.Database)
        {
          Close();
          // Writes the value under the Initial Catalog key, not Database.
          PropChanged("Initial Catalog", value);
        }
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/Database/*'/>
    [
    Browsable(false)
    ]    
    public override int ConnectionTimeout
    {
      get
      {
        return base.ConnectionTimeout;
      }
    }

    protected override int ConnectionTimeoutInternal
    {
      get
      {
        // Falls back to 15 when no options are parsed.
        return ConnectionOptions == null ? 15 : ConnectionOptions.GetConnectionTimeout();
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/ConnectionString/*'/>
    [
    Category("Data"),
    DefaultValue(""),
    RefreshProperties(RefreshProperties.Repaint),
    Editor("Devart.Data.SqlServer.Design.SqlConnectionStringEditor, Devart.Data.SqlServer.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"),
    MergableProperty(false),
    Localized("Connection_ConnectionString")
    ]  
    public override string ConnectionString
    {
      get
      {
        return base.ConnectionString;
      }
      set
      {
        // Assigning the same string again skips the base setter entirely.
        if (ConnectionString != value)
        {
          base.ConnectionString = value;
        }
      }            
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/State/*'/>
    [
    Category("Initialization"),
    DefaultValue(ConnectionState.Closed),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Editor("Devart.Common.Design.ConnectionStateEditor, Devart.CF.UniDirect", "System.Drawing.Design.UITypeEditor, System.Drawing"),
    Browsable(true),
    RefreshProperties(RefreshProperties.Repaint),
    Localized("DbConnection_State")
    ]
    public ConnectionState State
    {
      get
      {
        return base.State;
      }
      set
      {
        // Only a different state is forwarded to ConnectionStateInternal.
        if (value != base.State)
          base.ConnectionStateInternal = value;
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/ServerVersion/*'/>
    [
    Localized("DbConnection_ServerVersion")
    ]
    public override string ServerVersion
    {
      get
      {
        // Reads the internal connection directly, with no null check of its own.
        return GetInternalConnection().ServerVersion;
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/WorkstationID/*'/>
    [
    Category("Login"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Localized("SqlConnectionString_WorkstationID")
    ]
    public string WorkstationId
    {
      get
      { 
        return ConnectionOptions == null ? "" : ConnectionOptions.GetWorkstationId();
      }
      set
      {
        if (value != this.WorkstationId)
        {
          Close();
          PropChanged("Workstation Id", value); 
        }
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/StatisticsEnabled/*'/>
    [
    Category("Data"),
    DefaultValue(false),
    Localized("SqlConnection_StatisticsEnabled")
    ]
    public bool StatisticsEnabled
    {
      get { return statisticsEnabled; }
      set 
      {
        // The field is always updated; the provider is updated only while Open, and otherwise Open
        // applies the value later.
        statisticsEnabled = value;
        if (State == ConnectionState.Open)
          GetProviderConnection().StatisticsEnabled = statisticsEnabled;
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/FireInfoMessageEventOnUserErrors/*'/>
    [
    Category("Data"),
    DefaultValue(false),
    Localized("SqlConnection_FireEventInfoOnUserErrors")
    ]
    public bool FireInfoMessageEventOnUserErrors
    {
      get { return fireInfoMessageEventOnUserErrors; }
      set 
      {
        fireInfoMessageEventOnUserErrors = value;
        // Same pattern as StatisticsEnabled: stored now, pushed at once only on an open
        // connection.
        if (State == ConnectionState.Open)
          GetProviderConnection().FireInfoMessageEventOnUserErrors = fireInfoMessageEventOnUserErrors;
      }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/LocalFailover/*'/>
    [
    Category("Initialization"),
    DefaultValue(false),
    RefreshProperties(RefreshProperties.Repaint),
    Localized("SqlConnection_LocalFailover")
    ]
    public new bool LocalFailover
    {
      get 
      {
        return base.LocalFailover;
      }
      set
      {
        base.LocalFailover = value;
      }
    }

    [
    DefaultValue(""),
    Browsable(false)
    ]
    public string Name
    {
      get
      {
        return base.Name;
      }
      set
      {
        base.Name = value;
      }
    }

    [
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Browsable(false)
    ]
    public object Owner
    {
      get
      {
        return base.Owner;
      }
      set
      {
        base.Owner = value;
      }
    }

    #endregion
    
    #region Events

    /// <include file='SqlConnection.xml' path='SqlConnection/InfoMessage/*'/>
    [
    Category("Data"),
    DefaultValue(false),
    Localized("DbConnection_InfoMessage")
    ]
    public event SqlInfoMessageEventHandler InfoMessage
    {
      add
      {
        // Stored in the component's Events list under EventInfoMessageKey, where OnInfoMessage
        // looks it up.
        Events.AddHandler(EventInfoMessageKey, value);
      }
      remove
      {
        Events.RemoveHandler(EventInfoMessageKey, value);
      }
    }
    #endregion
    
    #region Properties with Throw

    internal DbTransaction GetNativeTransaction()
    {
      // Throws when no transaction is current; otherwise returns the SqlTransaction wrapper
      // itself.
      if (currentTransaction == null)
        throw new InvalidOperationException(ErrorResources.GetString("TransactionMustBeStarted"));
      return currentTransaction;
    }

    internal SqlTransaction GetCurrentTransaction()
    {
      return currentTransaction;
    }

    private SqlServerConnectionStringBuilder ConnectionOptions
    {
      // A cast of the base's parsed options; it is null when none are parsed, which the property
      // getters above check.
      get { return (SqlServerConnectionStringBuilder)ProviderConnectionOptions; }
      set { ProviderConnectionOptions = value; }
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/NativeConnection/*'/>
    public System.Data.SqlClient.SqlConnection NativeConnection
    {
      get
      {                
        // Throws InvalidOperationException through GetProviderConnection when the internal
        // connection is not a ProviderConnection.
        return GetProviderConnection().InternalConnection;
      }
    }

    internal ProviderConnection GetProviderConnection()
    {
      // Unlike the DatabaseInternal getter, this throws instead of falling back when the internal
      // connection is not a ProviderConnection.
      ProviderConnection init = GetInternalConnection() as ProviderConnection;
      if (init == null)
        throw new InvalidOperationException(ErrorResources.GetString("ConnectionNotInit"));
      return init;
    }

    internal SqlCommand GetCurrentCommand()
    {
      // Read without taking lockCommand.
      return currentCommand;
    }

    internal void SetCurrentCommand(SqlCommand value)
    {
      // Takes the static lock, so writers on all connections are serialized.
      lock(lockCommand)
      {
        currentCommand = value;
      }
    }
    #endregion

    #region DbConnection implementation

    protected override void Reconnect()
    {
      // Commands on the old provider connection are reopened before the Close and Open cycle.
      ProviderConnection init = GetInternalConnection() as ProviderConnection;
      if (init != null)
        init.ReopenCommands();
      Close();
      Open();
    }

    protected override void DoErrorEvent(Exception ex)
    {
      // The same two steps as Open's catch block, without the monitor call.
      RaiseConnectionError(ex);
      RollbackZombiedTransaction();
    }

    internal void RaiseConnectionError(Exception ex)
    {
      SqlException se = ex as SqlException;
      // Any exception that is not the provider's SqlException is reported with -1, for example an
      // IOException.
      int errorCode = -1;
      if (se != null)
        errorCode = se.Number;
      this.DoConnectionErrorEvent(this, errorCode, ex);
    }

    /// <include file='SqlConnection.xml' path='SqlConnection/ConnectionLost/*'/>
    [
    Localized("SqlConnection_ConnectionLost")
    ]
    public event ConnectionLostEventHandler ConnectionLost
    {
      add
      {
        base.ConnectionLost += value;
      }
      remove
      {
        base.ConnectionLost -= value;
      }
    }

    protected override bool IsConnectionLostError(Exception e)
    {
      SqlException sqle = e as SqlException;
      // Only a SqlException flagged IsFatalError counts as a lost connection; other errors return
      // false.
      if (sqle != null && sqle.IsFatalError)
        return true;
      return false;
    }

    #endregion

    #region DBClasses implementation
    
    #region secondary methods

    protected internal override bool InTransaction()
    {
      // True while any transaction is current, including a zombied one not yet cleared.
      return currentTransaction != null;
    }

    #endregion

    #endregion

    #region Special code for connection options

    private void SpecialFeature()
    {
    }

    #endregion
  }
}
