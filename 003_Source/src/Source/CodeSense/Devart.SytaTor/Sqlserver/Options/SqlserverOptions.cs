using System;
using Devart.Shell;
using Devart.SytaTor.SqlServer;

#pragma warning disable 0419

namespace Devart.SytaTor.Common.SqlServer
{
  #region SyncTransactionIsolationLevel

  /// <summary>
  /// Support Transaction Isolation Level property.
  /// </summary>
  public enum SyncTransactionIsolationLevel
  {
    /// <summary>
    /// The same with ReadCommitted.
    /// </summary> 
    ReadCommitted = 0,

    /// <summary>
    /// The same with ReadUncommitted.
    /// </summary> 
    ReadUncommitted = 1,

    /// <summary>
    /// The same with RepeatableRead.
    /// </summary> 
    RepeatableRead = 2,

    /// <summary>
    /// The same with Snapshot.
    /// </summary> 
    Snapshot = 3,

    /// <summary>
    /// The same with Serializable.
    /// </summary> 
    Serializable = 4
  }

  #endregion

  #region SyncBackupType

  /// <summary>
  /// Support BackupType property.
  /// </summary>
  public enum SyncBackupType
  {
    /// <summary>
    /// Differential backup.
    /// </summary>
    Differential = 0,

    /// <summary>
    /// Copy-only backup.
    /// </summary>
    CopyOnly = 1
  }
  #endregion
}
