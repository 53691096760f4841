namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string Source
    {
      get { return "Source"; }
    }

    public static string Target
    {
      get { return "Target"; }
    }
  }
}
