using System;
using System.Text;
using System.Data;
using System.Collections;

using Devart.Data.SqlServer;
namespace ProviderCore {
	/// <summary>
	/// This class parses a SQL Server connection string once, in the constructor, into typed
	/// fields. Getters return those cached values. Only Database, Pooling and SetApplicationName
	/// write back to the stored keywords.
	/// </summary>
	internal class SqlServerConnectionStringBuilder : ConnectionStringBase
	{
		private string database;
		private string dataSource;
		private string userId;
		private string password;
		private int minPoolSize;
		private int maxPoolSize;
		private int connectionLifetime;
		private bool pooling;
		private string workstationId;
		private bool transactionScopeLocal;
		private bool validateConnection;
		private int defaultCommandTimeout;
		private string applicationName;
		private SqlApplicationIntent applicationIntent;
		private bool multiSubnetFailover;
		private int connectRetryCount;
		private int connectRetryInterval;
		private SqlConnectionColumnEncryptionSetting columnEncryptionSetting;
		private SqlAuthenticationMethod authentication;
		/// <summary>
		/// This table is shared by all instances and handed to the base class, which uses it to
		/// turn any accepted spelling into its canonical key.
		/// </summary>
		internal static readonly Hashtable KeywordAliases;
		private bool asynchronousProcessing;
		private bool contextConnection;
		private bool encrypt;
		private bool enlist;
		private bool integratedSecurity;
		private bool persistSecurityInfo;
		private bool replication;
		private bool trustServerCertificate;
		private bool userInstance;
		private bool connectionReset;
		private int loadBalanceTimeout;
		private string attachDbFilename = string.Empty;
		private int connectionTimeout = 15;
		private string currentLanguage = string.Empty;
		private bool multipleActiveResultSets = true;
		private string failoverPartner = string.Empty;
		private string networkLibrary = "dbmssocn";
		private int packetSize = 8192;
		private string typeSystemVersion = "Latest";

