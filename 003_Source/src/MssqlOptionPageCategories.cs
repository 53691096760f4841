using System;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.Common.SqlServer
{
  #region Options

  /// <summary>
  /// Query Execution option pages category (QueryExecutionOptionPageCategory.Category).
  /// </summary>
  public class QueryExecutionOptionPageCategory : OptionPageCategoryAttribute
  {

    /// <summary>
    /// Query Execution option pages category.
    /// </summary>
    public const string Category = "QueryExecution";

    /// <summary>
    /// Initializes a new instance of the QueryExecutionOptionPageCategory class. 
    /// </summary>
    public QueryExecutionOptionPageCategory()
      : base(Category)
    {
      Name = "QueryExecutionNodeName";
      Resource = typeof(ProviderSR);
      Order = 20;
    }
  }

  /// <summary>
  /// Completion option pages category (CompletionOptionPageCategory.Category).
  /// </summary>
  public class CompletionOptionPageCategory : OptionPageCategoryAttribute
  {

    /// <summary>
    /// Completion option pages category.
    /// </summary>
    public const string Category = "Completion";

    /// <summary>
    /// Initializes a new instance of the CompletionOptionPageCategory class. 
    /// </summary>
    public CompletionOptionPageCategory()
      : base(Category)
    {
      
      Name = "OptionsForm_Completion";
      Resource = typeof(CommonServicesSR);
      Order = 40;
      Parent = "TextEditor";
    }
  }

  /// <summary>
  /// Generate Script option pages category (GenerateScriptOptionPageCategory.Category).
  /// </summary>
  public class GenerateScriptOptionPageCategory : OptionPageCategoryAttribute
  {

    /// <summary>
    /// Generate Script option pages category.
    /// </summary>
    public const string Category = "GenerateScript";

    /// <summary>
    /// Initializes a new instance of the GenerateScriptOptionPageCategory class. 
    /// </summary>
    public GenerateScriptOptionPageCategory()
      : base(Category) 
    {
      Name = "SqlGenerateScriptOptionPage";
      Resource = typeof(MsSqlSR);
      Order = 45;
    }
  }

  /// <summary>
  /// Index Manager option pages category (IndexManagerOptionPageCategory.Category).
  /// </summary>
  public class IndexManagerOptionPageCategory : OptionPageCategoryAttribute
  {

    /// <summary>
    /// Index Manager option pages category.
    /// </summary>
    public const string Category = "IndexManager";

    /// <summary>
    /// Initializes a new instance of the IndexManagerOptionPageCategory class. 
    /// </summary>
    public IndexManagerOptionPageCategory()
      : base(Category)
    {
      Name = "IndexManagerOptionsBranch";
      Resource = typeof(SqlIndexManagerSR);
      Order = 130;
    }
  }

  /// <summary>
  /// Sql Profiler option pages category (SqlProfilerOptionPageCategory.Category).
  /// </summary>
  public class SqlProfilerOptionPageCategory : OptionPageCategoryAttribute
  {

    /// <summary>
    /// Sql Profiler option pages category.
    /// </summary>
    public const string Category = "SqlProfiler";

    /// <summary>
    /// Initializes a new instance of the SqlProfilerOptionPageCategory class. 
    /// </summary>
    public SqlProfilerOptionPageCategory()
      : base(Category)
    {
      Name = "OptionsForm_Profiler";
      Resource = typeof(CommonServicesSR);
      Order = 180;
    }
  }

  #endregion

  #region Options UserSettings

  /// <summary>
  /// Sql Profiler User Settings page category (SqlProfilerUserSettingsCategoryAttribute.Category).
  /// </summary>
  public class SqlProfilerUserSettingsCategoryAttribute : UserSettingsCategoryAttribute
  {

    /// <summary>
    /// Sql Profiler User Settings page category.
    /// </summary>
    public const string Category = "SqlProfiler";

    /// <summary>
    /// Initializes a new instance of the SqlProfilerUserSettingsCategoryAttribute class. 
    /// </summary>
    public SqlProfilerUserSettingsCategoryAttribute()
      : base(Category)
    {
      Name = "OptionsForm_Profiler";
      Resource = typeof(ProviderSR);
      Order = 180;
      Parent = "Options";
    }
  }

  #endregion
}
