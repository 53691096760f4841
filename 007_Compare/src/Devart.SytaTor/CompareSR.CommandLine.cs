namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string ComparisonCommandLineSettingsEditor_ComparisonOptionsDescription
    {
      get { return "Comparison options that differ from the defaults"; }
    }

    public static string ComparisonCommandLineSettingsEditor_Synchronization
    {
      get { return "Synchronization options that differ from the defaults"; }
    }

    public static string ComparisonCommandLineSettingsEditor_SynchronizationFile
    {
      get { return "The file the synchronization script is saved to"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ArgumentsFileDescription
    {
      get { return "A file that holds the command-line arguments"; }
    }

    public static string ScompFileFilter
    {
      get { return "Schema Comparison files (*.scomp)|*.scomp|All files (*.*)|*.*"; }
    }

    public static string DcompFileFilter
    {
      get { return "Data Comparison files (*.dcomp)|*.dcomp|All files (*.*)|*.*"; }
    }

    public static string ScfltFileFilter
    {
      get { return "Object Filter files (*.scflt)|*.scflt|All files (*.*)|*.*"; }
    }

    public static string Populating
    {
      get { return "Populating the target"; }
    }

    public static string DataSynchronization
    {
      get { return "Data Synchronization"; }
    }

    public static string CmdLineArgumentsFileFilter
    {
      get { return "Command line arguments files (*.txt)|*.txt"; }
    }
  }
}