		static SqlServerConnectionStringBuilder()
		{
            // Hashtable.Add throws on a key that is already present, either from
            // CreateKeywordTable or from an earlier line. Inside this static constructor that
            // would make the whole type unusable, so each new alias must be a key that is not yet
            // in the table.
            KeywordAliases = Devart.Data.SqlServer.SqlUtils.CreateKeywordTable();
			// Each entry maps a keyword the user may write to the canonical key that the
			// constructor reads. Canonical names map to themselves so the full spelling also
			// resolves.
			KeywordAliases.Add("Application Name", "Application Name");
			KeywordAliases.Add("App", "Application Name");
			KeywordAliases.Add("Asynchronous Processing", "Asynchronous Processing");
			KeywordAliases.Add("Async", "Asynchronous Processing");
			KeywordAliases.Add("AttachDBFilename", "AttachDBFilename");
			KeywordAliases.Add("Initial File Name", "AttachDBFilename");
			KeywordAliases.Add("Connection Timeout", "Connection Timeout");
			KeywordAliases.Add("Connect Timeout", "Connection Timeout");
			KeywordAliases.Add("Context Connection", "Context Connection");
			KeywordAliases.Add("Current Language", "Current Language");
			KeywordAliases.Add("Language", "Current Language");
			KeywordAliases.Add("Data Source", "Data Source");
			KeywordAliases.Add("Server", "Data Source");
			KeywordAliases.Add("Address", "Data Source");
			KeywordAliases.Add("Addr", "Data Source");
			KeywordAliases.Add("Network Address", "Data Source");
			KeywordAliases.Add("Host", "Data Source");
			KeywordAliases.Add("Encrypt", "Encrypt");
			KeywordAliases.Add("Enlist", "Enlist");
			KeywordAliases.Add("Failover Partner", "Failover Partner");
			// "Database" is only an alias here. The value is always read and written under
			// "Initial Catalog".
			KeywordAliases.Add("Database", "Initial Catalog");
			KeywordAliases.Add("Initial Catalog", "Initial Catalog");
			KeywordAliases.Add("Integrated Security", "Integrated Security");
			KeywordAliases.Add("Trusted_Connection", "Integrated Security");
			KeywordAliases.Add("Trusted Connection", "Integrated Security");
			KeywordAliases.Add("MultipleActiveResultSets", "MultipleActiveResultSets");
			KeywordAliases.Add("Multiple Active Result Sets", "MultipleActiveResultSets");
			KeywordAliases.Add("Network Library", "Network Library");
			KeywordAliases.Add("Net", "Network Library");
			KeywordAliases.Add("Packet Size", "Packet Size");
			KeywordAliases.Add("Password", "Password");
			KeywordAliases.Add("Pwd", "Password");
			KeywordAliases.Add("Persist Security Info", "Persist Security Info");
			KeywordAliases.Add("Replication", "Replication");
			KeywordAliases.Add("Trust Server Certificate", "TrustServerCertificate");
			KeywordAliases.Add("TrustServerCertificate", "TrustServerCertificate");
			KeywordAliases.Add("Type System Version", "Type System Version");
			KeywordAliases.Add("User ID", "User ID");
			KeywordAliases.Add("User", "User ID");
			KeywordAliases.Add("UID", "User ID");
			KeywordAliases.Add("User Instance", "User Instance");
			KeywordAliases.Add("Workstation ID", "Workstation ID");
			KeywordAliases.Add("wsid", "Workstation ID");
			KeywordAliases.Add("Connection Lifetime", "Connection Lifetime");
			KeywordAliases.Add("Connection Reset", "Connection Reset");
			KeywordAliases.Add("Load Balance Timeout", "Load Balance Timeout");
			KeywordAliases.Add("Max Pool Size", "Max Pool Size");
			KeywordAliases.Add("Min Pool Size", "Min Pool Size");
			KeywordAliases.Add("Pooling", "Pooling");
			KeywordAliases.Add("Transaction Scope Local", "Transaction Scope Local");
			KeywordAliases.Add("TransactionScopeLocal", "Transaction Scope Local");
			KeywordAliases.Add("validateconnection", "Validate Connection");
			KeywordAliases.Add("validate connection", "Validate Connection");
			KeywordAliases.Add("Default Command Timeout", "Default Command Timeout");
			KeywordAliases.Add("initialization command", "Initialization Command");
			KeywordAliases.Add("initializationcommand", "Initialization Command");

			KeywordAliases.Add("ApplicationIntent", "ApplicationIntent");
			KeywordAliases.Add("Application Intent", "ApplicationIntent");
            KeywordAliases.Add("MultiSubnetFailover", "MultiSubnetFailover");
            KeywordAliases.Add("ConnectRetryCount", "ConnectRetryCount");
            KeywordAliases.Add("Connect Retry Count", "ConnectRetryCount");
            KeywordAliases.Add("ConnectRetryInterval", "ConnectRetryInterval");
            KeywordAliases.Add("Connect Retry Interval", "ConnectRetryInterval");
            KeywordAliases.Add("Column Encryption Setting", "Column Encryption Setting");
            KeywordAliases.Add("ColumnEncryptionSetting", "Column Encryption Setting");
            KeywordAliases.Add("Authentication", "Authentication");
		}
		/// <summary>
		/// Creates ConnectionString object.
		/// </summary>
		/// <param name="connectionString">A well-formed connection string.</param>
        public SqlServerConnectionStringBuilder(string connectionString)
            : base(connectionString, KeywordAliases, false)
		{
			// The base constructor has already split the string, so each read below returns the
			// stored value or the fallback given when the key is absent. The constructor
			// overwrites every field initializer, so these fallbacks are the effective defaults.
			database = GetStringValue("Initial Catalog",""); 		
			dataSource = GetStringValue("Data Source", ""); 		
			userId = GetStringValue("User ID", ""); 		
			password = GetStringValue("Password", ""); 		
			minPoolSize = GetIntValue("Min Pool Size", 0);		
			// When the string names no pool sizes, the pool runs from 0 to 100 connections.
			maxPoolSize = GetIntValue("Max Pool Size", 100);		
			connectionLifetime = GetIntValue("Connection Lifetime", 0);		
			pooling = GetBoolValue("Pooling", true); 		
			workstationId = GetStringValue("Workstation Id", ""); 		
			applicationName = GetStringValue("Application Name", "dotConnect for SQL Server");		
			attachDbFilename = GetStringValue("AttachDBFilename", ""); 		
			// When the key is absent the timeout is 15, the same value as the field initializer.
			connectionTimeout = GetIntValue("Connection Timeout", 15);		
			contextConnection = GetBoolValue("Context Connection", false); 		
			currentLanguage = GetStringValue("Current Language", ""); 		
			encrypt = GetBoolValue("Encrypt", false); 		
			enlist = GetBoolValue("Enlist", false); 		
			asynchronousProcessing = GetBoolValue("Asynchronous Processing", false); 		
			failoverPartner = GetStringValue("Failover Partner", ""); 		
			multipleActiveResultSets = GetBoolValue("MultipleActiveResultSets", false); 		
			// Integrated Security goes through SqlUtils.ParseIntegratedSecurity instead of
			// GetBoolValue, so the fallback is passed as the string false.ToString().
			integratedSecurity = SqlUtils.ParseIntegratedSecurity(this.GetStringValue("Integrated Security", false.ToString()));		
			networkLibrary = GetStringValue("Network Library","dbmssocn");		
			packetSize = GetIntValue("Packet Size", 8192);		
			persistSecurityInfo = GetBoolValue("Persist Security Info", false); 		
			replication = GetBoolValue("Replication", false); 		
			trustServerCertificate = GetBoolValue("TrustServerCertificate", false);
			typeSystemVersion = GetStringValue("Type System Version","Latest");		
			userInstance = GetBoolValue("User Instance", false);
            connectionReset = GetBoolValue("Connection Reset", false);
            loadBalanceTimeout = GetIntValue("Load Balance Timeout", 0);
			transactionScopeLocal = GetBoolValue("Transaction Scope Local", false); 		
			validateConnection = GetBoolValue("validate connection", false); 		
			// When the key is absent, the command timeout defaults to 30.
			defaultCommandTimeout = GetIntValue("Default Command Timeout", 30); 		
			// The fallback goes through the same text path as user input. ReadWrite becomes
			// "ReadWrite", then "readwrite" after lowering, and parses back to ReadWrite. Any
			// unrecognised value makes the constructor throw ArgumentException.
			applicationIntent = ParseApplicationIntent(GetStringValue("ApplicationIntent", ApplicationIntentToString(SqlApplicationIntent.ReadWrite)));		
			multiSubnetFailover = GetBoolValue("MultiSubnetFailover", false);
			// When the keys are absent, one retry is made with an interval of 10.
			connectRetryCount = GetIntValue("ConnectRetryCount", 1);
			connectRetryInterval = GetIntValue("ConnectRetryInterval", 10);

			// This works like ApplicationIntent: Disabled becomes "Disabled", lowers to "disabled"
			// and parses back to Disabled. Any other text throws from the constructor.
			this.columnEncryptionSetting = ParseColumnEncryptionSetting(GetStringValue("Column Encryption Setting", ColumnEncryptionSettingToString(SqlConnectionColumnEncryptionSetting.Disabled)));
			// "Not Specified" lowers to "not specified", which ParseAuthenticationMethod maps to
			// NotSpecified.
			this.authentication = ParseAuthenticationMethod(GetStringValue("Authentication", "Not Specified"));
		 }
		
