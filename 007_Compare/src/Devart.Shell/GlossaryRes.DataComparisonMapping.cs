namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string Warnings
    {
      get { return "Warnings"; }
    }
  }
}
