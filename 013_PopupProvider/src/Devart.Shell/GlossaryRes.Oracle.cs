namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string Empty
    {
      get { return "(empty)"; }
    }

    public static string YesButton
    {
      get { return "&Yes"; }
    }

    public static string NoButton
    {
      get { return "&No"; }
    }

    public static string Tables
    {
      get { return "Tables"; }
    }
  }
}