		/// <summary>
		/// Creates ConnectionString object.
		/// </summary>
		/// <param name="connectionStringParts">ConnectionString object.</param>
		public SqlServerConnectionStringBuilder(SqlServerConnectionStringBuilder connectionStringParts) : this(connectionStringParts.ToString())
		{
		}

		/// <summary>
		/// Indicates whether this object is equal to another object.
		/// </summary>
		public override bool Equals(object obj)
		{		
			// The `as` cast yields null both for a null argument and for an object of another
			// type, and both compare unequal.
			SqlServerConnectionStringBuilder other = obj as SqlServerConnectionStringBuilder;			
			if (other == null)			
				return false;			
			// Equality requires the base comparison and every cached parsed field to match. A new
			// field must be added here, or two builders that differ only in that field will
			// compare equal.
			return  base.Equals(obj)					
				&& database == other.database
				&& dataSource == other.dataSource
				&& userId == other.userId
				&& password == other.password
				&& minPoolSize == other.minPoolSize
				&& maxPoolSize == other.maxPoolSize
				&& connectionLifetime == other.connectionLifetime
				&& pooling == other.pooling
				&& workstationId == other.workstationId
				&& applicationName == other.applicationName
				&& connectRetryCount == other.connectRetryCount
				&& connectRetryInterval == other.connectRetryInterval
				&& columnEncryptionSetting == other.columnEncryptionSetting
				&& authentication == other.authentication
				&& asynchronousProcessing == other.asynchronousProcessing
				&& attachDbFilename == other.attachDbFilename
				&& connectionTimeout == other.connectionTimeout
				&& contextConnection == other.contextConnection
				&& currentLanguage == other.currentLanguage
				&& encrypt == other.encrypt
				&& enlist == other.enlist
				&& failoverPartner == other.failoverPartner
				&& multipleActiveResultSets == other.multipleActiveResultSets
				&& integratedSecurity == other.integratedSecurity
				&& networkLibrary == other.networkLibrary
				&& packetSize == other.packetSize
				&& persistSecurityInfo == other.persistSecurityInfo
				&& replication == other.replication
				&& trustServerCertificate == other.trustServerCertificate
				&& typeSystemVersion == other.typeSystemVersion
				&& userInstance == other.userInstance
				&& connectionReset == other.connectionReset
				&& transactionScopeLocal == other.transactionScopeLocal
				&& loadBalanceTimeout == other.loadBalanceTimeout
				&& validateConnection == other.validateConnection
				&& defaultCommandTimeout == other.defaultCommandTimeout
				&& multiSubnetFailover == other.multiSubnetFailover
				&& applicationIntent == other.applicationIntent
                 ;
		}
				
