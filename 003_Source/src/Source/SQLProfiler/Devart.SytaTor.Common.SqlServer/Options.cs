using System;
using System.Security;

namespace Devart.SytaTor
{
  /// <summary>
  /// Represents SQL Server API global settings.
  /// </summary>
  public class Options : CommonOptions
  {
    #region Backup

    /// <summary>
    /// Option ignore alter assemble drop create.
    /// </summary>
    public const string AlterAssemblyDropCreate = "AlterAssemblyDropCreate";

    /// <summary>
    /// • If set to false, script for dropping and creating certificates and keys not included into exclamatory comment
    /// • If set to true, script for dropping and creating certificates and keys included into exclamatory comment
    /// </summary>
    public const string CommentDdlForKeysCertificates = "CommentDdlForKeysCertificates";

    /// <summary>
    /// Option compare certificates keys.
    /// </summary>
    public const string CompareCertificatesKeys = "CompareCertificatesKeys";

    /// <summary>
    /// Option verify table data.
    /// </summary>
    public const string VerifyTableData = "VerifyTableData";

    #endregion

    #region Deployment

    /// <summary>
    /// Option ignore full text search.
    /// </summary>
    public const string IgnoreFullTextSearch = "IgnoreFullTextSearch";


    /// <summary>
    /// Option ignore full text catalog path.
    /// </summary>
    public const string IgnoreFullTextCatalogPath = "IgnoreFullTextCatalogPath";

    /// <summary>
    /// Option populate full text indexes.
    /// </summary>
    public const string PopulateFullTextIndexes = "PopulateFullTextIndexes";

    /// <summary>
    /// Option compare database properties.
    /// </summary>
    public const string CompareDatabaseProperties = "CompareDatabaseProperties";

    /// <summary>
    /// Option ignore database extended properties.
    /// </summary>
    public const string IgnoreDatabaseExtendedProperties = "IgnoreDatabaseExtendedProperties";

    /// <summary>
    /// Option ignore database object extended properties.
    /// </summary>
    public const string IgnoreDatabaseObjectExtendedProperties = "IgnoreDatabaseObjectExtendedProperties";

    /// <summary>
    /// Option ignore check constraints.
    /// </summary>
    public const string IgnoreCheckConstraints = "IgnoreCheckConstraints";

    /// <summary>
    /// Option ignore drop DML triggers.
    /// </summary>
    public const string IgnoreDropDMLTriggers = "IgnoreDropDMLTriggers";

    /// <summary>
    /// Option ignore rules.
    /// </summary>
    public const string IgnoreRules = "IgnoreRules";

    /// <summary>
    /// Option ignore default constraints.
    /// </summary>
    public const string IgnoreDefaultConstraints = "IgnoreDefaultConstraints";

    /// <summary>
    /// Option ignore event notification on queues.
    /// </summary>
    public const string IgnoreEventNotificationOnQueues = "IgnoreEventNotificationOnQueues";

    /// <summary>
    /// Option ignore filegroups partition schemes.
    /// </summary>
    public const string IgnoreFilegroupsPartitionSchemes = "IgnoreFilegroupsPartitionSchemes";

    /// <summary>
    /// Option ignore identity.
    /// </summary>
    public const string IgnoreIdentity = "IgnoreIdentity";

    /// <summary>
    /// Option ignore identity seed increment values.
    /// </summary>
    public const string IgnoreIdentitySeedIncrementValues = "IgnoreIdentitySeedIncrementValues";

    /// <summary>
    /// Option ignore indexes.
    /// </summary>
    public const string IgnoreIndexes = "IgnoreIndexes";

    /// <summary>
    /// Option ignore primary keys.
    /// </summary>
    public const string IgnorePrimaryKeys = "IgnorePrimaryKeys";

    /// <summary>
    /// Option ignore signatures.
    /// </summary>
    public const string IgnoreSignatures = "IgnoreSignatures";

