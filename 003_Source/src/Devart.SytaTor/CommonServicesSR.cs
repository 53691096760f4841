namespace Devart.SytaTor
{
  public static class CommonServicesSR
  {
    public static string PleaseWait
    {
      get { return "Please wait..."; }
    }

    public static string OptionsForm_Completion
    {
      get { return "Completion"; }
    }

    public static string OptionsForm_Profiler
    {
      get { return "Profiler"; }
    }

    public static string OptionsForm_DataComparison
    {
      get { return "Data Comparison"; }
    }
  }
}
