namespace Devart.SytaTor.SqlServer.Trace
{
  #region Public Tools Uid
  /// <summary>
  /// UID constants.
  /// </summary>
  public static class ProfilerCommandBars
  {
    /// <summary>
    /// ProfilerReport toolbar.
    /// </summary>
    public const string ToolbarProfiler = "Profiler";
  }

  /// <summary>
  /// UID constants.
  /// </summary>
  public static class ProfilerUIContexts
  {
    /// <summary>
    /// Profiler.
    /// </summary>
    public const string SqlServerProfiler = "Profiler";
  }
  #endregion

  #region Commands UIDs

  /// <summary>
  /// UID constants.
  /// </summary>
  public static class ProfilerCommands
  {
    /// <summary>
    /// Start trace command name.
    /// </summary>
    public const string StartTrace = "StartTrace";

    /// <summary>
    /// Stop trace command name.
    /// </summary>
    public const string StopTrace = "StopTrace";

    /// <summary>
    /// Extract event/data to command name.
    /// </summary>
    public const string ExtractEventDataTo = "ExtractEventDataTo";

    /// <summary>
    /// Change trace properties command name.
    /// </summary>
    public const string ChangeTraceProperties = "ChangeTraceProperties";

    /// <summary>
    /// Clear tracing window command name.
    /// </summary>
    public const string ClearTraceWindow = "ClearTraceWindow";

    /// <summary>
    /// Autoscroll command name.
    /// </summary>
    public const string AutoScrollWindow = "AutoScrollWindow";
  }
  #endregion

  #region ContextUIDs

  /// <summary>
  /// Provides extension context.
  /// </summary>
  public static class ProfilerCommandContexts
  {
    /// <summary>
    /// Sql Server Profiler tracer extension.
    /// </summary>
    public const string SqlServerProfilerTracer = "SqlServerProfilerTracer";
  }

  #endregion

  #region ShortcutContexts

  /// <summary>
  /// Provides shortcut context.
  /// </summary>
  public static class ProfilerShortcutContexts
  {
    /// <summary>
    /// Sql Server Profiler tracer extension.
    /// </summary>
    public const string SqlServerProfilerTracer = "SqlServerProfilerTracer";
  }

  #endregion
}
