namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string TooltipProviderDatabase
    {
      get { return "<b>Database: </b>"; }
    }

    public static string Synchronization_CategoryCommonOptions
    {
      get { return "Common"; }
    }

    public static string Synchronization_CategoryCommonDescription
    {
      get { return "General options of the data population script."; }
    }

    public static string Synchronization_CategoryScriptCommentsOptions
    {
      get { return "Script Comments"; }
    }

    public static string Synchronization_CategoryScriptCommentsDescription
    {
      get { return "Options of the comments in the data population script."; }
    }

    public static string DataSynchronizationOptionDesc_UseCommitMode
    {
      get { return "Commits the transaction each time the specified number of rows has been inserted."; }
    }

    public static string DataSynchronizationOptionDesc_CommitPageLength
    {
      get { return "Number of rows to insert in one transaction:"; }
    }

    public static string IncludeUseDatabase
    {
      get { return "Include USE database statement"; }
    }

    public static string IncludeUseDatabaseDescription
    {
      get { return "Adds the USE statement for the target database at the beginning of the script."; }
    }

    public static string DataSynchronizationOptions_DropCheckConstraints
    {
      get { return "Drop check constraints"; }
    }

    public static string DataSynchronizationOptions_DisableForeignKeys
    {
      get { return "Disable foreign keys"; }
    }

    public static string DataSynchronizationOptions_DropKeys
    {
      get { return "Drop primary keys, indexes, and unique keys"; }
    }

    public static string DataSynchronizationOptions_DisableDmlTrigger
    {
      get { return "Disable DML triggers"; }
    }

    public static string DataSynchronizationOptions_ExcludeComments
    {
      get { return "Exclude comments"; }
    }
    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterInRange_Caption_Desc
    {
      get { return "Any character in range."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterInRange_Caption_Exp
    {
      get { return "[a-f]"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterInSet_Caption_Desc
    {
      get { return "Any character in set."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterInSet_Caption_Exp
    {
      get { return "[abc]"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterNotInSet_Caption_Desc
    {
      get { return "Any character not in set."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterNotInSet_Caption_Exp
    {
      get { return "[^abc]"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterOneOrMoreTime_Caption_Desc
    {
      get { return "Any character one or more time."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterOneOrMoreTime_Caption_Exp
    {
      get { return ".+"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterOneTime_Cation_Desc
    {
      get { return "Any single character."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterOneTime_Cation_Exp
    {
      get { return "."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterZeroOrMoreTime_Caption_Desc
    {
      get { return "Any character zero or more time."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyCharacterZeroOrMoreTime_Caption_Exp
    {
      get { return ".*"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyDecimalDigit_Caption_Desc
    {
      get { return "Any decimal digit."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyDecimalDigit_Caption_Exp
    {
      get { return "\\d"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyWhitespace_Caption_Desc
    {
      get { return "Any whitespace."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyWhitespace_Caption_Exp
    {
      get { return "(?([^\\r\\n])\\s)"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyWordCharacter_Caption_Desc
    {
      get { return "Any word character."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_AnyWordCharacter_Caption_Exp
    {
      get { return "\\w"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_BackreferenceSubexpression_Caption_Desc
    {
      get { return "Backreference subexpression."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_BackreferenceSubexpression_Caption_Exp
    {
      get { return "\\k<pet>"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_Backreference_Caption_Desc
    {
      get { return "Backreference."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_Backreference_Caption_Exp
    {
      get { return "\\1"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_BeginOfLine_Caption_Desc
    {
      get { return "Begin of line."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_BeginOfLine_Caption_Exp
    {
      get { return "^"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_BeginOrEndOfWord_Caption_Desc
    {
      get { return "Begin or end of word."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_BeginOrEndOfWord_Caption_Exp
    {
      get { return "\\b"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_CaptureSubexpression_Caption_Desc
    {
      get { return "Capture subexpression."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_CaptureSubexpression_Caption_Exp
    {
      get { return "(?<pet>dog|cat)"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_Hexadecimal_Caption_Desc
    {
      get { return "Hexadecimal."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_Hexadecimal_Caption_Exp
    {
      get { return "0[xX][0-9a-fA-F]+"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_ImplicitlyNumber_Caption_Desc
    {
      get { return "Implicitly number."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_ImplicitlyNumber_Caption_Exp
    {
      get { return "(dog|cat)"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_IntegersAndDecimals_Caption_Desc
    {
      get { return "Integers and decimals."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_IntegersAndDecimals_Caption_Exp
    {
      get { return "\\b[0-9]*\\.*[0-9]+\\b"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_LineBreak_Caption_Desc
    {
      get { return "Line break."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_LineBreak_Caption_Exp
    {
      get { return ".$"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_LineEnd_Caption_Desc
    {
      get { return "Line end."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_LineEnd_Caption_Exp
    {
      get { return "\\w\\r?\\n"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_PrecidingCharOneOrMoreTime_Desc
    {
      get { return "Preciding char one or more time."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_PrecidingCharOneOrMoreTime_Exp
    {
      get { return "+"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrMoreTime_Desc
    {
      get { return "Preciding char zero or more time."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrMoreTime_Exp
    {
      get { return "*"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrOneTime_Desc
    {
      get { return "Preciding char zero or one time."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrOneTime_Exp
    {
      get { return "?"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_RegexHelp_Caption
    {
      get { return "Regex help"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_StringInsideQuotes_Caption_Desc
    {
      get { return "String inside quotes."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_StringInsideQuotes_Caption_Exp
    {
      get { return "((\\\".+?\\\")|('.+?'))"; }
    }

    public static string CustomWildCardsValueEditor_biRegex_ThreeDigits_Caption_Desc
    {
      get { return "Three digits."; }
    }

    public static string CustomWildCardsValueEditor_biRegex_ThreeDigits_Caption_Exp
    {
      get { return "\\d{3}"; }
    }

    public static string CustomWildCardsValueEditor_biWCAnyCharacter_Caption
    {
      get { return "*  Any characters"; }
    }

    public static string CustomWildCardsValueEditor_biWCAnyOneCharacterInTheSet_Caption
    {
      get { return "[ ]  Any one character in the set"; }
    }

    public static string CustomWildCardsValueEditor_biWCAnyOneCharacterNotInTheSet_Caption
    {
      get { return "[^ ]  Any one character not in the set"; }
    }

    public static string CustomWildCardsValueEditor_biWCAnySingleCharacter_Caption
    {
      get { return "?  Any single character"; }
    }

    public static string CustomWildCardsValueEditor_biWCAnySingleDigit_Caption
    {
      get { return "#  Any single digit"; }
    }

    public static string CustomWildCardsValueEditor_biWCESC_Caption
    {
      get { return "\\  Escape the next character"; }
    }

    public static string CustomWildCardsValueEditor_biWCExpessionDelimiter_Caption
    {
      get { return ",  Expression delimiter"; }
    }

    public static string DataComparisonOptionDesc_IsEmptyStringEqualsNull
    {
      get { return "Is empty string equals null"; }
    }

    public static string DataComparisonOption_ColumnsMask
    {
      get { return "Columns mask"; }
    }

    public static string DataComparisonOption_ExcludeObjectsByMask
    {
      get { return "Exclude objects by mask"; }
    }

    public static string DataComparisonOption_ExcludeObjectsByMaskExpression
    {
      get { return "Exclude objects by mask expression"; }
    }

    public static string DataComparisonOption_ExcludeObjectsMask
    {
      get { return "Exclude objects mask"; }
    }

    public static string DataComparisonOption_IgnoreColumnsByMask
    {
      get { return "Ignore columns by mask"; }
    }

    public static string DataComparisonOption_IgnoreColumnsByMaskExpression
    {
      get { return "Ignore columns by mask expression"; }
    }

    public static string DataComparisonOption_IncludeObjectsByMask
    {
      get { return "Include objects by mask"; }
    }

    public static string DataComparisonOption_IncludeObjectsByMaskExpression
    {
      get { return "Include objects by mask expression"; }
    }

    public static string DataComparisonOption_IncludeObjectsMask
    {
      get { return "Include objects mask"; }
    }

    public static string DataComparisonOption_RoundFloatTypes
    {
      get { return "Round float types"; }
    }

    public static string DataComparisonOption_RoundFloatTypesUpTo
    {
      get { return "Round float types up to"; }
    }

    public static string DataComparisonOption_ToleranceInterval
    {
      get { return "Tolerance interval"; }
    }

    public static string DataComparisonOption_ToleranceIntervalValue
    {
      get { return "Tolerance interval value"; }
    }

    public static string SchemaComparison_MappingSimilar
    {
      get { return "Mapping similar"; }
    }

    public static string SchemaComparison_MappingSimilarPercent
    {
      get { return "Mapping similar percent"; }
    }

    public static string ComparisonOperation_Comparing
    {
      get { return "Comparing"; }
    }

    public static string ComparisonOperation_ComparingSchemas
    {
      get { return "Comparing schemas"; }
    }

    public static string ComparisonOperation_Mapping
    {
      get { return "Mapping"; }
    }

    public static string ComparisonOperation_SourceDescribing
    {
      get { return "Describing source"; }
    }

    public static string ComparisonOperation_TargetDescribing
    {
      get { return "Describing target"; }
    }

    public static string GeneratingScript
    {
      get { return "Generating script"; }
    }

    public static string OpeningConnections
    {
      get { return "Opening connections"; }
    }

    public static string Progress_ObjectsProcessed
    {
      get { return "{0} of {1} objects processed"; }
    }

    public static string SchemaSynchronization
    {
      get { return "Schema synchronization"; }
    }

    public static string Synchronizing
    {
      get { return "Synchronizing"; }
    }

    public static string DataComparisonNewCmdText
    {
      get { return "New &Data Comparison..."; }
    }

    public static string DataComparisonNewCmdTooltip
    {
      get { return "Creates a new data comparison"; }
    }

    public static string OpenDataComparisonCmdText
    {
      get { return "Open Data Comparison..."; }
    }

    public static string OpenSchemaComparisonCmdText
    {
      get { return "Open Schema Comparison..."; }
    }

    public static string SchemaComparisonNewCmdText
    {
      get { return "New &Schema Comparison..."; }
    }

    public static string SchemaComparisonNewCmdToolTip
    {
      get { return "Creates a new schema comparison"; }
    }

    public static string ViewDataInDataViewer
    {
      get { return "View Data in Data Viewer"; }
    }

    public static string ViewDiff
    {
      get { return "View Difference"; }
    }

    public static string GeneratedScriptOpenedIn
    {
      get { return "The generated synchronization script is opened in"; }
    }

    public static string SyncToTheFile
    {
      get { return "synchronization script is saved to the file"; }
    }

    public static string ComparisonDocument_LinkText1
    {
      get { return "The comparison was stopped. <href=\"restart\">Restart the comparison</href> or <href=\"change\">change its settings</href>."; }
    }

    public static string ComparisonDocument_LinkText2
    {
      get { return "The comparison has no source or target. <href=\"change\">Change the comparison settings</href>."; }
    }

    public static string ComparisonDocument_LinkText3
    {
      get { return "No differences to show. <href=\"restart\">Refresh the comparison</href> or <href=\"change\">change its settings</href>."; }
    }

    public static string InvalidCompareDocumentFileUnknown
    {
      get { return "The comparison document '{0}' has no valid source or target."; }
    }

    public static string ComparisonSyncFailed
    {
      get { return "The synchronization failed."; }
    }

    public static string ComparisonDocumentCannotBeReaden
    {
      get { return "The comparison document cannot be read."; }
    }

    public static string InvalidCompareDocumentFile
    {
      get { return "The comparison document '{0}' is invalid (line {1})."; }
    }

    public static string ComparisonDocumentOldFormat
    {
      get { return "The comparison document was saved in an older format; its settings are converted."; }
    }

    public static string ComparisonLoadingFailed
    {
      get { return "Loading the comparison failed: {0}"; }
    }

    public static string ObjectsExcludedByFilter
    {
      get { return "All objects are excluded by the filter."; }
    }

    public static string CantCloseWhenWizardOpen
    {
      get { return "The document '{0}' cannot be closed while its comparison wizard is open."; }
    }

    public static string DocumentCannotBeSaved
    {
      get { return "The comparison document cannot be saved: it has no valid source and target."; }
    }

    public static string ComparisonDocument_AskStopOperation
    {
      get { return "The comparison or synchronization is still running. Do you want to stop it?"; }
    }

    public static string SchemaComparisonPreviewWindow
    {
      get { return "Schema Comparison Script Preview"; }
    }

    public static string ComparisonErrorIgnoreQuestion
    {
      get { return "{0}\r\nDo you want to ignore this and all following errors?"; }
    }

    public static string LockKeyColumnsToolTip
    {
      get { return "Lock key columns"; }
    }

    public static string HideUnmodifiedColumnsToolTip
    {
      get { return "Hide unmodified columns"; }
    }

    public static string HideEmptyColumnsToolTip
    {
      get { return "Hide empty columns"; }
    }

    public static string DataCompareToolWindowCmdToolTip
    {
      get { return "Show or hide the record details"; }
    }

    public static string DataComparisonMappingPage__UnmappedObjects
    {
      get { return "{0} object(s) are not mapped."; }
    }

    public static string DataComparisonMappingPage_UnmapCustomQuery
    {
      get { return "The objects to unmap include custom queries. Do you want to unmap them?"; }
    }

    public static string DataComparisonMappingPage_RestoreDefaultMapping
    {
      get { return "Do you want to restore the default mapping?"; }
    }

    public static string DataComparisonMappingPage_Mapping
    {
      get { return "Mapping objects..."; }
    }

    public static string ComparisonDescribeErrorQuestion
    {
      get { return "Do you want to cancel the mapping?"; }
    }

    public static string DatabaseComparisonMappingPage_Refresh
    {
      get { return "Refresh"; }
    }

    public static string DatabaseComparisonMappingPage_MapObjects
    {
      get { return "Map Objects"; }
    }

    public static string DatabaseComparisonMappingPage_UnmapObjects
    {
      get { return "Unmap"; }
    }

    public static string DatabaseComparisonMappingPage_Reset
    {
      get { return "Reset"; }
    }

    public static string DatabaseComparisonMappingPage_InvalidOnly
    {
      get { return "Show Invalid Only"; }
    }

    public static string DatabaseComparisonMappingPage_MapColumns
    {
      get { return "Map Columns"; }
    }

    public static string DatabaseComparisonMappingPage_UnmapAllButThis
    {
      get { return "Unmap All But This"; }
    }

    public static string DatabaseComparisonMappingPage_Objects
    {
      get { return "Objects"; }
    }

    public static string DatabaseComparisonMappingPage_Valid
    {
      get { return "Valid"; }
    }

    public static string NotAvailable
    {
      get { return "N/A"; }
    }

    public static string SchemaSnapshotFiles
    {
      get { return "Schema Snapshot Files (*{0})|*{0}|All Files (*.*)|*.*"; }
    }

    public static string CompareWorkingFolderNotAllowed
    {
      get { return "A working folder can't be compared."; }
    }

    public static string SchemaComparison_DataLossWarning
    {
      get { return "The data of {0} will be lost"; }
    }

    public static string ResolvingType_UpdateNulls
    {
      get { return "Update NULL values"; }
    }

    public static string ResolvingType_UpdateNullsWarning
    {
      get { return "NULL values of the column are replaced with the value before it becomes NOT NULL"; }
    }

    public static string ResolvingType_UpdateNullsToolTip
    {
      get { return "The value that replaces the NULL values of the column"; }
    }

    public static string ResolvingType_LeaveNulls
    {
      get { return "Leave NULL values"; }
    }

    public static string ResolvingType_LeaveNullsWarning
    {
      get { return "The synchronization fails if the column holds NULL values"; }
    }

    public static string ResolvingType_ValueRequired
    {
      get { return "Enter the value that replaces NULL values"; }
    }

    public static string SchemaSynchronization_NotNullColumns
    {
      get { return "Columns that become NOT NULL"; }
    }

    public static string SchemaSynchronization_DataLoss
    {
      get { return "Objects whose data will be lost"; }
    }

    public static string DatabaseSynchronizationWizardActionText
    {
      get { return "&Synchronize"; }
    }

    public static string SynchorizationWizardCancelButtonText
    {
      get { return "Cancel"; }
    }

    public static string DataSynchronizationWizardCaption
    {
      get { return "Data Synchronization Wizard"; }
    }

    public static string DataSynchronizationWizardConfirmation
    {
      get { return "The data of {0} will be changed. Do you want to continue?"; }
    }

    public static string SynchorizationDirectionDatabaseServerFormat
    {
      get { return "on {0}"; }
    }

    public static string DataSynchronizationError_NoStoragePath
    {
      get { return "Specify the folder to store the synchronization files."; }
    }

    public static string DataSynchronizationOutputPage_Description
    {
      get { return "Choose what to do with the synchronization script."; }
    }

    public static string DataSynchronizationOptionsPage_Description
    {
      get { return "Set the synchronization options."; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_Caption
    {
      get { return "Additional Scripts"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_Description
    {
      get { return "Add scripts to execute before and after the synchronization."; }
    }

    public static string DataSynchronizationSummaryPage_Caption
    {
      get { return "Summary"; }
    }

    public static string DataSynchronizationSummaryPage_Description
    {
      get { return "Review the synchronization actions."; }
    }

    public static string BackupDirectoryEmpty
    {
      get { return "Specify the folder for the database backup."; }
    }

    public static string BackupFolderInvalid
    {
      get { return "The backup folder is invalid."; }
    }

    public static string SchemaSynchronizationOption_BackupPath
    {
      get { return "The folder where the backup of the target database is saved before the synchronization."; }
    }

    public static string ExecuteToDatabaseText
    {
      get { return "&Execute the script directly against the target database"; }
    }

    public static string ExecuteToScriptFolder
    {
      get { return "&Update the scripts folder"; }
    }

    public static string ExecuteToProjectText
    {
      get { return "&Update the project"; }
    }

    public static string WarningNoSelectedObjects
    {
      get { return "No objects are selected for synchronization."; }
    }

    public static string TextCompareToolWindowCmdToolTip
    {
      get { return "Show the object's DDL text compare in a tool window"; }
    }

    public static string AllRecords
    {
      get { return "All Records"; }
    }

    public static string DifferentRecords
    {
      get { return "Different Records"; }
    }

    public static string OnlySource
    {
      get { return "Only in Source"; }
    }

    public static string OnlyTarget
    {
      get { return "Only in Target"; }
    }

    public static string IdenticalRecords
    {
      get { return "Identical Records"; }
    }

    public static string ConflictRecords
    {
      get { return "Conflict Records"; }
    }

    public static string ConflictSourceRecords
    {
      get { return "Conflict Source Records"; }
    }

    public static string ConflictTargetRecords
    {
      get { return "Conflict Target Records"; }
    }

    public static string ExcludeIncludeAll
    {
      get { return "Exclude or include all "; }
    }

    public static string Status
    {
      get { return "Status"; }
    }

    public static string With
    {
      get { return "with"; }
    }

    public static string DataSummaryChanges_Text
    {
      get { return "Changes"; }
    }

    public static string DataComparisonExcludedRowsDescription
    {
      get { return "{0} records are excluded from synchronization"; }
    }

    public static string CmdSettingsEditorForm_btSave_Text { get { return "&Save..."; } }
    public static string CmdSettingsEditorForm_btCopy_Text { get { return "&Copy"; } }
    public static string CmdSettingsEditorForm_btClose_Text { get { return "Close"; } }
    public static string CmdSettingsEditorForm_chkPause_Text { get { return "&Pause after the command completes"; } }
    public static string CmdSettingsEditorForm_SaveFilter { get { return "Command files (*.bat)|*.bat|All files (*.*)|*.*"; } }
    public static string DataSourceExportForm_Snapshot_lbDestinationPath_Text { get { return "Snapshot file name:"; } }
    public static string DataSourceExportForm_ScriptSnapshot_Text { get { return "Create Scripts Folder or Snapshot"; } }
    public static string SchemaSnapshotDescribingOperation { get { return "Describing the database objects..."; } }
    public static string SchemaSnapshotStoringOperation { get { return "Storing the database objects..."; } }
    public static string ConfirmDeleteFolderContent { get { return "The folder is not empty. Its contents will be deleted. Do you want to continue?"; } }

    public static string DatabaseSynchronizationOptionsPage_Description
    {
      get { return "Set up the synchronization options"; }
    }

    public static string DatabaseSynchronizationOutputPage_Description
    {
      get { return "Choose whether to run the synchronization script against the target, save it to a file or open it in an editor"; }
    }

    public static string SchemaSynchronizationOptionsPageCaption
    {
      get { return "Options"; }
    }

    public static string SchemaSynchronizationDependenciesPage_Caption
    {
      get { return "Dependencies"; }
    }

    public static string SchemaSynchronizationDependenciesPage_Description
    {
      get { return "Include the objects that the objects to synchronize depend on"; }
    }

    public static string SchemaSynchronizationIssuesPage_Caption
    {
      get { return "Issues"; }
    }

    public static string SchemaSynchronizationIssuesPage_Description
    {
      get { return "Choose how the synchronization resolves its issues"; }
    }

    public static string SchemaSynchronizationAddtionalScriptsPage_Caption
    {
      get { return "Additional Scripts"; }
    }

    public static string SchemaSynchronizationAddtionalScriptsPage_Description
    {
      get { return "Add scripts to run before and after the synchronization"; }
    }

    public static string DatabaseSynchronizationSummaryPage_Caption
    {
      get { return "Summary"; }
    }

    public static string DatabaseSynchronizationSummaryPage_Description
    {
      get { return "Review the synchronization action plan"; }
    }

    public static string DataSynchronizationOptions_AffectedFileReadOnly
    {
      get { return "The synchronization changes a read-only file."; }
    }

    public static string DataSynchronizationOptions_AffectedFileReadOnlyWarning
    {
      get { return "Turn on the option that allows changing read-only files to synchronize it."; }
    }

    public static string SchemaSynchronizationWizardCaption
    {
      get { return "Schema Synchronization Wizard"; }
    }

    public static string Action
    {
      get { return "Action"; }
    }

    public static string IssuesGroupFormat
    {
      get { return "({0} issues)"; }
    }

    public static string NotAvailableShort
    {
      get { return "N/A"; }
    }

    public static string DisabledDependencyAnalisys
    {
      get { return "Dependency analysis is turned off: the synchronization is not available."; }
    }

    public static string DatabaseSyncOutputPage_OverwriteSnapshot
    {
      get { return "Overwrite the snapshot"; }
    }

    public static string ComparisonSource
    {
      get { return "Source"; }
    }

    public static string ComparisonTarget
    {
      get { return "Target"; }
    }

    public static string ComparisonViewColumnTextFormat
    {
      get { return "{0} ({1} of {2} included)"; }
    }

    public static string ComparisonViewIdenticalColumnTextFormat
    {
      get { return "{0} ({1})"; }
    }

    public static string Comparison_EmptyDatabseName
    {
      get { return "The database name is empty."; }
    }

    public static string Comparison_ProjectModified
    {
      get { return "The project has been modified. Save it and refresh the comparison before synchronizing."; }
    }

    public static string GroupByObjectType
    {
      get { return "Object Type"; }
    }

    public static string NoGroups
    {
      get { return "No Groups"; }
    }

    public static string None
    {
      get { return "None"; }
    }

    public static string ObjectDoesNotExist
    {
      get { return "Object does not exist"; }
    }

    public static string ReceivedDataIsOutdated
    {
      get { return "The compared data is outdated. Refresh the comparison."; }
    }

    public static string SchemaCompareArrowButtonHint
    {
      get { return "Change the comparison direction"; }
    }

    public static string SchemaCompareTopPanelSection
    {
      get { return "{0} of {1} objects selected for synchronization"; }
    }

    public static string SchemaComparisonWizardChangePropertiesCaption
    {
      get { return "Edit Schema Comparison"; }
    }

    public static string SchemaComparison_ColumnIncludeToolTip
    {
      get { return "Include the object in the synchronization"; }
    }

    public static string SchemaComparison_ColumnOperationToolTip
    {
      get { return "The synchronization operation for the object"; }
    }

    public static string SourceOwner
    {
      get { return "Source Schema"; }
    }

    public static string TargetOwner
    {
      get { return "Target Schema"; }
    }

    public static string FilterCmdToolTip
    {
      get { return "Filter"; }
    }

    public static string OnlyInSourceRecords
    {
      get { return "only in source records"; }
    }

    public static string OnlyInTargetRecords
    {
      get { return "only in target records"; }
    }
  }
}