		public override int GetHashCode()
		{
			// Hashing uses only the base state. This stays consistent with Equals, because two
			// instances can only be equal when base.Equals already holds for them.
			return base.GetHashCode();
		}

		/// <summary>
		/// This accepts either an SqlApplicationIntent value or text. Text is matched after
		/// ToLowerInvariant, so "ReadOnly" and "READONLY" both match, but a spaced form such as
		/// "Read Only" throws.
		/// </summary>
		internal static SqlApplicationIntent ParseApplicationIntent(object value)
		{
			if (value is SqlApplicationIntent)
				return (SqlApplicationIntent)value;

			// Lowering with the invariant culture keeps the match independent of the current
			// culture's casing rules.
			switch (ValueConverter.ConvertToString(value).ToLowerInvariant())
			{
				case "readonly":
					return SqlApplicationIntent.ReadOnly;
				case "readwrite":
					return SqlApplicationIntent.ReadWrite;
				default:
                    throw new ArgumentException(ErrorResources.GetString("InvalidConnectionString"));
			}
		}

		/// <summary>
		/// These names lower to exactly the cases ParseApplicationIntent accepts, so a value
		/// written out with this method parses back unchanged.
		/// </summary>
		internal static string ApplicationIntentToString(SqlApplicationIntent value)
		{
			switch (value)
			{
				case SqlApplicationIntent.ReadWrite:
					return "ReadWrite";
				case SqlApplicationIntent.ReadOnly:
					return "ReadOnly";
				default:
					throw new ArgumentException("ApplicationIntent");
			}
		}

		/// <summary>
		/// This has the same contract as ParseApplicationIntent: an enum value passes through, and
		/// text must be "enabled" or "disabled" in any letter case.
		/// </summary>
		internal static SqlConnectionColumnEncryptionSetting ParseColumnEncryptionSetting(object value)
		{
			if (value is SqlConnectionColumnEncryptionSetting)
				return (SqlConnectionColumnEncryptionSetting)value;
			switch (ValueConverter.ConvertToString(value).ToLowerInvariant())
			{
				case "disabled":
					return SqlConnectionColumnEncryptionSetting.Disabled;
				case "enabled":
					return SqlConnectionColumnEncryptionSetting.Enabled;
				default:
					throw new ArgumentException(ErrorResources.GetString("InvalidConnectionString"));
			}
		}