    /// <summary>
    /// Option ignore statistics.
    /// </summary>
    public const string IgnoreStatistics = "IgnoreStatistics";

    /// <summary>
    /// Option ignore unique keys.
    /// </summary>
    public const string IgnoreUniqueKeys = "IgnoreUniqueKeys";

    /// <summary>
    /// Option ignore index columns sort order.
    /// </summary>
    public const string IgnoreIndexColumnsSortOrder = "IgnoreIndexColumnsSortOrder";

    /// <summary>
    /// Option ignore pad index and fillfactor.
    /// </summary>
    public const string IgnorePadIndexAndFillfactor = "IgnorePadIndexAndFillfactor";

    /// <summary>
    /// Option ignore statistics norecompute.
    /// </summary>
    public const string IgnoreStatisticsNorecompute = "IgnoreStatisticsNorecompute";

    /// <summary>
    /// Option ignore data compression.
    /// </summary>
    public const string IgnoreDataCompression = "IgnoreDataCompression";

    /// <summary>
    /// Option ignore WITH option order.
    /// </summary>
    public const string IgnoreWithOptionOrder = "IgnoreWithOptionOrder";

    /// <summary>
    /// Option ignore quoted identifier and ANSI nulls.
    /// </summary>
    public const string IgnoreQuotedIdentifierAndANSINulls = "IgnoreQuotedIdentifierAndANSINulls";

    /// <summary>
    /// Option ignore user default language.
    /// </summary>
    public const string IgnoreUserDefaultLanguage = "IgnoreUserDefaultLanguage";

    /// <summary>
    /// Option ignore logins.
    /// </summary>
    public const string IgnoreLogins = "IgnoreLogins";

    /// <summary>
    /// Option ignore authorization.
    /// </summary>
    public const string IgnoreAuthorization = "IgnoreAuthorization";

    /// <summary>
    /// Option ignore trigger fire order.
    /// </summary>
    public const string IgnoreTriggerFireOrder = "IgnoreTriggerFireOrder";

    /// <summary>
    /// Option ignore DDL trigger state.
    /// </summary>
    public const string IgnoreDDLTriggerState = "IgnoreDDLTriggerState";

    /// <summary>
    /// Option ignore DML trigger state.
    /// </summary>
    public const string IgnoreDMLTriggerState = "IgnoreDMLTriggerState";

    /// <summary>
    /// Option ignore database in synonyms.
    /// </summary>
    public const string IgnoreDatabaseInSynonyms = "IgnoreDatabaseInSynonyms";

    /// <summary>
    /// Option ignore sequence start.
    /// </summary>
    public const string IgnoreSequenceStart = "IgnoreSequenceStart";

    /// <summary>
    /// Option ignore sequence max.
    /// </summary>
    public const string IgnoreSequenceMax = "IgnoreSequenceMax";

    /// <summary>
    /// Option ignore sequence min.
    /// </summary>
    public const string IgnoreSequenceMin = "IgnoreSequenceMin";

    /// <summary>
    /// Option ignore bound rules defaults.
    /// </summary>
    public const string IgnoreBoundRulesDefaults = "IgnoreBoundRulesDefaults";

    /// <summary>
    /// Option ignore tSQLt framework.
    /// </summary>
    public const string IgnoreTSQLtFramework = "IgnoreTSQLtFramework";

    /// <summary>
    /// Option ignore WITH ENCRYPTION.
    /// </summary>
    public const string IgnoreWithEncryption = "IgnoreWithEncryption";

    /// <summary>
    /// Option ignore lock escalation.
    /// </summary>
    public const string IgnoreLockEscalation = "IgnoreLockEscalation";

    /// <summary>
    /// Option deploy database in single user mode.
    /// </summary>
    public const string DeployDatabaseInSingleUserMode = "DeployDatabaseInSingleUserMode";

    /// <summary>
    /// Option ignore replicated tables.
    /// </summary>
    public const string IgnoreReplicatedTables = "IgnoreReplicatedTables";

