namespace Devart.SytaTor.Features
{
  /// <summary>
  /// Provides sql server features ID's.
  /// </summary>
  public static class SqlServer
  {
    /// <summary>
    /// Transfer Database feature.
    /// </summary>
    public const string TransferDatabase = "TransferDatabase";

    /// <summary>
    /// Attach/Detach database feature.
    /// </summary>
    public const string AttachDetach = "SqlServerAttachDetach";
  }

  /// <summary>
  /// Provides backup restore features ID's.
  /// </summary>
  public static class SqlServerBackupRestore
  {
    /// <summary>
    /// Wizards feature.
    /// </summary>
    public const string Wizard = "SqlServerBackupRestoreWizard";

    /// <summary>
    /// Encryption feature.
    /// </summary>
    public const string Encryption = "SqlServerBackupRestoreEncryption";
  }

  /// <summary>
  /// Provides Unit Test features ID's.
  /// </summary>
  public static class UnitTest
  {
    /// <summary>
    /// Unit testing module.
    /// </summary>
    public const string Module = "UnitTests";
  }
}