		internal static string ColumnEncryptionSettingToString(SqlConnectionColumnEncryptionSetting value)
		{
			switch (value)
			{
				case SqlConnectionColumnEncryptionSetting.Disabled:
					return "Disabled";
				case SqlConnectionColumnEncryptionSetting.Enabled:
					return "Enabled";
				default:
					throw new ArgumentException("ColumnEncryptionSetting");
			}
		}

		/// <summary>
		/// Both the spaced and unspaced spellings are accepted for each method, compared
		/// case-insensitively. Anything else, including an empty string, throws ArgumentException.
		/// </summary>
		internal static SqlAuthenticationMethod ParseAuthenticationMethod(object value)
		{
			if (value is SqlAuthenticationMethod)
				return (SqlAuthenticationMethod)value;
			// The lowered name is matched against lower-case literals only, so every new case
			// label must also be written in lower case.
			string name = ValueConverter.ConvertToString(value).ToLowerInvariant();
			switch (name)
			{
				case "active directory integrated":
				case "activedirectoryintegrated":
					return SqlAuthenticationMethod.ActiveDirectoryIntegrated;
				case "active directory interactive":
				case "activedirectoryinteractive":
					return SqlAuthenticationMethod.ActiveDirectoryInteractive;
				case "active directory password":
				case "activedirectorypassword":
					return SqlAuthenticationMethod.ActiveDirectoryPassword;
				case "not specified":
				case "notspecified":
					return SqlAuthenticationMethod.NotSpecified;
				case "sql password":
				case "sqlpassword":
					return SqlAuthenticationMethod.SqlPassword;
				default:
					throw new ArgumentException(ErrorResources.GetString("InvalidConnectionString"));
			}
		}

		/// <summary>
		/// Each name returned here lowers to a spaced case in ParseAuthenticationMethod. For
		/// example, "Sql Password" becomes "sql password" and maps to SqlPassword, so the two
		/// methods round-trip.
		/// </summary>
		internal static string AuthenticationMethodToString(SqlAuthenticationMethod value)
		{
			switch (value)
			{
				case SqlAuthenticationMethod.ActiveDirectoryIntegrated:
					return "Active Directory Integrated";
				case SqlAuthenticationMethod.ActiveDirectoryInteractive:
					return "Active Directory Interactive";
				case SqlAuthenticationMethod.ActiveDirectoryPassword:
					return "Active Directory Password";
				case SqlAuthenticationMethod.NotSpecified:
					return "Not Specified";
				case SqlAuthenticationMethod.SqlPassword:
					return "Sql Password";
				default:
					throw new ArgumentException("AuthenticationMethod");
			}
		}

		/// <summary>
		/// Converts ConnectionString to string.
		/// </summary>
		/// <param name="safe">If property is true password is filtering in string.</param>
		/// <returns>string.</returns>
		public override string ToSafeString(bool safe)
		{
			// The password is dropped only when a safe string is requested and Persist Security
			// Info is not set. With the flag set, the password stays in the output even when safe
			// is true.
			if (safe == true && !this.IsPasswordPersisted())
			{				
				// The password is stripped from a copy rebuilt from the current string, not from
				// this instance.
				SqlServerConnectionStringBuilder copy = new SqlServerConnectionStringBuilder(base.ToString());
				return copy.ToStringExcluding("Password");
			}
			else
				return base.ToString();
		}

		internal bool IsPasswordPersisted()
		{
			// This reads the flag from the stored keywords rather than from the cached
			// persistSecurityInfo field. The password counts as persisted only when a Password key
			// exists and the flag parses as true.
			return ContainsKey("Password") && GetBoolValue("Persist Security Info", false);
		}

		/// <summary>
		/// Gets or sets the database that the connection initially uses.
		/// </summary>
		/// <value>Database name.</value>
		public string Database
		{
			get { return database; }
			// The setter updates both the cached field and the stored keyword, so ToString, Equals
			// and a later copy all see the new value.
			set { database = value; SetValue("Initial Catalog",  value); }
		} 	 		 		

		/// <summary>
		/// Gets the name or address of the instance of SQL Server to which to connect.
		/// </summary>
		/// <returns>String.</returns>
		public string GetDataSource()
		{
			return dataSource;
		} 	 		 		