    /// <summary>
    /// Option ignore replication triggers.
    /// </summary>
    public const string IgnoreReplicationTriggers = "IgnoreReplicationTriggers";

    /// <summary>
    /// Option ignore replicated procedures.
    /// </summary>
    public const string IgnoreReplicatedProcedures = "IgnoreReplicatedProcedures";

    /// <summary>
    /// Option ignore replicated schemas.
    /// </summary>
    public const string IgnoreReplicatedSchemas = "IgnoreReplicatedSchemas";

    /// <summary>
    /// Option ignore replicated roles.
    /// </summary>
    public const string IgnoreReplicatedRoles = "IgnoreReplicatedRoles";

    /// <summary>
    /// Option ignore next filegroups.
    /// </summary>
    public const string IgnoreNextFilegroups = "IgnoreNextFilegroups";

    /// <summary>
    /// Option ignore user permissions.
    /// </summary>
    public const string IgnoreUserPermissions = "IgnoreUserPermissions";

    /// <summary>
    /// Option ignore CLR data types in column.
    /// </summary>
    public const string IgnoreClrDataTypesInColumn = "IgnoreClrDataTypesInColumn";

    /// <summary>
    /// Option ignore temporal history table name.
    /// </summary>
    public const string IgnoreTemporalHistoryTableName = "IgnoreTemporalHistoryTableName";

    /// <summary>
    /// Option ignore rowguid columns.
    /// </summary>
    public const string IgnoreRowguidColumns = "IgnoreRowguidColumns";

    /// <summary>
    /// Option ignore identity columns.
    /// </summary>
    public const string IgnoreIdentityColumns = "IgnoreIdentityColumns";

    /// <summary>
    /// Option ignore user default schema.
    /// </summary>
    public const string IgnoreUserDefaultSchema = "IgnoreUserDefaultSchema";

    /// <summary>
    /// Option ignore not for replication.
    /// </summary>
    public const string IgnoreNotForReplication = "IgnoreNotForReplication";

    /// <summary>
    /// Option reseed identity columns.
    /// </summary>
    public const string ReseedIdentityColumns = "ReseedIdentityColumns";

    /// <summary>
    /// Option ignore indexes names.
    /// </summary>
    public const string IgnoreIndexesNames = "IgnoreIndexesNames";

    /// <summary>
    /// Option ignore nocheck.
    /// </summary>
    public const string IgnoreNocheck = "IgnoreNocheck";

    /// <summary>
    /// Option ignore with nocheck.
    /// </summary>
    public const string IgnoreWithNocheck = "IgnoreWithNocheck";

    /// <summary>
    /// Option ignore temporal table system columns.
    /// </summary>
    public const string IgnoreTemporalTableSysColumns = "IgnoreTemporalTableSysColumns";

    /// <summary>
    /// Option add with nocheck.
    /// </summary>
    public const string AddWithNocheck = "AddWithNocheck";

    /// <summary>
    /// Option add with encryption.
    /// </summary>
    public const string AddWithEncryption = "AddWithEncryption";

    /// <summary>
    /// Option adding error handling.
    /// </summary>
    public const string AddingErrorHandling = "AddingErrorHandling";

    /// <summary>
    /// Option add transaction isolation level.
    /// </summary>
    public const string AddTransactionIsolationLevel = "AddTransactionIsolationLevel";

    /// <summary>
    /// Option transaction isolation level.
    /// </summary>
    public const string TransactionIsolationLevel = "TransactionIsolationLevel";

    /// <summary>
    /// Option check object existence.
    /// </summary>
    public const string CheckObjExistence = "CheckObjectExistence";

    /// <summary>
    /// Option copy only backup.
    /// </summary>
    public const string CopyOnlyBackup = "CopyOnlyBackup";

    /// <summary>
    /// Option differential backup.
    /// </summary>
    public const string DifferentialBackup = "DifferentialBackup";

