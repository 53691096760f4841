namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string None
    {
      get { return "<None>"; }
    }
  }
}