		/// <summary>
		/// Gets the user ID to be used when connecting to SQL Server.
		/// </summary>
		/// <returns>String.</returns>
		public string GetUserId()
		{
			return userId;
		} 	 		 		

		/// <summary>
		/// Gets the password for the SQL Server account.
		/// </summary>
		/// <value>String.</value>
		public string Password
		{
			get { return password; }
		} 	 		 		

		/// <summary>
		/// Gets the minimum number of connections allowed in the connection pool.
		/// </summary>
		/// <returns>Integer.</returns>
		public int GetMinPoolSize()
		{
			return minPoolSize;
		} 	 		 		

		/// <summary>
		/// Gets the maximum number of connections allowed in the connection pool.
		/// </summary>
		/// <returns>Integer.</returns>
		public int GetMaxPoolSize()
		{
			return maxPoolSize;
		} 	 		 		

		/// <summary>
		/// Gets the lifetime of a pooled connection.
		/// </summary>
		/// <returns>Integer.</returns>
		public int GetConnectionLifetime()
		{
			return connectionLifetime;
		} 	 		 		

		/// <summary>
		/// Specifies if connection pooling is enabled.
		/// </summary>
		public bool Pooling
		{
			get { return pooling; }
			// The value is stored as the text "true" or "false" so that GetBoolValue reads the
			// same flag back when the string is reparsed.
			set { pooling = value; SetValue("Pooling", value ? "true" : "false"); }
		} 	 		 		

		/// <summary>
		/// Gets the workstation being used.
		/// </summary>
		/// <returns>String. </returns>
		public string GetWorkstationId()
		{
			return workstationId;
		} 	 		 		

		/// <summary>
		/// Gets the application name being used.
		/// </summary>
		/// <returns>String.</returns>
		public string GetApplicationName()
		{
			return applicationName;
		} 

		/// <summary>
		/// Sets the application name to be used.
		/// </summary>
		public void SetApplicationName(string value)
		{
			// Like the Database setter, this keeps the cached field and the stored "Application
			// Name" keyword in step.
			applicationName = value; SetValue("Application Name", value);
		} 
		
		/// <summary>
		/// Gets the number of connection retry attempts to the current target.
		/// </summary>
		/// <value>Integer.</value>
		public int ConnectRetryCount
		{
			get { return connectRetryCount; }
		} 	 		 		

		/// <summary>
		/// Gets the interval between connection retry attempts.
		/// </summary>
		/// <value>Integer.</value>
		public int ConnectRetryInterval
		{
			get { return connectRetryInterval; }
		} 	 		 	

		/// <summary>
		/// Gets Column Encryption Setting for the connection.
		/// </summary>
		/// <value>SqlConnectionColumnEncryptionSetting.</value>
		public SqlConnectionColumnEncryptionSetting ColumnEncryptionSetting
		{
			get { return columnEncryptionSetting; }
		} 		 		

		/// <summary>
		/// Specifies the authentication method for the connection.
		/// Values "Active Directory Integrated", "Active Directory Interactive", "Active Directory Password", "Not Specified" ,"Sql Password".
		/// </summary>
		/// <value>SqlAuthenticationMethod</value>
		public SqlAuthenticationMethod Authentication
		{
			get { return authentication; }
		} 

		/// <summary>
		/// Gets Declares the application workload type when connecting to a database in an SQL Server Always On availability group.
		/// </summary>
		/// <value>SqlApplicationIntent</value>
        public SqlApplicationIntent ApplicationIntent
		{
			get { return applicationIntent; }
		} 
		
		/// <summary>
		/// Gets Indicates whether the node that the user is trying to connect to is a part of an SQL Server Always On availability group.
		/// </summary>
		/// <value>Boolean.</value>
		public bool MultiSubnetFailover
		{
			get { return multiSubnetFailover; }
		} 