    /// <summary>
    /// Option add backup type.
    /// </summary>
    public const string AddBackupType = "AddBackupType";

    /// <summary>
    /// Option backup type.
    /// </summary>
    public const string BackupType = "BackupType";

    /// <summary>
    /// Option ignore keyword reduction.
    /// </summary>
    public const string IgnoreKeywordReduction = "IgnoreKeywordReduction";

    /// <summary>
    /// Option ignore index page and row lock.
    /// </summary>
    public const string IgnoreIndexPageAndRowLock = "IgnoreIndexPageAndRowLock";

    /// <summary>
    /// Option WorkSpace synchronization editor type.
    /// </summary>
    public const string SynchronizationEditorType = "SynchronizationEditorType";

    /// <summary>
    /// Option ignore auto generated names.
    /// </summary>
    public const string IgnoreAutoGeneratedNames = "IgnoreAutoGeneratedNames";

    /// <summary>
    /// Option exec.
    /// </summary>
    public const string UseExec = "UseExec";

    /// <summary>
    /// SynchronizeAsmViaFiles.
    /// </summary>
    public const string SynchronizeAsmViaFiles = "SynchronizeAsmViaFiles";

    /// <summary>
    /// Assemblies storage path.
    /// </summary>
    public const string AssembliesStoragePath = "AssembliesStoragePath";

    /// <summary>
    /// Option schema transfer.
    /// </summary>
    public const string UseSchemaTransfer = "UseSchemaTransfer";

    /// <summary>
    /// Option refresh views.
    /// </summary>
    public const string RefreshViews = "RefreshViews";

    /// <summary>
    /// Option drop create only assemblies.
    /// </summary>
    public const string DropCreateOnlyAssemblies = "DropCreateOnlyAssemblies";

    /// <summary>
    /// Option compare objects security privileges.
    /// </summary>
    public const string CompareSecurityObjectPrivileges = "CompareSecurityObjectPrivileges";

    /// <summary>
    /// Option select with no from clause comment.
    /// </summary>
    public const string SelectWithNoFromClauseComment = "SelectWithNoFromClauseComment";

    /// <summary>
    /// Option include system constraint names.
    /// </summary>
    public const string IncludeSystemConstraintNames = "IncludeSystemConstraintNames";

    /// <summary>
    /// Option script collations.
    /// </summary>
    public const string ScriptCollations = "ScriptCollations";

    /// <summary>
    /// Option script extended properties.
    /// </summary>
    public const string ScriptExtendedProperties = "ScriptExtendedProperties";

    /// <summary>
    /// Option script statistics.
    /// </summary>
    public const string ScriptStatistics = "ScriptStatistics";

    /// <summary>
    /// Option script logins.
    /// </summary>
    public const string ScriptLogins = "ScriptLogins";

    /// <summary>
    /// Option script permissions.
    /// </summary>
    public const string ScriptPermissions = "ScriptPermissions";

    /// <summary>
    /// Option script authorization.
    /// </summary>
    public const string ScriptAuthorization = "ScriptAuthorization";

    /// <summary>
    /// Option script default constraints.
    /// </summary>
    public const string ScriptDefaultConstraints = "ScriptDefaultConstraints";

    /// <summary>
    /// Option script check constraints.
    /// </summary>
    public const string ScriptCheckConstraints = "ScriptCheckConstraints";

    /// <summary>
    /// Option script change tracking.
    /// </summary>
    public const string ScriptChangeTracking = "ScriptChangeTracking";

    /// <summary>
    /// Option script data compression.
    /// </summary>
    public const string ScriptDataCompression = "ScriptDataCompression";

    /// <summary>
    /// Option script foreign keys.
    /// </summary>
    public const string ScriptForeignKeys = "ScriptForeignKeys";

    /// <summary>
    /// Option script full text search.
    /// </summary>
    public const string ScriptFullTextSearch = "ScriptFullTextSearch";

