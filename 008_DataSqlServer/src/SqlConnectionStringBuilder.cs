/*
 * Holds SQL Server connection settings twice: as typed fields and as entries in the base builder's
 * keyword dictionary. It also maps connection-string keywords onto those settings. A static table
 * gives each Keywords member one canonical keyword name, and a second table maps names and aliases
 * back to members. Reads go through GetAt, which returns the typed value. Writes go through SetAt,
 * which converts the value and calls the typed property setter; each setter stores the value in
 * the base dictionary before updating its field. Remove, Clear and Reset put fields back to the
 * defaults their initializers give.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using Devart.Common;
using ProviderCore;
using DbConnectionStringBuilder = Devart.Common.DbConnectionStringBuilder;

namespace Devart.Data.SqlServer
{
  /// <summary>
  /// Provides a simple way to create and manage the contents of connection strings used by the <see cref="SqlConnection"/> class.
  /// </summary>
  public class SqlConnectionStringBuilder : DbConnectionStringBuilder
  {
    #region Constants

    /// <summary>
    /// Each member's ordinal indexes validKeywords, and the members are in the same order as the
    /// entries Values returns, so Keys[i] and Values[i] describe one setting. A new member needs a
    /// canonical name in the static constructor and a case in GetAt, SetAt and Reset. Without the
    /// cases, those methods end in their ArgumentException.
    /// </summary>
    private enum Keywords
    {
      ApplicationName,
      AsynchronousProcessing,
      ContextConnection,
      AttachDBFilename,
      ConnectionTimeout,
      CurrentLanguage,
      DataSource,
      Encrypt,
      Enlist,
      FailoverPartner,
      MultipleActiveResultSets,
      InitialCatalog,
      IntegratedSecurity,
      NetworkLibrary,
      PacketSize,
      Password,
      PersistSecurityInfo,
      Replication,
      TrustServerCertificate,
      TypeSystemVersion,
      UserID,
      UserInstance,
      WorkstationID,
      ConnectionLifetime,
      ConnectionReset,
      LoadBalanceTimeout,
      MinPoolSize,
      MaxPoolSize,
      Pooling,
      TransactionScopeLocal,
      ValidateConnection,
      DefaultCommandTimeout,
      InitializationCommand,
      ApplicationIntent,
      MultiSubnetFailover,
      ConnectRetryCount,
      ConnectRetryInterval,
      ColumnEncryptionSetting,
      Authentication
    }

    /// <summary>
    /// Canonical keyword name for each Keywords member, indexed by ordinal. These are the names
    /// under which values sit in the base dictionary and the names Keys returns.
    /// </summary>
    static private string[] validKeywords;
    /// <summary>
    /// Maps keyword text (canonical names plus a few aliases) to a boxed Keywords member.
    /// TryGetValue, ShouldSerialize, ContainsKey and Remove use it directly; GetIndex uses it after
    /// its alias step.
    /// </summary>
    static private Hashtable KeywordMap;
    #endregion

    #region defaults

    /// <summary>
    /// Each initializer in this block is the default that Reset restores. Reset repeats these
    /// literals rather than reading them, so a changed default must be edited in both places.
    /// </summary>
    private string applicationName = "dotConnect for SQL Server";
    private bool contextConnection = false;
    private string attachDBFilename = "";
    private int connectionTimeout = 15;
    private string currentLanguage = "";
    private string dataSource = "";
    private bool encrypt = false;
    private bool enlist = false;
    private bool asynchronousProcessing = false;
    private string failoverPartner = "";
    private bool multipleActiveResultSets = false;
    private string initialCatalog = "";
    private bool integratedSecurity = false;
    /// <summary>
    /// This code is paired with "TCP/IP" in NetworkLibraryPairs, so
    /// NetworkLibraryConverter.ConvertTo shows the default as TCP/IP in a property grid.
    /// </summary>
    private string networkLibrary = "dbmssocn";
    /// <summary>
    /// Lies inside the 512 to 32768 range that the PacketSize setter enforces.
    /// </summary>
    private int packetSize = 8192;
    private string password = "";
    private bool persistSecurityInfo = false;
    private bool replication = false;
    private bool trustServerCertificate = false;
    /// <summary>
    /// Must be one of SupportedTypeSystemVersionValues, which the TypeSystemVersion setter checks.
    /// </summary>
    private string typeSystemVersion = "Latest";
    private string userID = "";
    private bool userInstance = false;
    private string workstationID = "";
    private int connectionLifetime = 0;
    private bool connectionReset = false;
    private int loadBalanceTimeout = 0;
    private int minPoolSize = 0;
    /// <summary>
    /// Satisfies the MaxPoolSize setter's rule that the value be at least 1.
    /// </summary>
    private int maxPoolSize = 100;
    private bool pooling = true;
    private bool transactionScopeLocal = false;
    private bool validateConnection = false;
    private int defaultCommandTimeout = 30;
    private SqlApplicationIntent applicationIntent = SqlApplicationIntent.ReadWrite;
    private bool multiSubnetFailover = false;
    private int connectRetryCount = 1;
    private int connectRetryInterval = 10;
    private SqlConnectionColumnEncryptionSetting columnEncryptionSetting = SqlConnectionColumnEncryptionSetting.Disabled;
    /// <summary>
    /// Kept as text. The Authentication property parses it to the enum on every read, and GetAt
    /// returns this string form unchanged.
    /// </summary>
    private string authentication = "Not Specified";
    #endregion

    #region Static

    /// <summary>
    /// Builds the keyword tables once per process. The static field initializers for
    /// SupportedTypeSystemVersionValues and NetworkLibraryPairs run before this body even though
    /// they appear later in the source. So NetworkLibraryPairs already exists when it is filled at
    /// the end.
    /// </summary>
    static SqlConnectionStringBuilder()
    {
      // The array is sized from the enum's member count, so every member must get a name below. A
      // member left without one leaves a null slot, and the loop's Hashtable assignment with a
      // null key throws, which makes the type fail to initialize.
      validKeywords = new string[Enum.GetNames(typeof(Keywords)).Length];
      validKeywords[(int) Keywords.ApplicationName] = "Application Name";
      validKeywords[(int) Keywords.AsynchronousProcessing] = "Asynchronous Processing";
      validKeywords[(int) Keywords.ContextConnection] = "Context Connection";
      validKeywords[(int) Keywords.AttachDBFilename] = "AttachDBFilename";
      validKeywords[(int) Keywords.ConnectionTimeout] = "Connection Timeout";
      validKeywords[(int) Keywords.CurrentLanguage] = "Current Language";
      validKeywords[(int) Keywords.DataSource] = "Data Source";
      validKeywords[(int) Keywords.Encrypt] = "Encrypt";
      validKeywords[(int) Keywords.Enlist] = "Enlist";
      validKeywords[(int) Keywords.FailoverPartner] = "Failover Partner";
      validKeywords[(int) Keywords.MultipleActiveResultSets] = "MultipleActiveResultSets";
      validKeywords[(int) Keywords.InitialCatalog] = "Initial Catalog";
      validKeywords[(int) Keywords.IntegratedSecurity] = "Integrated Security";
      validKeywords[(int) Keywords.NetworkLibrary] = "Network Library";
      validKeywords[(int) Keywords.PacketSize] = "Packet Size";
      validKeywords[(int) Keywords.Password] = "Password";
      validKeywords[(int) Keywords.PersistSecurityInfo] = "Persist Security Info";
      validKeywords[(int) Keywords.Replication] = "Replication";
      validKeywords[(int) Keywords.TrustServerCertificate] = "TrustServerCertificate";
      validKeywords[(int) Keywords.TypeSystemVersion] = "Type System Version";
      validKeywords[(int) Keywords.UserID] = "User ID";
      validKeywords[(int) Keywords.UserInstance] = "User Instance";
      validKeywords[(int) Keywords.WorkstationID] = "Workstation ID";
      validKeywords[(int) Keywords.ConnectionLifetime] = "Connection Lifetime";
      validKeywords[(int) Keywords.ConnectionReset] = "Connection Reset";
      validKeywords[(int) Keywords.LoadBalanceTimeout] = "Load Balance Timeout";
      validKeywords[(int) Keywords.MinPoolSize] = "Min Pool Size";
      validKeywords[(int) Keywords.MaxPoolSize] = "Max Pool Size";
      validKeywords[(int) Keywords.Pooling] = "Pooling";
      validKeywords[(int) Keywords.TransactionScopeLocal] = "Transaction Scope Local";
      validKeywords[(int) Keywords.ValidateConnection] = "Validate Connection";
      validKeywords[(int) Keywords.DefaultCommandTimeout] = "Default Command Timeout";
      validKeywords[(int) Keywords.InitializationCommand] = "Initialization Command";
      validKeywords[(int) Keywords.ApplicationIntent] = "ApplicationIntent";
      validKeywords[(int) Keywords.MultiSubnetFailover] = "MultiSubnetFailover";
      validKeywords[(int) Keywords.ConnectRetryCount] = "ConnectRetryCount";
      validKeywords[(int) Keywords.ConnectRetryInterval] = "ConnectRetryInterval";
      validKeywords[(int) Keywords.ColumnEncryptionSetting] = "Column Encryption Setting";
      validKeywords[(int) Keywords.Authentication] = "Authentication";

      KeywordMap = Devart.Data.SqlServer.SqlUtils.CreateCaseInsensitiveHashtable();
      // Canonical names go in through the indexer, which overwrites rather than throws on a key
      // already present.
      for (int i = 0; i < validKeywords.Length; ++i)
      {
        Keywords keyword = (Keywords) i;
        KeywordMap[validKeywords[i]] = keyword;
      }

      // Aliases go in through Add, which throws on a key already present. Because this runs in the
      // static constructor, such a collision becomes a TypeInitializationException on first use of
      // the class. Each alias resolves to the same member as its canonical name: "connect timeout"
      // and "Connection Timeout" both give ConnectionTimeout.
      KeywordMap.Add("language", Keywords.CurrentLanguage);
      KeywordMap.Add("connect timeout", Keywords.ConnectionTimeout);
      KeywordMap.Add("InitializationCommand", Keywords.InitializationCommand);
      KeywordMap.Add("Connect Retry Count", Keywords.ConnectRetryCount);
      KeywordMap.Add("Connect Retry Interval", Keywords.ConnectRetryInterval);
      KeywordMap.Add("Trust Server Certificate", Keywords.TrustServerCertificate);
      KeywordMap.Add("ColumnEncryptionSetting", Keywords.ColumnEncryptionSetting);
      KeywordMap.Add("App", Keywords.ApplicationName);

      // Keys are the display names offered by NetworkLibraryConverter, and values are the codes
      // held in networkLibrary and accepted by the NetworkLibrary setter. Since the list is a
      // case-insensitive sorted list, lookups by display name ignore case and enumeration follows
      // key order.
      NetworkLibraryPairs.Add("TCP/IP", "dbmssocn");
      NetworkLibraryPairs.Add("Named Pipes", "dbnmpntw");
      NetworkLibraryPairs.Add("Multiprotocol", "dbmsrpcn");
      NetworkLibraryPairs.Add("Apple Talk", "dbmsadsn");
      NetworkLibraryPairs.Add("Shared Memory", "dbmslpcn");
      NetworkLibraryPairs.Add("IPX/SPX", "dbmsspxn");
    }

    /// <summary>
    /// The only values the TypeSystemVersion setter accepts. TypeSystemVersionConverter offers them
    /// as the property grid's choices.
    /// </summary>
    static private string[] SupportedTypeSystemVersionValues = new string[] { "SQL Server 2000", "SQL Server 2005", "Latest" };

    /// <summary>
    /// Created by CollectionsUtil as case-insensitive on keys. It is shared by the NetworkLibrary
    /// setter, GetAllValues and NetworkLibraryConverter.
    /// </summary>
    static private SortedList NetworkLibraryPairs = CollectionsUtil.CreateCaseInsensitiveSortedList();
    #endregion

    #region Ctor & Dtor

    /// <summary>
    /// Creates a new instance of the <see cref="SqlConnectionStringBuilder"/> class.
    ///</summary>
    public SqlConnectionStringBuilder() : this(null) {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="SqlConnectionStringBuilder"/> class
    /// using the connection string provided.
    ///</summary>
    public SqlConnectionStringBuilder(string connectionString) {
      // Set before the optional connection string is applied. A null or empty string skips the
      // ConnectionString assignment entirely, so the parameterless constructor leaves only the
      // field defaults in place.
      initializationCommandInternal = "";
      if (connectionString != null && connectionString != "")
        ConnectionString = connectionString;
    }
    #endregion

    #region Utils

    /// <summary>
    /// Looks the keyword up directly in KeywordMap, without the alias step the indexer's GetIndex
    /// takes, and returns the typed current value through GetAt. A recognised keyword that was
    /// never set still succeeds and yields its default: "Max Pool Size" gives 100. An unrecognised
    /// keyword gives false and a null value.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "value", Justification = "Bug of CA")]
    public override bool TryGetValue(string keyword, out object value) {
      object index;
      if (Utils.TryGetValue(KeywordMap, keyword, out index)) {
        value = GetAt((Keywords) index);
        return true;
      }

      value = null;
      return false;
    }

    /// <summary>
    /// Turns an alias into its canonical name before asking the base class, because the base
    /// dictionary stores values only under canonical names. An unrecognised keyword returns false
    /// without consulting the base.
    /// </summary>
    public override bool ShouldSerialize(string keyword) {
      Utils.CheckArgumentNull(keyword, "keyword");
      object index;
      return Utils.TryGetValue(KeywordMap, keyword, out index) && base.ShouldSerialize(validKeywords[(int) index]);
    }

    /// <summary>
    /// Reports whether the keyword, canonical or alias, is known to this builder, not whether a
    /// value has been set. A never-assigned "Password" still returns true.
    /// </summary>
    public override bool ContainsKey(string keyword) {
      Utils.CheckArgumentNull(keyword, "keyword");
      return KeywordMap.ContainsKey(keyword);
    }

    /// <summary>
    /// Deletes the canonical entry from the base dictionary and then returns the matching field to
    /// its default, so the typed property and the stored entry agree again. It returns true for any
    /// recognised keyword whether or not a value was present, and false for an unknown one.
    /// </summary>
    public override bool Remove(string keyword) {
      Utils.CheckArgumentNull(keyword, "keyword");
      object index;
      if (Utils.TryGetValue(KeywordMap, keyword, out index)) {
        base.Remove(validKeywords[(int) index]);
        Reset((Keywords) index);
        return true;
      } else
        return false;
    }

    /// <summary>
    /// Empties the base dictionary, then resets every field in Keywords order so the two stay in
    /// step. Reset writes only fields, so afterwards the dictionary holds only values assigned
    /// later.
    /// </summary>
    public override void Clear() {
      base.Clear();
      for (int i = 0; i < validKeywords.Length; ++i)
        Reset((Keywords) i);
    }

    /// <summary>
    /// Lists all canonical names in Keywords order whatever has been set, consistent with
    /// IsFixedSize. A new ArrayList is built on every call, so callers cannot alter validKeywords
    /// through it.
    /// </summary>
    public override ICollection Keys {
      get {
        return new ArrayList(validKeywords);
      }
    }

    /// <summary>
    /// Current values with defaults included, in the same order as Keys, so index i of both refers
    /// to one setting. The two retry settings are read from their fields, and the Authentication
    /// entry is the parsed enum from the property.
    /// </summary>
    public override ICollection Values {
      get {
        return new object[] {
          ApplicationName,
          AsynchronousProcessing,
          ContextConnection,
          AttachDBFilename,
          ConnectTimeout,
          CurrentLanguage,
          DataSource,
          Encrypt,
          Enlist,
          FailoverPartner,
          MultipleActiveResultSets,
          InitialCatalog,
          IntegratedSecurity,
          NetworkLibrary,
          PacketSize,
          Password,
          PersistSecurityInfo,
          Replication,
          TrustServerCertificate,
          TypeSystemVersion,
          UserID,
          UserInstance,
          WorkstationID,
          ConnectionLifetime,
          ConnectionReset,
          LoadBalanceTimeout,
          MinPoolSize,
          MaxPoolSize,
          Pooling,
          TransactionScopeLocal,
          ValidateConnection,
          DefaultCommandTimeout,
          InitializationCommand,
          ApplicationIntent,
          MultiSubnetFailover,
          connectRetryCount,
          connectRetryInterval,
          ColumnEncryptionSetting,
          Authentication
        };
      }
    }

    /// <summary>
    /// Returns the current value for one member, through the public getter for some and straight
    /// from the backing field for others. For NetworkLibrary it yields the stored code, for example
    /// "dbmssocn", not the display name; for Authentication it yields the stored string rather than
    /// the enum. The throw after the switch runs only when the value matches no case.
    /// </summary>
    private object GetAt(Keywords keywordIndex) {
      switch (keywordIndex) {
        case Keywords.ApplicationName:
          return ApplicationName;
        case Keywords.ContextConnection:
          return ContextConnection;
        case Keywords.AttachDBFilename:
          return AttachDBFilename;
        case Keywords.ConnectionTimeout:
          return ConnectTimeout;
        case Keywords.CurrentLanguage:
          return CurrentLanguage;
        case Keywords.DataSource:
          return DataSource;
        case Keywords.Encrypt:
          return Encrypt;
        case Keywords.Enlist:
          return Enlist;
        case Keywords.AsynchronousProcessing:
          return AsynchronousProcessing;
        case Keywords.FailoverPartner:
          return FailoverPartner;
        case Keywords.MultipleActiveResultSets:
          return MultipleActiveResultSets;
        case Keywords.InitialCatalog:
          return InitialCatalog;
        case Keywords.IntegratedSecurity:
          return IntegratedSecurity;
        case Keywords.NetworkLibrary:
          return networkLibrary;
        case Keywords.PacketSize:
          return PacketSize;
        case Keywords.Password:
          return Password;
        case Keywords.PersistSecurityInfo:
          return persistSecurityInfo;
        case Keywords.Replication:
          return replication;
        case Keywords.TrustServerCertificate:
          return trustServerCertificate;
        case Keywords.TypeSystemVersion:
          return typeSystemVersion;
        case Keywords.UserID:
          return userID;
        case Keywords.UserInstance:
          return userInstance;
        case Keywords.WorkstationID:
          return workstationID;
        case Keywords.ConnectionLifetime:
          return connectionLifetime;
        case Keywords.ConnectionReset:
          return connectionReset;
        case Keywords.LoadBalanceTimeout:
          return loadBalanceTimeout;
        case Keywords.MinPoolSize:
          return minPoolSize;
        case Keywords.MaxPoolSize:
          return maxPoolSize;
        case Keywords.Pooling:
          return pooling;
        case Keywords.TransactionScopeLocal:
          return transactionScopeLocal;
        case Keywords.ValidateConnection:
          return validateConnection;
        case Keywords.DefaultCommandTimeout:
          return defaultCommandTimeout;
        case Keywords.InitializationCommand:
          return InitializationCommand;
        case Keywords.ApplicationIntent:
          return applicationIntent;
        case Keywords.MultiSubnetFailover:
          return multiSubnetFailover;
        case Keywords.ConnectRetryCount:
          return connectRetryCount;
        case Keywords.ConnectRetryInterval:
          return connectRetryInterval;
        case Keywords.ColumnEncryptionSetting:
          return columnEncryptionSetting;
        case Keywords.Authentication:
          return authentication;
      }
      throw new ArgumentException(ErrorResources.GetString("KeywordNotSupported", validKeywords[(int) keywordIndex]));
    }

    /// <summary>
    /// Used by the typed setters. The value goes through Utils.CheckArgumentNull with the keyword
    /// as the argument name, then is stored in the base dictionary under that keyword. Setters
    /// assign their field only after this returns, so a failure here leaves the field as it was.
    /// The keyword must be the canonical spelling, because ShouldSerialize and Remove reach base
    /// entries only through validKeywords.
    /// </summary>
    private void SetValue(string keyword, object value) {
      Utils.CheckArgumentNull(value, keyword);
      base[keyword] = value;
    }

    /// <summary>
    /// Accepts the value only if Utils.Compare matches it to one of the allowed entries, then
    /// stores the caller's text rather than the matched entry. With no match it raises
    /// ArgumentException naming the keyword. For example, TypeSystemVersion = "Latest" matches the
    /// third supported entry and is stored exactly as passed.
    /// </summary>
    private void SetValue(string keyword, string value, string[] supportedValues) {
      foreach ( string sv in supportedValues ) {
        if ( Utils.Compare(value, sv) ) {
          base[keyword] = value.ToString();
          return;
        }
      }
      throw new ArgumentException(ErrorResources.GetString("InvalidParameterValue", keyword));
    }

    /// <summary>
    /// Copies a dictionary's values into a new string array. For NetworkLibraryPairs that gives the
    /// six library codes in display-name order. The typed ToArray call throws if any value is not a
    /// string. The NetworkLibrary setter rebuilds this array on every assignment.
    /// </summary>
    private static string[] GetAllValues(IDictionary dictionary) {
      ArrayList list = new ArrayList(dictionary.Values);
      return (string[]) list.ToArray(typeof(string));
    }

    /// <summary>
    /// Returns one field to the value its initializer gives, touching nothing in the base
    /// dictionary. Callers therefore remove the entry themselves, as Remove does, or clear the
    /// dictionary first, as Clear does. Example: maxPoolSize starts at 100 and is reset to 100, so
    /// both literals must change together.
    /// </summary>
    private void Reset(Keywords index) {
      switch (index) {
        case Keywords.DataSource:
          dataSource = "";
          return;
        case Keywords.AsynchronousProcessing:
          asynchronousProcessing = false;
          return;
        case Keywords.FailoverPartner:
          this.failoverPartner = "";
          return;
        case Keywords.MultipleActiveResultSets:
          multipleActiveResultSets = false;
          return;
        case Keywords.AttachDBFilename:
          attachDBFilename = "";
          return;
        case Keywords.InitialCatalog:
          initialCatalog = "";
          return;
        case Keywords.IntegratedSecurity:
          integratedSecurity = false;
          return;
        case Keywords.PersistSecurityInfo:
          persistSecurityInfo = false;
          return;
        case Keywords.UserID:
          userID = "";
          return;
        case Keywords.Password:
          password = "";
          return;
        case Keywords.Enlist:
          enlist = false;
          return;
        case Keywords.Pooling:
          pooling = true;
          return;
        case Keywords.MinPoolSize:
          minPoolSize = 0;
          return;
        case Keywords.MaxPoolSize:
          maxPoolSize = 100;
          return;
        case Keywords.ConnectionReset:
          connectionReset = false;
          return;
        case Keywords.Replication:
          replication = false;
          return;
        case Keywords.ConnectionTimeout:
          connectionTimeout = 15;
          return;
        case Keywords.Encrypt:
          encrypt = false;
          return;
        case Keywords.TrustServerCertificate:
          trustServerCertificate = false;
          return;
        case Keywords.LoadBalanceTimeout:
          loadBalanceTimeout = 0;
          return;
        case Keywords.NetworkLibrary:
          networkLibrary = "dbmssocn";
          return;
        case Keywords.PacketSize:
          packetSize = 8192;
          return;
        case Keywords.TypeSystemVersion:
          typeSystemVersion = "Latest";
          return;
        case Keywords.ApplicationName:
          applicationName = "dotConnect for SQL Server";
          return;
        case Keywords.CurrentLanguage:
          currentLanguage = "";
          return;
        case Keywords.WorkstationID:
          workstationID = "";
          return;
        case Keywords.UserInstance:
          userInstance = false;
          return;
        case Keywords.ContextConnection:
          contextConnection = false;
          return;
        case Keywords.ConnectionLifetime:
          connectionLifetime = 0;
          return;
        case Keywords.TransactionScopeLocal:
          transactionScopeLocal = false;
          return;
        case Keywords.ValidateConnection:
          validateConnection = false;
          return;
        case Keywords.DefaultCommandTimeout:
          defaultCommandTimeout = 30;
          return;
        case Keywords.InitializationCommand:
          // Cleared to the same empty string the constructor assigns.
          initializationCommandInternal = "";
          return;
        case Keywords.ApplicationIntent:
          applicationIntent = SqlApplicationIntent.ReadWrite;
          return;
        case Keywords.MultiSubnetFailover:
          multiSubnetFailover = false;
          return;
        case Keywords.ConnectRetryCount:
          connectRetryCount = 1;
          return;
        case Keywords.ConnectRetryInterval:
          connectRetryInterval = 10;
          return;
        case Keywords.ColumnEncryptionSetting:
          columnEncryptionSetting = SqlConnectionColumnEncryptionSetting.Disabled;
          return;
        case Keywords.Authentication:
          authentication = "Not Specified";
          return;
      }
      throw new ArgumentException(ErrorResources.GetString("KeywordNotSupported", validKeywords[(int) index]));
    }
    #endregion

    #region Overriden properties

    /// <summary>
    /// Both accessors resolve the keyword through GetIndex, including its alias step. An unknown
    /// keyword therefore throws here instead of returning false as TryGetValue does.
    /// </summary>
    public override object this[string keyword] {
      get {
        Keywords index = GetIndex(keyword);
        return GetAt(index);
      }
      set { 
        // Assigning null removes the setting instead of storing null, which also puts its field
        // back to the default. For example, builder["Password"] = null leaves Password empty and
        // drops its dictionary entry.
        if (value != null) {
          SetAt(GetIndex(keyword), value);
        } else
          Remove(keyword);
      } 
    }

    /// <summary>
    /// Converts the loosely typed value to the property's type and assigns the public property.
    /// Range checks, allowed-value checks and the base dictionary update all happen in those
    /// setters. A failed conversion propagates before the property is touched, so nothing is
    /// stored.
    /// </summary>
    private void SetAt(Keywords keyword, object value) {
      switch (keyword) {
        case Keywords.DataSource:
          DataSource = ValueConverter.ToString(value);
          break;
        case Keywords.AsynchronousProcessing:
          AsynchronousProcessing = ValueConverter.ToBoolean(value);
          break;
        case Keywords.FailoverPartner:
          FailoverPartner = ValueConverter.ToString(value);
          break;
        case Keywords.AttachDBFilename:
          AttachDBFilename = ValueConverter.ToString(value);
          break;
        case Keywords.InitialCatalog:
          InitialCatalog = ValueConverter.ToString(value);
          break;
        case Keywords.IntegratedSecurity:
          // Integrated Security goes through its own SqlUtils helper instead of
          // ValueConverter.ToBoolean.
          IntegratedSecurity = SqlUtils.ToBooleanAuth(value);
          break;
        case Keywords.PersistSecurityInfo:
          PersistSecurityInfo = ValueConverter.ToBoolean(value);
          break;
        case Keywords.UserID:
          UserID = ValueConverter.ToString(value);
          break;
        case Keywords.Password:
          Password = ValueConverter.ToString(value);
          break;
        case Keywords.Enlist:
          Enlist = ValueConverter.ToBoolean(value);
          break;
        case Keywords.Pooling:
          Pooling = ValueConverter.ToBoolean(value);
          break;
        case Keywords.MinPoolSize:
          MinPoolSize = ValueConverter.ToInt32(value);
          break;
        case Keywords.MaxPoolSize:
          MaxPoolSize = ValueConverter.ToInt32(value);
          break;
        case Keywords.ConnectionReset:
          ConnectionReset = ValueConverter.ToBoolean(value);
          break;
        case Keywords.MultipleActiveResultSets:
          MultipleActiveResultSets = ValueConverter.ToBoolean(value);
          break;
        case Keywords.Replication:
          Replication = ValueConverter.ToBoolean(value);
          break;
        case Keywords.ConnectionTimeout:
          ConnectTimeout = ValueConverter.ToInt32(value);
          break;
        case Keywords.ConnectionLifetime:
          ConnectionLifetime = ValueConverter.ToInt32(value);
          break;
        case Keywords.Encrypt:
          Encrypt = ValueConverter.ToBoolean(value);
          break;
        case Keywords.TrustServerCertificate:
          TrustServerCertificate = ValueConverter.ToBoolean(value);
          break;
        case Keywords.LoadBalanceTimeout:
          LoadBalanceTimeout = ValueConverter.ToInt32(value);
          break;
        case Keywords.NetworkLibrary:
          NetworkLibrary = ValueConverter.ToString(value);
          break;
        case Keywords.PacketSize:
          PacketSize = ValueConverter.ToInt32(value);
          break;
        case Keywords.TypeSystemVersion:
          TypeSystemVersion = ValueConverter.ToString(value);
          break;
        case Keywords.ApplicationName:
          ApplicationName = ValueConverter.ToString(value);
          break;
        case Keywords.CurrentLanguage:
          CurrentLanguage = ValueConverter.ToString(value);
          break;
        case Keywords.WorkstationID:
          WorkstationID = ValueConverter.ToString(value);
          break;
        case Keywords.UserInstance:
          UserInstance = ValueConverter.ToBoolean(value);
          break;
        case Keywords.ContextConnection:
          ContextConnection = ValueConverter.ToBoolean(value);
          break;
        case Keywords.TransactionScopeLocal:
          TransactionScopeLocal = ValueConverter.ToBoolean(value);
          break;
        case Keywords.ValidateConnection:
          ValidateConnection = ValueConverter.ToBoolean(value);
          break;
        case Keywords.DefaultCommandTimeout:
          DefaultCommandTimeout = ValueConverter.ToInt32(value);
          break;
        case Keywords.InitializationCommand:
          InitializationCommand = ValueConverter.ToString(value);
          break;
        case Keywords.ApplicationIntent:
          // The enum-valued settings (ApplicationIntent, ColumnEncryptionSetting, Authentication)
          // are parsed by static helpers on SqlServerConnectionStringBuilder.
          ApplicationIntent = SqlServerConnectionStringBuilder.ParseApplicationIntent(value);
          break;
        case Keywords.MultiSubnetFailover:
          MultiSubnetFailover = ValueConverter.ToBoolean(value);
          break;
        case Keywords.ConnectRetryCount:
          // The two retry settings are handled here rather than in a setter. The field is written
          // first, then the base dictionary entry under the canonical name, and GetAt and Values
          // read the field back.
          connectRetryCount = ValueConverter.ToInt32(value);
          SetValue("ConnectRetryCount", connectRetryCount);
          break;
        case Keywords.ConnectRetryInterval:
          connectRetryInterval = ValueConverter.ToInt32(value);
          SetValue("ConnectRetryInterval", connectRetryInterval);
          break;
        case Keywords.ColumnEncryptionSetting:
          ColumnEncryptionSetting = SqlServerConnectionStringBuilder.ParseColumnEncryptionSetting(value);
          break;
        case Keywords.Authentication:
          // Parsed to the enum, then assigned through the property, which turns it back into its
          // string form before storing it.
          Authentication = SqlServerConnectionStringBuilder.ParseAuthenticationMethod(value);
          break;
        // Reached only for a member with no case above, for example a newly added one.
        default:
          throw new ArgumentException(ErrorResources.GetString("KeywordNotSupported", keyword.ToString()));
      }
    }

    /// <summary>
    /// Resolves in two steps. The keyword is looked up in
    /// SqlServerConnectionStringBuilder.KeywordAliases, and the text found there is looked up in
    /// KeywordMap. A keyword missing from the alias table raises ArgumentException. A keyword whose
    /// alias text is not in KeywordMap raises NotImplementedException, so the two tables must agree
    /// on names.
    /// </summary>
    private Keywords GetIndex(string keyword) {
      object alias = SqlServerConnectionStringBuilder.KeywordAliases[keyword];
      if (alias == null)
        throw new ArgumentException(ErrorResources.GetString("KeywordNotSupported", keyword));
      object index = KeywordMap[alias.ToString()];
      if (index == null)
        throw new NotImplementedException(keyword);
      return (Keywords) index;
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the value corresponding to "Application Name" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_ApplicationName"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Context"), System.ComponentModel.DisplayName("Application Name")]
    public string ApplicationName {
      get { return applicationName; }
      set {
        // Every typed setter keeps this order: base dictionary first, field second. A value
        // rejected by SetValue therefore changes neither.
        SetValue("Application Name", value);
        applicationName = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Asynchronous Processing" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_AsynchronousProcessing"), RefreshProperties(RefreshProperties.All)
    , Category("Initialization"), DisplayName("Asynchronous Processing")]
    public bool AsynchronousProcessing {
      get { return asynchronousProcessing; }
      set {
        SetValue("Asynchronous Processing", value);
        asynchronousProcessing = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "AttachDBFilename" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_AttachDBFilename"), RefreshProperties(RefreshProperties.All)
    ,Category("Source"), DisplayName("AttachDBFilename")]
    [Editor("System.Windows.Forms.Design.FileNameEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string AttachDBFilename {
      get { return attachDBFilename; }
      set { 
        SetValue("AttachDBFilename", value);
        attachDBFilename = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Connection Reset" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_ConnectionReset"), RefreshProperties(RefreshProperties.All)
    ,Category("Pooling"), DisplayName("Connection Reset")]
    public bool ConnectionReset {
      get { return connectionReset; }
      set {
        SetValue("Connection Reset", value);
        connectionReset = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Connection Timeout" attribute.
    /// </summary>
    [System.ComponentModel.Category("Initialization"), System.ComponentModel.DisplayName("Connect Timeout"), Localized("SqlConnectionString_ConnectTimeout"), RefreshProperties(RefreshProperties.All)]
    public int ConnectTimeout {
      get { return connectionTimeout; }
      set {
        // Negative timeouts are rejected and zero is accepted. The grid shows "Connect Timeout",
        // but the value is stored under the canonical "Connection Timeout".
        if (value < 0)
          throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue"));
        SetValue("Connection Timeout", value);
        connectionTimeout = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Context Connection" attribute.
    /// </summary>
    [Localized("SqlConnectionString_ContextConnection"), RefreshProperties(RefreshProperties.All)
    ,Category("Source"), DisplayName("Context Connection")]
    public bool ContextConnection {
      get { return contextConnection; }
      set {
        SetValue("Context Connection", value);
        contextConnection = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Current Language" attribute.
    /// </summary>
    [System.ComponentModel.Category("Initialization"), System.ComponentModel.DisplayName("Current Language"), Localized("SqlConnectionString_CurrentLanguage"), RefreshProperties(RefreshProperties.All)]
    public string CurrentLanguage {
      get { return currentLanguage; }
      set {
        SetValue("Current Language", value);
        currentLanguage = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Data Source" connection attribute.
    /// </summary>
    [Localized("SqlConnection_DataSource"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Source"), System.ComponentModel.DisplayName("Data Source")]
    [Editor("Devart.Data.SqlServer.Design.SqlConnectionDataSourceEditor, Devart.Data.SqlServer.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
    public string DataSource {
      get { return dataSource; }
      set {
        SetValue("Data Source", value);
        dataSource = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Encrypt" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_Encrypt"), RefreshProperties(RefreshProperties.All)
    ,Category("Security"), DisplayName("Encrypt")]
    public bool Encrypt {
      get { return encrypt; }
      set {
        SetValue("Encrypt", value);
        encrypt = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Enlist" attribute.
    /// </summary>
    [Category("Pooling"), DisplayName("Enlist"), Localized("SqlConnectionString_Enlist"), RefreshProperties(RefreshProperties.All)]
    public bool Enlist {
      get { return enlist; }
      set {
        SetValue("Enlist", value);
        enlist = value;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether transaction is local.
    /// </summary>
    [DisplayName("Transaction Scope Local"), Localized("DbConnectionString_TransactionScopeLocal"), RefreshProperties(RefreshProperties.All), System.ComponentModel.Category("Initialization")]
    public bool TransactionScopeLocal {
      get { return transactionScopeLocal; }
      set {
        SetValue("Transaction Scope Local", value);
        transactionScopeLocal = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Validate Connection" connection attribute.
    /// </summary>
    [Localized("DbConnectionString_ValidateConnection"), RefreshProperties(RefreshProperties.All), System.ComponentModel.Category("Initialization"), DisplayName("Validate Connection")]
    public bool ValidateConnection {
      get { return validateConnection; }
      set {
        SetValue("Validate Connection", value);
        validateConnection = value;
      }
    }

    /// <summary>
    /// Category and DisplayName place the setting in a property grid. RefreshProperties.All makes
    /// the grid re-read every property after a change, which shows stored values such as a
    /// reformatted Authentication.
    /// </summary>
    [System.ComponentModel.Category("Initialization"), System.ComponentModel.DisplayName("Default Command Timeout"), Localized("DbConnectionString_DefaultCommandTimeout"), RefreshProperties(RefreshProperties.All)]
    public int DefaultCommandTimeout {
      get { return defaultCommandTimeout; }
      set {
        // Stored under its canonical name. The default of 30 comes from the field initializer and
        // is repeated in Reset.
        SetValue("Default Command Timeout", value);
        defaultCommandTimeout = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Failover Partner" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_FailoverPartner"), RefreshProperties(RefreshProperties.All)
    ,Category("Source"), DisplayName("Failover Partner")]
    public string FailoverPartner {
      get { return failoverPartner; }
      set {
        SetValue("Failover Partner", value);
        failoverPartner = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Initial Catalog" connection attribute.
    /// </summary>
    [Localized("SqlConnection_InitialCatalog"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Source"), System.ComponentModel.DisplayName("Initial Catalog")]
    [Editor("Devart.Data.SqlServer.Design.SqlConnectionDatabaseEditor, Devart.Data.SqlServer.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
    public string InitialCatalog {
      get { return initialCatalog; }
      set {
        SetValue("Initial Catalog", value);
        initialCatalog = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Integrated Security" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_IntegratedSecurity"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Security"), System.ComponentModel.DisplayName("Integrated Security")]
    public bool IntegratedSecurity {
      get { return integratedSecurity; }
      set {
        SetValue("Integrated Security", value);
        integratedSecurity = value;
      }
    }

    /// <summary>
    /// Indicates whether the SqlConnectionStringBuilder has a fixed size.
    /// </summary>
    public override bool IsFixedSize {
      // The key set is fixed to the canonical names and their aliases: unknown keywords throw in
      // the indexer, and Keys always returns every name.
      get { return true; }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Load Balance Timeout" connection attribute.
    /// </summary>
    [System.ComponentModel.Category("Pooling"), System.ComponentModel.DisplayName("Load Balance Timeout"), Localized("SqlConnectionString_LoadBalanceTimeout"), RefreshProperties(RefreshProperties.All)]
    public int LoadBalanceTimeout {
      get { return loadBalanceTimeout; }
      set {
        // Zero is allowed and any negative value is rejected before anything is stored.
        if (value < 0)
          throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue"));
        SetValue("Load Balance Timeout", value);
        loadBalanceTimeout = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Connection Lifetime" connection attribute.
    /// </summary>
    [DisplayName("Connection Lifetime"), RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_ConnectionLifetime"), Category("Pooling")]
    public int ConnectionLifetime {
      get { return connectionLifetime; }
      set {
        // Same rule as LoadBalanceTimeout: 0 passes, -1 raises ArgumentException.
        if (value < 0)
          throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue"));
        SetValue("Connection Lifetime", value);
        connectionLifetime = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Max Pool Size" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("DbConnectionString_MaxPoolSize"), Category("Pooling"), DisplayName("Max Pool Size")]
    public int MaxPoolSize {
      get { return maxPoolSize; }
      set {
        // The lower bound here is 1, not 0: MaxPoolSize = 0 throws while 1 is stored.
        if (value < 1)
          throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue"));
        SetValue("Max Pool Size", value);
        maxPoolSize = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Min Pool Size" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("DbConnectionString_MinPoolSize"), Category("Pooling"), DisplayName("Min Pool Size")]
    public int MinPoolSize {
      get { return minPoolSize; }
      set {
        // Zero, the default, passes; negative sizes are rejected before the dictionary is touched.
        if (value < 0)
          throw new ArgumentException(ErrorResources.GetString("InvalidConnectionOptionValue"));
        SetValue("Min Pool Size", value);
        minPoolSize = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "MultipleActiveResultSets" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_MultipleActiveResultSets"), System.ComponentModel.Category("Advanced"), System.ComponentModel.DisplayName("MultipleActiveResultSets")]
    public bool MultipleActiveResultSets {
      get { return multipleActiveResultSets; }
      set {
        SetValue("MultipleActiveResultSets", value);
        multipleActiveResultSets = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Network Library" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_NetworkLibrary"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Advanced"), DisplayName("Network Library"), TypeConverter(typeof(Devart.Data.SqlServer.SqlConnectionStringBuilder.NetworkLibraryConverter))]
    public string NetworkLibrary {
      get { return networkLibrary; }
      set {
        // Checked against the library codes, the values of NetworkLibraryPairs, not the display
        // names. A property grid supplies codes because NetworkLibraryConverter.ConvertFrom first
        // turns a chosen name such as "Named Pipes" into "dbnmpntw".
        SetValue("Network Library", value, GetAllValues(NetworkLibraryPairs));
        networkLibrary = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Packet Size" connection attribute.
    /// </summary>
    [System.ComponentModel.Category("Advanced"), System.ComponentModel.DisplayName("Packet Size"), Localized("SqlConnectionString_PacketSize"), RefreshProperties(RefreshProperties.All)]
    public int PacketSize {
      get { return packetSize; }
      set {
        // Bounds are inclusive: 512 and 32768 are accepted, while 511 and 32769 raise
        // ArgumentException.
        if (value < 512 || 32768 < value)
          throw new ArgumentException(ErrorResources.GetString("InvalidPacketSizeValue"));
        SetValue("Packet Size", value);
        packetSize = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Password" connection attribute.
    /// </summary>
    [Localized("DbConnection_Password"), PasswordPropertyText(true), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Security"), System.ComponentModel.DisplayName("Password")]
    public string Password {
      get { return password; }
      set {
        SetValue("Password", value);
        password = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Persist Security Info" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_PersistSecurityInfo"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Security"), System.ComponentModel.DisplayName("Persist Security Info")]
    public bool PersistSecurityInfo {
      get { return persistSecurityInfo; }
      set {
        SetValue("Persist Security Info", value);
        persistSecurityInfo = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Pooling" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("DbConnectionString_Pooling"), Category("Pooling"), DisplayName("Pooling")]
    public bool Pooling {
      get { return pooling; }
      set {
        SetValue("Pooling", value);
        pooling = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Replication" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_Replication"), RefreshProperties(RefreshProperties.All)
    ,Category("Replication"), DisplayName("Replication")]
    public bool Replication {
      get { return replication; }
      set {
        SetValue("Replication", value);
        replication = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "TrustServerCertificate" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_TrustServerCertificate"), Category("Security"), DisplayName("TrustServerCertificate")]
    public bool TrustServerCertificate {
      get { return trustServerCertificate; }
      set {
        SetValue("TrustServerCertificate", value);
        trustServerCertificate = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Type System Version" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), System.ComponentModel.Category("Advanced"), System.ComponentModel.DisplayName("Type System Version"), Localized("SqlConnectionString_TypeSystemVersion")]
    [TypeConverter(typeof(TypeSystemVersionConverter))]
    public string TypeSystemVersion {
      get { return typeSystemVersion; }
      set {
        // Only the three supported strings pass. The caller's text is stored as given once
        // Utils.Compare has matched it.
        SetValue("Type System Version", value, SupportedTypeSystemVersionValues);
        typeSystemVersion = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "User ID" connection attribute.
    /// </summary>
    [Localized("DbConnection_User"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Security"), System.ComponentModel.DisplayName("User ID")]
    public string UserID {
      get { return userID; }
      set {
        SetValue("User ID", value);
        userID = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "User Instance"  connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_UserInstance"), Category("Source"), DisplayName("User Instance")]
    public bool UserInstance {
      get { return userInstance; }
      set {
        SetValue("User Instance", value);
        userInstance = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "Workstation ID" connection attribute.
    /// </summary>
    [Localized("SqlConnectionString_WorkstationID"), RefreshProperties(RefreshProperties.All)
    ,System.ComponentModel.Category("Context"), System.ComponentModel.DisplayName("Workstation ID")]
    public string WorkstationID {
      get { return workstationID; }
      set {
        SetValue("Workstation ID", value);
        workstationID = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "ApplicationIntent" connection attribute.
    /// </summary>
    [System.ComponentModel.Category("Initialization"), RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_ApplicationIntent"), System.ComponentModel.DisplayName("ApplicationIntent")]
    public SqlApplicationIntent ApplicationIntent {
      get { return applicationIntent; }
      set {
        // The enum value is boxed into the base dictionary, while SetAt reaches this setter
        // through ParseApplicationIntent.
        SetValue("ApplicationIntent", value);
        applicationIntent = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "MultiSubnetFailover" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_MultiSubnetFailover"), Category("Source"), DisplayName("MultiSubnetFailover")]
    public bool MultiSubnetFailover {
      get { return multiSubnetFailover; }
      set {
        SetValue("MultiSubnetFailover", value);
        multiSubnetFailover = value;
      }
    }

    /// <summary>
    /// Gets or sets the value corresponding to "ColumnEncryptionSetting" connection attribute.
    /// </summary>
    [System.ComponentModel.Category("Initialization"), RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_ColumnEncryptionSetting"), System.ComponentModel.DisplayName("ColumnEncryptionSetting")]
    public SqlConnectionColumnEncryptionSetting ColumnEncryptionSetting {
      get { return columnEncryptionSetting; }
      set {
        // Stored under the canonical "Column Encryption Setting" although the display name has no
        // spaces. KeywordMap holds both spellings, so either resolves to the same member.
        SetValue("Column Encryption Setting", value);
        columnEncryptionSetting = value;
      }
    }

    /// <summary>
    /// Gets or sets a value corresponding to "Authentication" connection attribute.
    /// </summary>
    [RefreshProperties(RefreshProperties.All), Localized("SqlConnectionString_Authentication"), System.ComponentModel.DisplayName("Authentication"), Category("Initialization")]
    public SqlAuthenticationMethod Authentication {
      // Parses the stored string on each read, so the string field is the only stored form of this
      // setting.
      get { return SqlServerConnectionStringBuilder.ParseAuthenticationMethod(authentication); }
      set {
        // The enum is turned into text once, and that text goes into both the base dictionary and
        // the field. Reset restores the field to "Not Specified".
        string strval = SqlServerConnectionStringBuilder.AuthenticationMethodToString(value);
        SetValue("Authentication", strval);
        authentication = strval;
      }
    }
    #endregion

    #region NetworkLibraryConverter
    /// <summary>
    /// Lets a property grid show display names while the property holds library codes. The standard
    /// values are the display names; ConvertFrom turns a name into its code, and ConvertTo turns a
    /// code back into its name. Returning true from GetStandardValuesSupported makes the grid offer
    /// a drop-down list.
    /// </summary>
    private class NetworkLibraryConverter : StringConverter
    {

      public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
        return true;
      }

      public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
        // The display names in key order, because NetworkLibraryPairs is a sorted list.
        return new StandardValuesCollection(NetworkLibraryPairs.Keys);
      }
      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
        if (value is string) {
          // SortedList's indexer returns null for a missing key. So text that is not a display
          // name, such as a code typed directly, falls through to the base conversion unchanged.
          string enumValue = NetworkLibraryPairs[(string) value] as string;
          if (enumValue != null)
            return enumValue;
        }
        return base.ConvertFrom(context, culture, value);
      }
      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
        if (value is string) {
          // Searches by value because the list is keyed by display name. Example: "dbmssocn"
          // matches the "TCP/IP" entry and is shown as TCP/IP. A code with no entry goes to the
          // base conversion.
          foreach (DictionaryEntry entry in NetworkLibraryPairs) {
            if (Utils.Compare(entry.Value.ToString(), (string) value)) {
              return entry.Key.ToString();
            }
          }
        }
        return base.ConvertTo(context, culture, value, destinationType);
      }
    }
    #endregion

    #region TypeSystemVersionConverter
    /// <summary>
    /// Offers the three SupportedTypeSystemVersionValues as drop-down choices for
    /// TypeSystemVersion, the same list its setter checks against.
    /// </summary>
    private class TypeSystemVersionConverter : StringConverter {
      public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
        return true;
      }

      public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
        return new StandardValuesCollection(SupportedTypeSystemVersionValues);
      }
    }
    #endregion
  }
}