		/// <summary>
		/// Gets the value of asynchronous processing.		
		/// </summary>
		/// <returns>Boolean.</returns>
		public bool GetAsynchronousProcessing()
		{
			return asynchronousProcessing;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of column attach db file name.		
		/// </summary>
		/// <value>String.</value>
		public string AttachDBFilename
		{
			get { return attachDbFilename; }
		} 		 		 		
	
		/// <summary>
		/// Gets the connection timeout.		
		/// </summary>
		/// <returns>Integer.</returns>
		public int GetConnectionTimeout()
		{
			return connectionTimeout;
		} 		 		 		
		
		/// <summary>
		/// Gets the flag indicating whether to use context connection.		
		/// </summary>
		/// <returns>Boolean.</returns>
		public bool GetContextConnection()
		{
			return contextConnection;
		} 		 		 		
		 			
		/// <summary>
		/// Gets the language to be used.		
		/// </summary>
		/// <returns>String.</returns>
		public string GetCurrentLanguage()
		{
			return currentLanguage;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of encrypt.		
		/// </summary>
		/// <value>Boolean.</value>
		public bool Encrypt
		{
			get { return encrypt; }
		} 		 		 		
		
		/// <summary>
		/// Gets the value of enlist.		 
		/// </summary>
		/// <value>Boolean.</value>
        public override bool Enlist
		{
			get { return enlist; }
		} 		 		 		
		 						
		/// <summary>
		/// Gets the value of integrated_Security.		
		/// </summary>
		/// <returns>Boolean.</returns>
		public bool GetIntegratedSecurity()
		{
			return integratedSecurity;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of MultipleActiveResultSets.		
		/// </summary>
		/// <value>Boolean.</value>
		public bool MultipleActiveResultSets
		{
			get { return multipleActiveResultSets; }
		} 		 		 		
		
		/// <summary>
		/// Gets the name or address of the partner server to connect to if the primary server is down.
		/// </summary>
		/// <returns>String.</returns>
		public string GetFailoverPartner()
		{
			return failoverPartner;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of network_library.		
		/// </summary>
		/// <returns>String.</returns>
		public string GetNetworkLibrary()
		{
			return networkLibrary;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of packet_size.		
		/// </summary>
		/// <returns>Integer.</returns>
		public int GetPacketSize()
		{
			return packetSize;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of persist_security_info.		
		/// </summary>
		/// <value>Boolean.</value>
		public bool PersistSecurityInfo
		{
			get { return persistSecurityInfo; }
		} 		 		 		
		
		/// <summary>
		/// Gets the value of replication.		
		/// </summary>
		/// <value>Boolean.</value>
		public bool Replication
		{
			get { return replication; }
		} 		 		 

		/// <summary>
		/// Gets the value of trust_server_certificate.		
		/// </summary>
		/// <value>Boolean.</value>
		bool TrustServerCertificate
		{
			get { return trustServerCertificate;}
		} 		 		 
				
		/// <summary>
		/// Gets the value of type_system_version.		
		/// </summary>
		/// <returns>String.</returns>
		string GetTypeSystemVersion()
		{
			return typeSystemVersion;
		} 		 		 		
	
		/// <summary>
		/// Gets the value of user_instance.		
		/// </summary>
		/// <returns>Boolean.</returns>
		bool GetUserInstance()
		{
			return userInstance;
		} 		 		 		

        /// <summary>
        /// Gets the value of connection_reset.		
        /// </summary>
        /// <returns>Boolean.</returns>
        public bool GetConnectionReset()
        {
            return connectionReset;
        }

        /// <summary>
        /// Gets the value of load_balance_timeout.		
        /// </summary>
        /// <returns>Integer.</returns>
        int GetLoadBalanceTimeout()
        {
            return loadBalanceTimeout;
        } 		 		 		
		
		/// <summary>
		/// Gets the value of TransactionScopeLocal.		
		/// </summary>
		/// <value>Boolean.</value>
		public override bool TransactionScopeLocal
		{
			get { return transactionScopeLocal; }
		} 		 		 		
		 		 		

		/// <summary>
		/// Gets the value of ValidateConnection.		
		/// </summary>
		/// <returns>Boolean.</returns>
		public override bool GetValidateConnection()
		{
			return validateConnection;
		} 		 		 		
		
		/// <summary>
		/// Gets the value of DefaultCommandTimeout.		
		/// </summary>
		/// <returns>Integer.</returns>
		public int GetDefaultCommandTimeout()
		{
			return defaultCommandTimeout;
		} 		 		 		
	}
}