    /// <summary>
    /// Option script indexes.
    /// </summary>
    public const string ScriptIndexes = "ScriptIndexes";

    /// <summary>
    /// Option script primary keys.
    /// </summary>
    public const string ScriptPrimaryKeys = "ScriptPrimaryKeys";

    /// <summary>
    /// Option script unique keys.
    /// </summary>
    public const string ScriptUniqueKeys = "ScriptUniqueKeys";

    /// <summary>
    /// Option include database name in script.
    /// </summary>
    public const string IncludeDatabaseNameInScript = "IncludeDatabaseNameInScript";

    /// <summary>
    /// Option ignore default collations.
    /// </summary>
    public const string IgnoreDefaultCollations = "IgnoreDefaultCollations";

    /// <summary>
    /// Option override multifactor authentication.
    /// </summary>
    public const string OverrideMfa = "OverrideMfa";

    /// <summary>
    /// Option application identifier.
    /// </summary>
    public const string ApplicationId = "ApplicationId";

    /// <summary>
    /// Option redirect URL.
    /// </summary>
    public const string RedirectUrl = "RedirectUrl";

    #endregion

    #region Index manager

    /// <summary>
    /// Auto recompute statistics.
    /// </summary>
    public const string AutoRecomputeStatistics = "AutoRecomputeStatistics";

    /// <summary>
    /// Ignore duplicate values.
    /// </summary>
    public const string IgnoreDuplicateValues = "IgnoreDuplicateValues";

    /// <summary>
    /// Allow row locks.
    /// </summary>
    public const string AllowRowLocks = "AllowRowLocks";

    /// <summary>
    /// Allow page locks.
    /// </summary>
    public const string AllowPageLocks = "AllowPageLocks";

    /// <summary>
    /// Fill factor.
    /// </summary>
    public const string FillFactor = "FillFactor";

    /// <summary>
    /// Filter.
    /// </summary>
    public const string Filter = "Filter";

    /// <summary>
    /// Pad index.
    /// </summary>
    public const string PadIndex = "PadIndex";

    /// <summary>
    /// Tessellation scheme.
    /// </summary>
    public const string TessellationScheme = "TessellationScheme";

    /// <summary>
    /// Cells per object.
    /// </summary>
    public const string CellsPerObject = "CellsPerObject";

    /// <summary>
    /// X min.
    /// </summary>
    public const string XMin = "XMin";

    /// <summary>
    /// Y min.
    /// </summary>
    public const string YMin = "YMin";

    /// <summary>
    /// X max.
    /// </summary>
    public const string XMax = "XMax";

    /// <summary>
    /// Y max.
    /// </summary>
    public const string YMax = "YMax";

    /// <summary>
    /// Level 1.
    /// </summary>
    public const string Level1 = "Level1";

    /// <summary>
    /// Level 2.
    /// </summary>
    public const string Level2 = "Level2";

    /// <summary>
    /// Level 3.
    /// </summary>
    public const string Level3 = "Level3";

    /// <summary>
    /// Level 4.
    /// </summary>
    public const string Level4 = "Level4";

    /// <summary>
    /// Max dop.
    /// </summary>
    public const string MaxDop = "MaxDop";

    /// <summary>
    /// Sort in temp DB.
    /// </summary>
    public const string SortInTempDb = "SortInTempDb";

    /// <summary>
    /// Is online.
    /// </summary>
    public const string IsOnline = "IsOnline";

    #endregion

    #region Connection redirect

    /// <summary>
    /// dotconnect for SQL Server constant.
    /// </summary>
    public const string SqlDotConnect = "dotConnect for SQL Server";

    /// <summary>
    /// Microsoft SQL Client constant.
    /// </summary>
    public const string SqlClient = "Microsoft SQL Client";

    /// <summary>
    /// OLE DB Data Provider constant.
    /// </summary>
    public const string OleDbDataProvider = "OLE DB Data Provider";

    #endregion
  }
}
