using System;

using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.QueryProfiler;

namespace Devart.SytaTor.Common.SqlServer
{
  #region ILiveQueryProfilerElement

  /// <summary>
  /// Live query profiler element.
  /// </summary>
  public interface ILiveQueryProfilerElement : IQueryProfilerElement
  {
    /// <summary>
    /// Live DPS Element.
    /// </summary>
    IQueryProfilerElement LiveElement
    { get; }

    /// <summary>
    /// Next DPS Element.
    /// </summary>
    IQueryProfilerElement NextElement
    { get; }
  }

  #endregion

  #region IQueryMonitor

  /// <summary>
  /// Query monitor.
  /// </summary>
  public interface IQueryMonitor
  {
    /// <summary>
    /// Indicates server wait stats support.
    /// </summary>
    bool IsWaitStatsSupported { get; }

    /// <summary>
    /// Indicates whether live statistics are enabled. 
    /// </summary>
    bool LiveStatisticsEnabled { get; set; }

    /// <summary>
    /// Occurs when the execution plan display process has been started. 
    /// </summary>
    event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorStarted;

    /// <summary>
    /// Occurs when the execution plan display process reports progress. 
    /// </summary>
    event EventHandler<EventArgs<IQueryProfilerElement>> MonitorProgress;

    /// <summary>
    /// Occurs when the execution plan display process has completed. 
    /// </summary>
    event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorCompleted;

    /// <summary>
    /// Occurs when the execution plan display process has been canceled. 
    /// </summary>
    event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorCanceled;
  }

  #endregion


  #region ISupportTargetDatabase

  /// <summary>
  /// Support target database interface.
  /// </summary>
  public interface ISupportTargetDatabase
  {
    /// <summary>
    /// Returns or sets target database.
    /// </summary>
    IDbObject TargetDatabase { get; set; }
  }

  #endregion
}
