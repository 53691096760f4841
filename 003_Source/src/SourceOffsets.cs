namespace Devart.SytaTor
{
  /// <summary>
  /// Contains general SQL declaration offsets.
  /// </summary>
  public static class SqlDefaultOffset
  {
    /// <summary>Header comments offset.</summary>
    public const int HeaderComments = 0;

    /// <summary>Header comments end offset.</summary>
    public const int HeaderCommentsEnd = 1;

    /// <summary>Expression offset.</summary>
    public const int Expression = 2;

    /// <summary>Expression end offset.</summary>
    public const int ExpressionEnd = 3;

    /// <summary>Footer comments offset.</summary>
    public const int FooterComments = 4;

    /// <summary>Footer comments end offset.</summary>
    public const int FooterCommentsEnd = 5;

    /// <summary>Offset count.</summary>
    public const int Count = 6;
  }

  /// <summary>
  /// Contains SQL function declaration offsets.
  /// </summary>
  public static class SqlFunctionOffset
  {
    /// <summary>Create offset.</summary>
    public const int Create = 0;

    /// <summary>Create end offset.</summary>
    public const int CreateEnd = 1;

    /// <summary>Or offset.</summary>
    public const int Or = 2;

    /// <summary>Or end offset.</summary>
    public const int OrEnd = 3;

    /// <summary>Alter offset.</summary>
    public const int Alter = 4;

    /// <summary>Alter end offset.</summary>
    public const int AlterEnd = 5;

    /// <summary>Schema name offset.</summary>
    public const int Schema = 6;

    /// <summary>Schema name end offset.</summary>
    public const int SchemaEnd = 7;

    /// <summary>Name offset.</summary>
    public const int Name = 8;

    /// <summary>Name end offset.</summary>
    public const int NameEnd = 9;

    /// <summary>Execute context offset.</summary>
    public const int ExecuteContext = 10;

    /// <summary>Execute context end offset.</summary>
    public const int ExecuteContextEnd = 11;

    /// <summary>Execute clause offset.</summary>
    public const int ExecuteClause = 12;

    /// <summary>Execute clause end offset.</summary>
    public const int ExecuteClauseEnd = 13;

    /// <summary>Schema binding offset.</summary>
    public const int SchemaBinding = 14;

    /// <summary>Schema binding end offset.</summary>
    public const int SchemaBindingEnd = 15;

    /// <summary>Source code offset.</summary>
    public const int Source = 16;

    /// <summary>Source code end offset.</summary>
    public const int SourceEnd = 17;

    /// <summary>Semicolon character offset.</summary>
    public const int Semicolon = 18;

    /// <summary>With clause offset.</summary>
    public const int With = 19;

    /// <summary>With clause end offset.</summary>
    public const int WithEnd = 20;

    /// <summary>Encryption clause offset.</summary>
    public const int Encryption = 21;

    /// <summary>Encryption clause end offset.</summary>
    public const int EncryptionEnd = 22;

    /// <summary>Returns null clause offset.</summary>
    public const int ReturnsNull = 23;

    /// <summary>Returns null clause end offset.</summary>
    public const int ReturnsNullEnd = 24;

    /// <summary>Called on null clause offset.</summary>
    public const int CalledOnNull = 25;

    /// <summary>Called on null clause end offset.</summary>
    public const int CalledOnNullEnd = 26;

    /// <summary>With clause offset.</summary>
    public const int WithClause = 27;

    /// <summary>With clause end offset.</summary>
    public const int WithClauseEnd = 28;

    /// <summary>As offset.</summary>
    public const int As = 29;

    /// <summary>As end offset.</summary>
    public const int AsEnd = 30;

    /// <summary>Native compilation clause offset.</summary>
    public const int NativeCompilation = 31;

    /// <summary>Native compilation end clause offset.</summary>
    public const int NativeCompilationEnd = 32;

    /// <summary>Inline clause offset.</summary>
    public const int Inline = 33;

    /// <summary>Inline clause end offset.</summary>
    public const int InlineEnd = 34;

    /// <summary>Offset count.</summary>
    public const int Count = 35;
  }

  /// <summary>
  /// Contains SQL parameter declaration offsets.
  /// </summary>
  public static class SqlParameterOffset
  {
    /// <summary>Name offset.</summary>
    public const int Name = 0;

    /// <summary>Name end offset.</summary>
    public const int NameEnd = 1;

    /// <summary>Schema type offset.</summary>
    public const int SchemaType = 2;

    /// <summary>Schema type end offset.</summary>
    public const int SchemaTypeEnd = 3;

    /// <summary>Parameter count.</summary>
    public const int Count = 4;
  }

  /// <summary>
  /// Contains SQL procedure declaration offsets.
  /// </summary>
  public static class SqlProcedureOffset
  {
    /// <summary>Create offset.</summary>
    public const int Create = 0;

    /// <summary>Create end offset.</summary>
    public const int CreateEnd = 1;

    /// <summary>Or offset.</summary>
    public const int Or = 2;

    /// <summary>Or end offset.</summary>
    public const int OrEnd = 3;

    /// <summary>Alter offset.</summary>
    public const int Alter = 4;

    /// <summary>Alter end offset.</summary>
    public const int AlterEnd = 5;

    /// <summary>Schema offset.</summary>
    public const int Schema = 6;

    /// <summary>Schema end offset.</summary>
    public const int SchemaEnd = 7;

    /// <summary>Name offset.</summary>
    public const int Name = 8;

    /// <summary>Name end offset.</summary>
    public const int NameEnd = 9;

    /// <summary>With clause offset.</summary>
    public const int With = 10;

    /// <summary>With clause end offset.</summary>
    public const int WithEnd = 11;

    /// <summary>Execute as clause offset.</summary>
    public const int ExecuteContextClause = 12;

    /// <summary>The execute as clause end offset.</summary>
    public const int ExecuteContextClauseEnd = 13;

    /// <summary>Execute context offset.</summary>
    public const int ExecuteContext = 14;

    /// <summary>Execute context end offset.</summary>
    public const int ExecuteContextEnd = 15;

    /// <summary>Native compilation offset.</summary>
    public const int NativeCompilation = 16;

    /// <summary>Native compilation end offset.</summary>
    public const int NativeCompilationEnd = 17;

    /// <summary>Schema binding offset.</summary>
    public const int Schemabinding = 18;

    /// <summary>Schema binding end offset.</summary>
    public const int SchemabindingEnd = 19;

    /// <summary>Encryption offset.</summary>
    public const int Encryption = 20;

    /// <summary>Encryption end offset.</summary>
    public const int EncryptionEnd = 21;

    /// <summary>Recompile offset.</summary>
    public const int Recompile = 22;

    /// <summary>Recompile end offset.</summary>
    public const int RecompileEnd = 23;

    /// <summary>Source offset.</summary>
    public const int Source = 24;

    /// <summary>Source end offset.</summary>
    public const int SourceEnd = 25;

    /// <summary>As offset.</summary>
    public const int As = 26;

    /// <summary>As end offset.</summary>
    public const int AsEnd = 27;

    /// <summary>Offset count.</summary>
    public const int Count = 28;
  }

  /// <summary>
  /// SQL statement processing options.
  /// </summary>
  public enum SqlProcessStatementOption
  {
    /// <summary>No action.</summary>
    None = 0,

    /// <summary>Begin group action.</summary>
    BeginGroup,

    /// <summary>End group action.</summary>
    EndGroup,

    /// <summary>Separate action.</summary>
    SeparateGroup
  }

  /// <summary>
  /// Contains SQL trigger declaration offsets.
  /// </summary>
  public static class SqlTriggerOffset
  {
    /// <summary>Create offset.</summary>
    public const int Create = 0;

    /// <summary>Create end offset.</summary>
    public const int CreateEnd = 1;

    /// <summary>Or offset.</summary>
    public const int Or = 2;

    /// <summary>Or end offset.</summary>
    public const int OrEnd = 3;

    /// <summary>Alter clause offset.</summary>
    public const int Alter = 4;

    /// <summary>Alter clause end offset.</summary>
    public const int AlterEnd = 5;

    /// <summary>Schema name offset.</summary>
    public const int Schema = 6;

    /// <summary>Schema name end offset.</summary>
    public const int SchemaEnd = 7;

    /// <summary>Trigger name offset.</summary>
    public const int Name = 8;

    /// <summary>Trigger name end offset.</summary>
    public const int NameEnd = 9;

    /// <summary>Table trigger schema offset.</summary>
    public const int TableSchema = 10;

    /// <summary>Table trigger schema end offset.</summary>
    public const int TableSchemaEnd = 11;

    /// <summary>Table trigger name offset.</summary>
    public const int TableName = 12;

    /// <summary>Table trigger name end offset.</summary>
    public const int TableNameEnd = 13;

    /// <summary>Table trigger database offset.</summary>
    public const int Database = 14;

    /// <summary>Table trigger database end offset.</summary>
    public const int DatabaseEnd = 15;

    /// <summary>Execute context offset.</summary>
    public const int ExecuteContext = 16;

    /// <summary>Execute context end offset.</summary>
    public const int ExecuteContextEnd = 17;

    /// <summary>Execute clause offset clause.</summary>
    public const int ExecuteContextClause = 18;

    /// <summary>Execute clause offset end.</summary>
    public const int ExecuteContextClauseEnd = 19;

    /// <summary>Replication clause offset clause.</summary>
    public const int NotForReplicationClause = 20;

    /// <summary>Replication clause offset end.</summary>
    public const int NotForReplicationClauseEnd = 21;

    /// <summary>With clause offset.</summary>
    public const int With = 22;

    /// <summary>With clause end offset.</summary>
    public const int WithEnd = 23;

    /// <summary>With clause offset.</summary>
    public const int WithClause = 24;

    /// <summary>With clause end offset.</summary>
    public const int WithClauseEnd = 25;

    /// <summary>Encryption clause offset.</summary>
    public const int Encryption = 26;

    /// <summary>Encryption clause end offset.</summary>
    public const int EncryptionEnd = 27;

    /// <summary>Native compilation clause offset.</summary>
    public const int NativeCompilation = 28;

    /// <summary>Native compilation clause end offset.</summary>
    public const int NativeCompilationEnd = 29;

    /// <summary>Schema binding offset.</summary>
    public const int Schemabinding = 30;

    /// <summary>Schema binding end offset.</summary>
    public const int SchemabindingEnd = 31;

    /// <summary>Table trigger database offset.</summary>
    public const int TableDatabase = 32;

    /// <summary>Table trigger database end offset.</summary>
    public const int TableDatabaseEnd = 33;

    /// <summary>Offset count.</summary>
    public const int Count = 34;
  }

  /// <summary>
  /// Contains SQL view declaration offsets.
  /// </summary>
  public static class SqlViewOffset
  {
    /// <summary>Create offset.</summary>
    public const int Create = 0;

    /// <summary>Create end offset.</summary>
    public const int CreateEnd = 1;

    /// <summary>Or offset.</summary>
    public const int Or = 2;

    /// <summary>Or end offset.</summary>
    public const int OrEnd = 3;

    /// <summary>Alter clause offset.</summary>
    public const int Alter = 4;

    /// <summary>Alter clause end offset.</summary>
    public const int AlterEnd = 5;

    /// <summary>Schema name offset.</summary>
    public const int Schema = 6;

    /// <summary>Schema name end offset.</summary>
    public const int SchemaEnd = 7;

    /// <summary>Name offset.</summary>
    public const int Name = 8;

    /// <summary>Name end offset.</summary>
    public const int NameEnd = 9;

    /// <summary>Schema binding offset.</summary>
    public const int SchemaBinding = 10;

    /// <summary>Schema binding end offset.</summary>
    public const int SchemaBindingEnd = 11;

    /// <summary>Query offset.</summary>
    public const int Select = 12;

    /// <summary>Query end offset.</summary>
    public const int SelectEnd = 13;

    /// <summary>Semicolon offset.</summary>
    public const int Semicolon = 14;

    /// <summary>With check offset.</summary>
    public const int WithCheck = 15;

    /// <summary>With clause offset.</summary>
    public const int With = 16;

    /// <summary>With clause end offset.</summary>
    public const int WithEnd = 17;

    /// <summary>With clause offset.</summary>
    public const int WithClause = 18;

    /// <summary>With clause end offset.</summary>
    public const int WithClauseEnd = 19;

    /// <summary>Encryption clause offset.</summary>
    public const int Encryption = 20;

    /// <summary>Encryption clause end offset.</summary>
    public const int EncryptionEnd = 21;

    /// <summary>View metadata clause offset.</summary>
    public const int ViewMetadata = 22;

    /// <summary>View metadata clause end offset.</summary>
    public const int ViewMetadataEnd = 23;

    /// <summary>As clause offset.</summary>
    public const int As = 24;

    /// <summary>As clause end offset.</summary>
    public const int AsEnd = 25;

    /// <summary>Offset count.</summary>
    public const int Count = 26;
  }
}
