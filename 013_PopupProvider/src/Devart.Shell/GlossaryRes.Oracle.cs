namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string Empty
    {
      get { return "(empty)"; }
    }
  }
}
