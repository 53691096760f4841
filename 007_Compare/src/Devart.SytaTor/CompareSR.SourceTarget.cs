namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string UseTargetDatabaseProperties
    {
      get { return "Use target database properties"; }
    }

    public static string UseSourceDatabaseProperties
    {
      get { return "Use source database properties"; }
    }

    public static string SourceTargetControl_ChangeDestinationsHint
    {
      get { return "Swap source and target"; }
    }

    public static string SourceTargetControl_CopySourceToTargetHint
    {
      get { return "Copy source to target"; }
    }

    public static string SourceTargetControl_CopyTargetToSourceHint
    {
      get { return "Copy target to source"; }
    }
  }
}
