namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string CancelButton
    {
      get { return "Cancel"; }
    }

    public static string Custom
    {
      get { return "Custom"; }
    }

    public static string OkButton
    {
      get { return "OK"; }
    }
  }
}
